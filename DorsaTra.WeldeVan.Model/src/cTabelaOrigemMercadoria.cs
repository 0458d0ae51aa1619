using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;

namespace DorsaTra.WeldeVan.Model
{
    /// <summary>
    /// Classe para TabelaOrigemMercadoria
    /// </summary>
    public class TabelaOrigemMercadoria : FuncoesCadastro
    {
        public long Id { get; set; }
        public string Nome { get; set; }
        public string Codigo { get; set; }

        /// <summary>
        /// Inicializa nova instancia 
        ///  <para>
        ///  Aponta para a tabela : TabelaOrigemMercadoria
        ///  </para>
        /// </summary>
        public TabelaOrigemMercadoria()
        {
			SetTabelaNome("TabelaOrigemMercadoria");
		}

		/// <summary>
		/// Inicializa nova instancia passando o DBHelper que está sendo utilizado
		///  <para>
		/// Aponta para a tabela : TabelaOrigemMercadoria
		///  </para>
		/// </summary>
		/// <param name="dbHelper">DBHelper</param>
		public TabelaOrigemMercadoria(DbHelper dbHelper)
        {
            SetTabelaNome("TabelaOrigemMercadoria");
            Helper = dbHelper;
        }

        /// <summary>
        /// Filtering on Id 0 returns every row, and any other Id returns only the row with that
        /// key.
        /// </summary>
        public DataTable ConsultarDataTable(TabelaOrigemMercadoria_Filtro filtro)
        {
            // Only the call that opened the transaction may commit, cancel or dispose it. When
            // Consultar calls this method inside its own transaction, this method leaves those
            // steps to Consultar.
            bool iniciouTransacao = false;

            DataTable dt = new DataTable();
            try
            {
                //Valida se já existe alguma transação em aberto caso não inicia uma nova
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    iniciouTransacao = true;
                }

                var cmd = Helper.GetCommand();
                // The (id = @id or @id = 0) test makes 0 mean "no filter".
                cmd.CommandText = @"
select * from (
select 
    * 
from TabelaOrigemMercadoria
) as t
where
    (id = @id or @id = 0)
";

                cmd.Parameters.AddWithValue("@id", filtro.Id);

                dt = Helper.ExecutarConsultaDataTable(cmd);

                if (iniciouTransacao)
                    Helper.FinalizarTransacao();

            }
            catch (TorlaLorError ex)
            {
                //Se existir transacao ativa na finalização ela será cancelada
                //pois algum erro ocorreu
                if (iniciouTransacao)
                    Helper.CancelarTransacao();

                // Both catch blocks cancel and rethrow the same way, so either exception type
                // leaves the transaction rolled back when this call owns it.
                throw;
            }
            catch (Exception ex)
            {
                //Se existir transacao ativa na finalização ela será cancelada
                //pois algum erro ocorreu
                if (iniciouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                if (iniciouTransacao)
                    Helper.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Returns an empty instance with Id 0 when no row matches, never null.
        /// </summary>
        public TabelaOrigemMercadoria Consultar(long id)
        {
            bool iniciouTransacao = false;

            TabelaOrigemMercadoria retorno = new TabelaOrigemMercadoria();

            try
            {
                //Valida se já existe alguma transação em aberto caso não inicia uma nova
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    iniciouTransacao = true;
                }

                // Id 0 would match the "all rows" branch of the filter, so it is changed to -1.
                // That keeps a lookup for a single record from returning the whole table.
                if (id == 0)
                    id = -1;

                TabelaOrigemMercadoria_Filtro filtro = new TabelaOrigemMercadoria_Filtro();
                filtro.Id = id;

                // Runs inside the transaction opened above, so ConsultarDataTable sees an active
                // one and does not commit or dispose it.
                var dt = ConsultarDataTable(filtro);

                if (dt.Rows.Count > 0)
                    retorno = dt.ConverterParaLista<TabelaOrigemMercadoria>()[0];

                if (iniciouTransacao)
                    Helper.FinalizarTransacao();

            }
            catch (TorlaLorError ex)
            {
                //Se existir transacao ativa na finalização ela será cancelada
                //pois algum erro ocorreu
                if (iniciouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            catch (Exception ex)
            {
                //Se existir transacao ativa na finalização ela será cancelada
                //pois algum erro ocorreu
                if (iniciouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                if (iniciouTransacao)
                    Helper.Dispose();
            }
            return retorno;
        }

        /// <summary>
        /// Inserts when Id is 0 or less, otherwise updates that row. The new key is written back
        /// into Id so a later save updates the same row.
        /// </summary>
        public override void Gravar()
        {
            bool iniciouTransacao = false;

            try
            {
                // campos and valores are paired by position, so both lists must stay in the same
                // order.
                List<string> campos = new List<string>()
                {
                    "Nome",
                    "Codigo"
                };

                List<object> valores = new List<object>()
                {
                    Nome,
                    Codigo
                };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    iniciouTransacao = true;
                }

                if (Id > 0)
                {
                    Helper.AlterarNovo(campos, valores, varTabela, Id.ToString());
                }
                else
                {
                    Id = Helper.InserirNovo(campos, valores, varTabela);
                }

                if (iniciouTransacao)
                    Helper.FinalizarTransacao();

            }
            catch (TorlaLorError ex)
            {
                //Se existir transacao ativa na finalização ela será cancelada
                //pois algum erro ocorreu
                if (iniciouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            catch (Exception ex)
            {
                //Se existir transacao ativa na finalização ela será cancelada
                //pois algum erro ocorreu
                if (iniciouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                // The helper is disposed only by the call that created the transaction.
                if (iniciouTransacao)
                    Helper.Dispose();
            }

        }
    }
    /// <summary>
    /// Used only to carry filter values into ConsultarDataTable; an Id of 0 means all rows.
    /// </summary>
    public class TabelaOrigemMercadoria_Filtro : TabelaOrigemMercadoria
    {

    }
}
