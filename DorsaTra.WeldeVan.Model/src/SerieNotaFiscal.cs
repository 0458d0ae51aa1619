/*
 * Reads and saves invoice series in the SerieNotaFiscal table, looked up either by id or by fiscal
 * model. Each method opens a transaction only when the shared Helper has none. It then commits,
 * rolls back and disposes only that transaction, so calls made inside a caller's transaction join
 * it. Lookups that find nothing return an empty SerieNotaFiscal with Id 0. Gravar validates
 * through the base class hooks and then updates when Id > 0 or inserts otherwise, storing the new
 * key in Id.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DorsaTra.WeldeVan.Model
{
    public class SerieNotaFiscal : FuncoesCadastro
    {
        public Int64 Id { get; set; }
        public string Nome { get; set; }
        public String Tipo { get; set; }
        public string Serie { get; set; }
        public Int32 Modelo { get; set; }
        public Int64 UltimaNotaFiscal { get; set; }
        public String FormatoUnidanfe { get; set; }

        public SerieNotaFiscal()
        {
            SetTabelaNome("SerieNotaFiscal");
        }

        public SerieNotaFiscal(DbHelper objHelper)
        {
            SetTabelaNome("SerieNotaFiscal");
            SetHelper(objHelper);
        }

        /// <summary>
        /// Returns the series with this id, or a new empty instance (Id 0) when none matches.
        /// </summary>
        public SerieNotaFiscal Consulta(Int64 _Idregistro)
        {
            SerieNotaFiscal objRetorno = new SerieNotaFiscal();
            if (string.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool habilitaMPTrans = false;

            try
            {

                // The flag marks this call as the transaction's owner. Only the owner commits,
                // cancels or disposes it, and a surrounding transaction is left to its caller.
                if (!Helper.ExisteTransacaoAtiva())
                {
                    habilitaMPTrans = true;
                    Helper.IniciarTransacao();
                }

                System.Data.SqlClient.SqlCommand objCommand = Helper.GetCommand();

                objCommand.CommandText = "select * from SerieNotaFiscal where id = @id";

                objCommand.Parameters.AddWithValue("@id", _Idregistro);
                DataTable dtRetorno = Helper.Consulta(objCommand);

                if (dtRetorno.Rows.Count > 0)
                    objRetorno = ConversaoObjetos.ConverterParaLista<SerieNotaFiscal>(dtRetorno)[0];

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
        /// When several series share the model, the first row the query returns is used. The query
        /// has no ORDER BY, so that row is not fixed. With no match, the result has Id 0 and Modelo
        /// 0.
        /// </summary>
        public SerieNotaFiscal ConsultorPorModelo(int modelo)
        {
            var objRetorno = new SerieNotaFiscal();
            
            if (string.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");
            var habilitaMPTrans = false;

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    habilitaMPTrans = true;
                    Helper.IniciarTransacao();
                }

                var objCommand = Helper.GetCommand();

                objCommand.CommandText = "select * from SerieNotaFiscal where Modelo = @Modelo";

                objCommand.Parameters.AddWithValue("@Modelo", modelo);
                var dtRetorno = Helper.Consulta(objCommand);

                if (dtRetorno.Rows.Count > 0)
                    objRetorno = ConversaoObjetos.ConverterParaLista<SerieNotaFiscal>(dtRetorno)[0];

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
        /// UltimaNotaFiscal is written exactly as it is held in memory. Any increment of the last
        /// number has to happen on this object before Gravar is called.
        /// </summary>
        public override void Gravar()
        {
            if (string.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool habilitaMPTrans = false;

            try
            {
                // Column names and values are matched by position, so a new field must be added at
                // the same index in both lists.
                List<string> cmp = new List<string> { "Nome", "Tipo", "UltimaNotaFiscal", "Serie", "Modelo", "FormatoUnidanfe" };
                List<object> vals = new List<object>() { Nome, Tipo, UltimaNotaFiscal, Serie, Modelo, FormatoUnidanfe };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    habilitaMPTrans = true;
                    Helper.IniciarTransacao();
                }

                if (Id > 0)
                {
                    // ValidarAlteracao and ValidarInclusao run inside the transaction, so an
                    // exception they throw goes to the catch below. An owned transaction is rolled
                    // back there before the exception is rethrown.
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
    }
}
