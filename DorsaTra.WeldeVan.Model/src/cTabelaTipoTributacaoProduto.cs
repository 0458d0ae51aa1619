using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;

namespace DorsaTra.WeldeVan.Model
{
    /// <summary>
    /// Classe para TabelaTipoTributacaoProduto
    /// </summary>
    public class TabelaTipoTributacaoProduto : FuncoesCadastro
    {
        public long Id { get; set; }
        public string Nome { get; set; }
        public string Codigo { get; set; }

        /// <summary>
        /// Inicializa nova instancia 
        ///  <para>
        ///  Aponta para a tabela : TabelaTipoTributacaoProduto
        ///  </para>
        /// </summary>
        public TabelaTipoTributacaoProduto()
        {
			SetTabelaNome("TabelaTipoTributacaoProduto");
		}

		/// <summary>
		/// Inicializa nova instancia passando o DBHelper que está sendo utilizado
		///  <para>
		/// Aponta para a tabela : TabelaTipoTributacaoProduto
		///  </para>
		/// </summary>
		/// <param name="dbHelper">DBHelper</param>
		public TabelaTipoTributacaoProduto(DbHelper dbHelper)
        {
            SetTabelaNome("TabelaTipoTributacaoProduto");
            Helper = dbHelper;
        }

        /// <summary>
        /// Filtering on Id 0 returns every row, and any other Id returns only the row with that
        /// key.
        /// </summary>
        public DataTable ConsultarDataTable(TabelaTipoTributacaoProduto_Filtro filtro)
        {
            // Only the call that opened the transaction may commit, cancel or dispose it. A nested
            // call joins the caller's transaction.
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
from TabelaTipoTributacaoProduto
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

                // Both catch blocks cancel and rethrow, so the original exception reaches the
                // caller.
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
        public TabelaTipoTributacaoProduto Consultar(long id)
        {
            bool iniciouTransacao = false;

            TabelaTipoTributacaoProduto retorno = new TabelaTipoTributacaoProduto();

            try
            {
                //Valida se já existe alguma transação em aberto caso não inicia uma nova
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    iniciouTransacao = true;
                }

                // Id 0 would match the "all rows" branch of the filter, so it is changed to -1.
                // That keeps a single-record lookup from returning the whole table.
                if (id == 0)
                    id = -1;

                TabelaTipoTributacaoProduto_Filtro filtro = new TabelaTipoTributacaoProduto_Filtro();
                filtro.Id = id;

                // Runs inside the transaction opened above, so the inner call leaves commit and
                // dispose to this method.
                var dt = ConsultarDataTable(filtro);

                if (dt.Rows.Count > 0)
                    retorno = dt.ConverterParaLista<TabelaTipoTributacaoProduto>()[0];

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
        /// into Id.
        /// </summary>
        public override void Gravar()
        {
            bool iniciouTransacao = false;

            try
            {
                // campos and valores are paired by position, so both lists must keep Nome and
                // Codigo in the same order.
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
                // Disposed only by the owner of the transaction, so an outer caller's helper stays
                // usable.
                if (iniciouTransacao)
                    Helper.Dispose();
            }

        }
    }
    /// <summary>
    /// Used only to carry filter values into ConsultarDataTable; an Id of 0 means all rows.
    /// </summary>
    public class TabelaTipoTributacaoProduto_Filtro : TabelaTipoTributacaoProduto
    {

    }
}
