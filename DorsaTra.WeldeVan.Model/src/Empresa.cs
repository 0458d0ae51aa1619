/*
 * Holds the company record in table Empresa: identification and address, tax settings, and the
 * Sat, certificate and NFCe configuration values. Consulta loads one company by id and returns an
 * empty instance with Id 0 when none matches. Gravar writes every property except Id, inserting
 * when Id is 0 and updating that row otherwise, and stores the new id after an insert. Both
 * methods open a transaction only when Helper has none and otherwise leave commit, rollback and
 * disposal to the caller that opened it.
 */
using System;
using System.Collections.Generic;

namespace DorsaTra.WeldeVan.Model
{
    public class Empresa: DorsaTra.ZenreLin.FuncoesCadastro
    {
        public long Id { get; set; }
        public string Nome { get; set; }
        public string Apelido { get; set; }
        public string Telefone { get; set; }
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string Uf { get; set; }
        public string Cep { get; set; }
        public string Cnpj { get; set; }
        public string Email { get; set; }
        public long TipoTributacao { get; set; }
        public string CertificadoSat { get; set; }
        public string CodigoAtivacaoSat { get; set; }
        public string InsEstadual { get; set; }
        public long CodigoIbgeCidade { get; set; }
        public long TipoComunicacaoSat { get; set; }
        public long TipoEquipamentoSat { get; set; }
        public string NumeroSerieSat { get; set; }
        public string Logotipo { get; set; }
        public string CnpjResponsavelTecnico { get; set; }
        public decimal TributosFederal { get; set; }
        public decimal TributosEstadual { get; set; }
        public decimal TributosMunicipal { get; set; }
        public string CertificadoDigital { get; set; }
        public string SenhaCertificadoDigital { get; set; }
        public decimal AliquotaIcmsSimples { get; set; }
        public string TokenCSCNFCe { get; set; }
        public int TokenNFCe { get; set; }

        public Empresa()
        {
            SetTabelaNome("Empresa");
        }

        /// <summary>
        /// Sharing the caller's helper lets Consulta and Gravar join a transaction that is already
        /// active.
        /// </summary>
        public Empresa(DorsaTra.ZenreLin.DbHelper objHelper)
        {
            SetTabelaNome("Empresa");
            SetHelper(objHelper);
        }

        /// <summary>
        /// The id is passed as a parameter, and only the first returned row is converted into the
        /// result.
        /// </summary>
        public Empresa Consulta(long _Idregistro)
        {
            Empresa resultado = new Empresa();

            if (String.IsNullOrEmpty(varTabela))
                throw new DorsaTra.TorlaLor.TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            Boolean igualTrans = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    igualTrans = true;
                    Helper.IniciarTransacao();
                }

                System.Data.SqlClient.SqlCommand dbCommand = Helper.GetCommand();

                dbCommand.CommandText = @"
select 
    *
from Empresa
where id = @id";

                dbCommand.Parameters.AddWithValue("@id", _Idregistro);

                System.Data.DataTable dt = Helper.Consulta(dbCommand);

                // With no match, resultado stays the empty instance created above, so Id 0 signals
                // not found.
                if (dt.Rows.Count > 0)
                    resultado = DorsaTra.SydeLix.ConversaoObjetos.ConverterParaLista<Empresa>(dt)[0];

                if (igualTrans)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (igualTrans)
                    Helper.CancelarTransacao();
                throw;
            }
            finally { if (igualTrans) { Helper.Dispose(); } }

            return resultado;
        }

        /// <summary>
        /// No validation runs here; every property is written as it stands, including empty strings
        /// and zero values.
        /// </summary>
        public override void Gravar()
        {
            if (String.IsNullOrEmpty(varTabela))
                throw new DorsaTra.TorlaLor.TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            Boolean igualTrans = false;
            try
            {
                // Thirty names matched by position with the thirty values below; a new property
                // must go into both lists at the same index or its value lands in another column.
                List<String> campos = new List<String>() {"Nome", "Apelido", "Telefone", "Endereco", "Numero", "Complemento", "Bairro", "Cidade", "Uf", "Cep", "Cnpj", "Email", "TipoTributacao", "CertificadoSat", "CodigoAtivacaoSat", "InsEstadual", "CodigoIbgeCidade", "TipoComunicacaoSat", "TipoEquipamentoSat", "NumeroSerieSat", "Logotipo", "CnpjResponsavelTecnico", "TributosFederal", "TributosEstadual", "TributosMunicipal", "CertificadoDigital", "SenhaCertificadoDigital", "AliquotaIcmsSimples", "TokenCSCNFCe", "TokenNFCe" };

                List<Object> campos_Valor = new List<Object>() { Nome, Apelido, 
                    Telefone, Endereco, Numero, 
                    Complemento, Bairro, Cidade, 
                    Uf, Cep, Cnpj, Email, TipoTributacao, 
                    CertificadoSat, CodigoAtivacaoSat, 
                    InsEstadual, CodigoIbgeCidade, TipoComunicacaoSat, 
                    TipoEquipamentoSat, NumeroSerieSat, Logotipo,
                    CnpjResponsavelTecnico,TributosFederal,TributosEstadual,TributosMunicipal,CertificadoDigital,
                    SenhaCertificadoDigital,AliquotaIcmsSimples,
                    TokenCSCNFCe,TokenNFCe};

                if (!Helper.ExisteTransacaoAtiva())
                {
                    igualTrans = true;
                    Helper.IniciarTransacao();
                }

                // Id above 0 updates that row; otherwise the id returned by the insert is stored
                // so later saves update it.
                if (Id > 0)
                {
                    Helper.Alterar(campos, campos_Valor, varTabela, Id.ToString());
                }
                else
                {
                    Id = Helper.Inserir(campos, campos_Valor, varTabela);
                }

                if (igualTrans)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (igualTrans)
                    Helper.CancelarTransacao();
                throw;
            }
            finally { if (igualTrans) { Helper.Dispose(); } }
        }

        /// <summary>
        /// The copy keeps Id, so Gravar on it updates the same company row; set Id to 0 to insert
        /// it as a new company.
        /// </summary>
        public Empresa Clonar()
        {
            return (Empresa)this.MemberwiseClone();
        }
    }
}
