/*
 * Reads and saves restaurant account types (code, name, service fee, fee type and a
 * customer-identification flag) in the RestauranteTipoConta table, whose name both constructors
 * set before any query runs. Pesquisa builds a filtered SQL query. Consulta and ConsultaPorCodigo
 * pass a filter string to the base PesquisaDataTable and convert the first row. Gravar inserts or
 * updates depending on Id. Pesquisa and Gravar open a transaction only when none is active, and
 * only the call that opened it finishes, cancels and disposes it. When one of them runs inside a
 * caller's transaction, that caller keeps control of the commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorsaTra.SydeLix;
using System.Data.SqlClient;
using System.Data;
using DorsaTra.TorlaLor;

namespace DorsaTra.WeldeVan.Model
{
    public class TipoConta : ZenreLin.FuncoesCadastro
    {
        public Int64 Id { get; set; }
        public Int64 Codigo { get; set; }
        public string Nome { get; set; }
        public decimal TaxaServico { get; set; }
        public bool IdentificaCliente { get; set; }
        public string TipoTaxa { get; set; }

        public TipoConta()
        {
            SetTabelaNome("RestauranteTipoConta");
        }

        /// <summary>
        /// Pass the caller's helper so that queries and saves join the caller's connection and
        /// transaction.
        /// </summary>
        public TipoConta(ZenreLin.DbHelper objHelper)
        {
            SetTabelaNome("RestauranteTipoConta");
            SetHelper(objHelper);
        }

        /// <summary>
        /// Each filter is optional. Id 0 turns off the id test, an empty Nome skips the name test
        /// and a Codigo of 0 or less skips the code test. For example, Id 0, Nome "Bal" and Codigo
        /// 0 return every row whose name contains "Bal".
        /// </summary>
        public DataTable Pesquisa(TipoConta objFiltro)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool _CriouTransacao = false;
            DataTable objTable = new DataTable();
            try
            {
                // The flag records ownership of the transaction, so the later finish, cancel and
                // dispose steps run only in the call that started it.
                if (!Helper.ExisteTransacaoAtiva())
                {
                    _CriouTransacao = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand objCommandFiltroPesquisa = Helper.GetCommand();
                // "@id = 0" makes one parameter serve as both the filter and the switch that turns
                // it off.
                objCommandFiltroPesquisa.CommandText = @"select * from restaurantetipoconta where (id = @id or @id = 0)";

                objCommandFiltroPesquisa.Parameters.AddWithValue("@id", objFiltro.Id);

                if (!string.IsNullOrEmpty(objFiltro.Nome))
                {
                    // The wildcards are joined in SQL, so the user's text stays a bound parameter.
                    objCommandFiltroPesquisa.CommandText += " and nome like '%'+@nome+'%'";
                    objCommandFiltroPesquisa.Parameters.AddWithValue("@nome", objFiltro.Nome);
                }

                if(objFiltro.Codigo > 0)
                {
                    objCommandFiltroPesquisa.CommandText += " and codigo = @codigo";
                    objCommandFiltroPesquisa.Parameters.AddWithValue("@codigo", objFiltro.Codigo);
                }

                objTable = Helper.Consulta(objCommandFiltroPesquisa);

                if (_CriouTransacao)
                   Helper.FinalizarTransacao();

            }
            catch (Exception ex)
            {
                if (_CriouTransacao)
                    Helper.CancelarTransacao();

                // A bare throw rethrows after the rollback and keeps the original stack trace.
                throw;
            }
            finally
            {
                if (_CriouTransacao)
                    Helper.Dispose();
            }
            return objTable;
        }
        /// <summary>
        /// Builds the filter text, for example "id = 5", for the base PesquisaDataTable. When no
        /// row matches it returns a new, empty TipoConta with Id 0 rather than null, so callers
        /// test Id.
        /// </summary>
        public TipoConta Consulta(Int64 _Idregistro)
        {
            string objFiltro = string.Format("id = {0}", _Idregistro);
            DataTable objVendedor = PesquisaDataTable(objFiltro, "");

            if (objVendedor.Rows.Count > 0)
                return ConversaoObjetos.ConverterParaLista<TipoConta>(objVendedor)[0];
            else
                return new TipoConta();
        }

        public TipoConta ConsultaPorCodigo(Int64 _Codigo)
        {
            // The code is written as a quoted literal, for example codigo = '12'. A miss again
            // yields an empty object with Id 0.
            string objFiltro = string.Format("codigo = '{0}'", _Codigo);
            DataTable objVendedor = PesquisaDataTable(objFiltro, "");

            if (objVendedor.Rows.Count > 0)
                return ConversaoObjetos.ConverterParaLista<TipoConta>(objVendedor)[0];
            else
                return new TipoConta();
        }

        /// <summary>
        /// With Id above zero the row with that Id is updated. Otherwise a row is inserted and the
        /// returned key is stored in Id, so a second call on the same object updates instead of
        /// inserting again. Unlike Turno and Usuario, no ValidarInclusao or ValidarAlteracao call
        /// runs here.
        /// </summary>
        public override void Gravar()
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool _CriouTransacao = false;
            try
            {
                // Column names and values are matched by position, so the two lists must be edited
                // together.
                List<string> objCampos = new List<string>() { "Codigo","Nome", "TaxaServico", "IdentificaCliente", "TipoTaxa" };
                List<object> objValores = new List<object>() { this.Codigo, this.Nome, this.TaxaServico, this.IdentificaCliente,this.TipoTaxa };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    _CriouTransacao = true;
                    Helper.IniciarTransacao();
                }

                if (Id > 0M)
                {
                    Helper.Alterar(objCampos, objValores, varTabela, this.Id.ToString());
                }
                else
                {
                    Id = Helper.Inserir(objCampos, objValores, varTabela);
                }

                if (_CriouTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (_CriouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                if (_CriouTransacao)
                    Helper.Dispose();
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: value fields are duplicated, while reference-typed
        /// fields point to the same objects as the original.
        /// </summary>
        public TipoConta Clonar()
        {
            return (TipoConta)this.MemberwiseClone();
        }
    }
}
