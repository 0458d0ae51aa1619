/*
 * Maps a customer record to the Cliente table. It offers lookups by id, code and CNPJ, a filtered
 * search that returns a DataTable, and a save that inserts or updates depending on Id. Each
 * database method follows one pattern: if the shared Helper has no active transaction, the method
 * opens one, owns it, commits on success, rolls back and rethrows on any exception, and disposes
 * the helper in finally. Otherwise it joins the caller's transaction and leaves it untouched.
 * Gravar(NfeEmitente) relies on this: it opens the transaction and then calls Gravar(), which
 * joins it. Lookups that find nothing return an empty Cliente with Id 0, never null.
 */
using ZenlaNix.Nfe;
using static ZenlaNix.Nfe.Ambiente;
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DorsaTra.WeldeVan.Model
{
    public class Cliente : FuncoesCadastro
    {
        public Int64 Id { get; set; }
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String Telefone { get; set; }
        public String Endereco { get; set; }
        public String Numero { get; set; }
        public String Bairro { get; set; }
        public String Cidade { get; set; }
        public String Uf { get; set; }
        public String Cep { get; set; }
        public String Complemento { get; set; }
        public String PontoReferencia { get; set; }
        /// <summary>
        /// Holds "J" for a CNPJ and "F" otherwise when filled by Gravar(NfeEmitente).
        /// ConsultaPorCnpj only matches rows with "J".
        /// </summary>
        public string TipoDocumento { get; set; }
        public string Documento { get; set; }
        public int CodigoIbge { get; set; }
        public int TipoContribuinte { get; set; }
        public string InsEstadual { get; set; }

        /// <summary>
        /// The table name must be set before any query, because every database method checks
        /// varTabela first and throws when it is empty.
        /// </summary>
        public Cliente() { SetTabelaNome("Cliente"); }

        /// <summary>
        /// Use this overload to share a helper, and so its open transaction, with the caller. The
        /// called methods then join that transaction instead of committing on their own.
        /// </summary>
        public Cliente(DbHelper objHelper)
        {
            SetTabelaNome("Cliente");
            SetHelper(objHelper);
        }

        /// <summary>
        /// Builds the WHERE clause from whichever filter fields are set and ANDs each one on. With
        /// Id 0 and Nome "Sil", the clause becomes "(cli.id = 0 or 0 = 0) and cli.nome like
        /// '%Sil%'", which matches every name containing "Sil".
        /// </summary>
        public System.Data.DataTable PesquisaDataTable(Cliente objFiltro)
        {
            if (string.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            // Records whether this call opened the transaction, so that only the opener commits,
            // rolls back or disposes it.
            bool habilitaMPTrans = false;
            System.Data.DataTable objRetorno = new System.Data.DataTable();

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    habilitaMPTrans = true;
                    Helper.IniciarTransacao();
                }

                System.Data.SqlClient.SqlCommand objCommand = Helper.GetCommand();

                // The "@id = 0" term turns the id condition off when the filter has no id, so a
                // filter object with only text fields still searches all rows.
                objCommand.CommandText = @"
select 
    cli.*
from cliente as cli
where
    (cli.id = @id or @id = 0)
";

                objCommand.Parameters.AddWithValue("@id", objFiltro.Id);

                // Null or empty text fields add no condition at all. An all-empty filter with Id 0
                // therefore returns the whole table.
                if (!string.IsNullOrEmpty(objFiltro.Codigo))
                {
                    objCommand.CommandText += " and cli.codigo = @codigo";
                    objCommand.Parameters.AddWithValue("@codigo", objFiltro.Codigo);
                }

                if (!string.IsNullOrEmpty(objFiltro.Nome))
                {
                    // The value is still passed as a parameter. The surrounding % signs are
                    // concatenated in SQL, which makes this a substring match.
                    objCommand.CommandText += " and cli.nome like '%'+@nome+'%'";
                    objCommand.Parameters.AddWithValue("@nome", objFiltro.Nome);
                }

                if (!string.IsNullOrEmpty(objFiltro.Documento))
                {
                    objCommand.CommandText += " and cli.documento like '%'+@documento+'%'";
                    objCommand.Parameters.AddWithValue("@documento", objFiltro.Documento);
                }

                objRetorno = Helper.Consulta(objCommand);

                if (habilitaMPTrans) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                // Only the transaction this call opened is rolled back. A caller's transaction is
                // left for the caller to cancel once the rethrown exception reaches it.
                if (habilitaMPTrans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (habilitaMPTrans) Helper.Dispose();
            }

            return objRetorno;
        }

        /// <summary>
        /// Returns the row with this id mapped to a Cliente, or a new empty Cliente (Id 0) when no
        /// row matches.
        /// </summary>
        public Cliente Consulta(Int64 _Idregistro)
        {
            Cliente objRetorno = new Cliente();
            if (string.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool habilitaMPTrans = false;

            try
            {

                if (!Helper.ExisteTransacaoAtiva())
                {
                    habilitaMPTrans = true;
                    Helper.IniciarTransacao();
                }

                System.Data.SqlClient.SqlCommand objCommand = Helper.GetCommand();

                objCommand.CommandText = "select * from cliente where id = @id";

                objCommand.Parameters.AddWithValue("@id", _Idregistro);
                DataTable dtRetorno = Helper.Consulta(objCommand);

                if (dtRetorno.Rows.Count > 0)
                    objRetorno = ConversaoObjetos.ConverterParaLista<Cliente>(dtRetorno)[0];

                if (habilitaMPTrans) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (habilitaMPTrans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (habilitaMPTrans) Helper.Dispose();
            }

            return objRetorno;
        }

        /// <summary>
        /// Looks up by code and, when several rows share a code, takes the first row returned.
        /// ValidarDados uses this to detect duplicate codes.
        /// </summary>
        public Cliente ConsultaPorCodigo(String _Codigo)
        {
            Cliente objRetorno = new Cliente();
            if (string.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool habilitaMPTrans = false;

            try
            {

                if (!Helper.ExisteTransacaoAtiva())
                {
                    habilitaMPTrans = true;
                    Helper.IniciarTransacao();
                }

                System.Data.SqlClient.SqlCommand objCommand = Helper.GetCommand();

                objCommand.CommandText = "select * from cliente where codigo = @codigo";

                objCommand.Parameters.AddWithValue("@codigo", _Codigo);
                DataTable dtRetorno = Helper.Consulta(objCommand);

                if (dtRetorno.Rows.Count > 0)
                    objRetorno = ConversaoObjetos.ConverterParaLista<Cliente>(dtRetorno)[0];

                if (habilitaMPTrans) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (habilitaMPTrans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (habilitaMPTrans) Helper.Dispose();
            }

            return objRetorno;
        }

        /// <summary>
        /// Searches only legal-entity rows ("J") and takes the one with the highest id when the
        /// same CNPJ was saved more than once.
        /// </summary>
        public Cliente ConsultaPorCnpj(string cnpj)
        {
            Cliente objRetorno = new Cliente();
            if (string.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool habilitaMPTrans = false;

            try
            {

                if (!Helper.ExisteTransacaoAtiva())
                {
                    habilitaMPTrans = true;
                    Helper.IniciarTransacao();
                }

                System.Data.SqlClient.SqlCommand objCommand = Helper.GetCommand();

                objCommand.CommandText = "select top 1 * from Cliente where TipoDocumento = 'J' and Documento = @cnpj order by id desc";

                // The CNPJ is normalised by GetSomenteNumero with 14, the digit count of a CNPJ,
                // so that it compares against Documento in the same stored form.
                objCommand.Parameters.AddWithValue("@cnpj", ConversaoObjetos.GetSomenteNumero(cnpj, 14));
                DataTable dtRetorno = Helper.Consulta(objCommand);

                if (dtRetorno.Rows.Count > 0)
                    objRetorno = ConversaoObjetos.ConverterParaLista<Cliente>(dtRetorno)[0];

                if (habilitaMPTrans) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (habilitaMPTrans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (habilitaMPTrans) Helper.Dispose();
            }

            return objRetorno;
        }

        /// <summary>
        /// Copies an NF-e issuer into this customer and saves it. The CNPJ becomes both Codigo and
        /// Documento, and the enum values are stored through GetDBInt32. Returns this same
        /// instance, whose Id is filled in after an insert.
        /// </summary>
        public Cliente Gravar(NfeEmitente emitente)
        {
            var trans = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    // The transaction is opened here so that the inner Gravar() call joins it
                    // rather than committing by itself.
                    Helper.IniciarTransacao();
                    trans = true;
                }

                this.Nome = emitente.Nome;
                this.Codigo = emitente.Cnpj;
                this.Bairro = emitente.Endereco.Bairro;
                this.Cep = emitente.Endereco.Cep;
                this.Cidade = emitente.Endereco.Cidade;
                this.Complemento = emitente.Endereco.Complemento;
                this.Endereco = emitente.Endereco.Logradouro;
                this.Numero = emitente.Endereco.Numero;
                this.Telefone = emitente.Telefone;
                this.Uf = emitente.Endereco.Uf;
                this.CodigoIbge = ConversaoObjetos.GetDBInt32(emitente.Endereco.CodigoCidadeIbge);
                this.InsEstadual = emitente.InsEstadual;
                this.Documento = emitente.Cnpj;
                // Any document type other than CNPJ is stored as "F".
                this.TipoDocumento = emitente.TipoDocumento == TipoDocumentoEmpresaNfe.Cnpj ? "J" : "F";
                this.TipoContribuinte = ConversaoObjetos.GetDBInt32(emitente.TipoContribuinte);

                this.Gravar();

                if (trans) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (trans) Helper.Dispose();
            }

            return this;
        }

        /// <summary>
        /// Normalises the phone number, CEP and contributor type, then updates when Id &gt; 0 and
        /// inserts otherwise. On insert, the key returned by Helper.Inserir is stored in Id.
        /// </summary>
        public override void Gravar()
        {
            if (string.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool habilitaMPTrans = false;

            try
            {
                this.Telefone = ConversaoObjetos.GetSomenteNumero(Telefone);
                // The CEP is reduced by GetSomenteNumero with 8, the digit count of a Brazilian
                // CEP, before it is saved.
                this.Cep = ConversaoObjetos.GetSomenteNumero(Cep, 8);

                // Zero or negative values are replaced with the NaoContribuinte code, so a
                // customer with no contributor type set is saved as a non-contributor.
                if (this.TipoContribuinte <= 0) this.TipoContribuinte =ConversaoObjetos.GetDBInt32(TipoContribuinteNfe.NaoContribuinte);

                // Column names and values are matched by position. Adding a field means inserting
                // it at the same index in both lists.
                List<string> cmp = new List<string> { "Codigo", "Nome", "Telefone",
                    "Endereco", "Numero", "Bairro", "Cidade", "Uf", "Complemento", "Cep",
                    "PontoReferencia", "Documento", "TipoDocumento", "CodigoIbge", "TipoContribuinte",
                    "InsEstadual" };

                List<object> vals = new List<object>() { Codigo, Nome, Telefone, Endereco, Numero, Bairro,
                    Cidade, Uf, Complemento, Cep, PontoReferencia, Documento, TipoDocumento, CodigoIbge,
                    TipoContribuinte, InsEstadual};

                if (!Helper.ExisteTransacaoAtiva())
                {
                    habilitaMPTrans = true;
                    Helper.IniciarTransacao();
                }

                if (Id > 0)
                {
                    ValidarAlteracao();
                    Helper.Alterar(cmp, vals, varTabela, Id.ToString());
                }
                else
                {
                    ValidarInclusao();
                    Id = Helper.Inserir(cmp, vals, varTabela);
                }

                if (habilitaMPTrans) Helper.FinalizarTransacao();

            }
            catch (Exception)
            {
                if (habilitaMPTrans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (habilitaMPTrans) Helper.Dispose();
            }
        }

        /// <summary>
        /// Makes a shallow copy. Reference fields, including any inherited from FuncoesCadastro,
        /// point to the same objects as the original.
        /// </summary>
        public Cliente Clonar()
        {
            return (Cliente)this.MemberwiseClone();
        }

        /// <summary>
        /// Builds a multi-line address. Each part appears only when its leading field is non-empty,
        /// and each part except PontoReferencia ends with a newline. With Endereco and Cidade set
        /// but Complemento, Bairro, Cep and PontoReferencia empty, the result has two lines:
        /// "Endereco, Numero" and "Cidade/Uf".
        /// </summary>
        public string GetEnderecoCompleto()
        {
            string retorno = string.Empty;

            if (!string.IsNullOrEmpty(this.Endereco))
                retorno = retorno + Endereco + ", " + this.Numero + Environment.NewLine;

            if (!string.IsNullOrEmpty(this.Complemento))
                retorno = retorno + Complemento + Environment.NewLine;

            if (!string.IsNullOrEmpty(this.Bairro))
                retorno = retorno + Bairro + Environment.NewLine;

            if (!string.IsNullOrEmpty(this.Cidade))
                retorno = retorno + Cidade + "/" + Uf + Environment.NewLine;

            if (!string.IsNullOrEmpty(this.Cep))
                retorno = retorno + Cep + Environment.NewLine;

            if (!string.IsNullOrEmpty(this.PontoReferencia))
                retorno += PontoReferencia;

            return retorno;
        }

        /// <summary>
        /// Collects every failed check into one TorlaLorError and throws it only when at least one
        /// message was added. All problems are therefore reported together.
        /// </summary>
        public override void ValidarDados()
        {
            TorlaLorError ex = new TorlaLorError();
            if (string.IsNullOrEmpty(Codigo))
                ex.SetMesagem("CODIGO INVALIDO");

            if (string.IsNullOrEmpty(Nome))
                ex.SetMesagem("NOME INVALIDO");

            // A miss returns an empty Cliente with Id 0, so only Id > 0 counts as a match. A match
            // with this record's own Id is an edit of the same customer, not a duplicate.
            var cliExistente = this.ConsultaPorCodigo(Codigo);
            if (cliExistente != null && cliExistente.Id > 0)
                if (cliExistente.Id != this.Id)
                    ex.SetMesagem($"O CODIGO DO CLIENTE INFORMADO JA EXISTE CADASTRADO, NOME: {cliExistente.Nome}");

            if (ex.ContemErros)
            {
                throw ex;
            }
        }

    }
}
