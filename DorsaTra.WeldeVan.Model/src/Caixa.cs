/*
 * Maps the Caixa table to an object that can be read by id and saved. Each database method opens a
 * transaction through Helper only when none is active, and in that case it commits, rolls back and
 * disposes it itself. When a caller already holds a transaction, the method joins it and leaves
 * closing it to the caller. Consultar builds a Caixa_Filtro and reads through ConsultarDataTable,
 * so both reads run in one transaction.
 */
using DorsaTra.SydeLix;
using System.Data;
using System.Collections.Generic;

namespace DorsaTra.WeldeVan.Model
{
    public class Caixa : ZenreLin.FuncoesCadastro
    {
        public long Id { get; set; }
        public string Nome { get; set; }

        public Caixa()
        {
            SetTabelaNome("Caixa");
        }

        public Caixa(ZenreLin.DbHelper dbHelper)
        {
            SetTabelaNome("Caixa");
            this.Helper = dbHelper;
        }

        /// <summary>
        /// Returns every Caixa row when filtro.Id is 0, otherwise only the row with that id; the
        /// filter's Nome is not used.
        /// </summary>
        public DataTable ConsultarDataTable(Caixa_Filtro filtro)
        {
            // True only when this call opened the transaction, so that only this call commits,
            // rolls back or disposes it.
            bool cancelarTransacao = false;
            DataTable dt = new DataTable();

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    cancelarTransacao = true;
                }

                var cmd = Helper.GetCommand();

                cmd.CommandText = @"
select * from (
select 
    * 
from Caixa
) as t
where
    (id = @id or @id = 0)
";

                cmd.Parameters.AddWithValue("@id", filtro.Id);

                dt = Helper.ExecutarConsultaDataTable(cmd);

                if (cancelarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLor.TorlaLorError)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (System.Exception)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                // Only the call that opened the transaction disposes the helper, so a transaction
                // the caller opened stays usable afterwards.
                if (cancelarTransacao)
                    Helper.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// When no row matches, returns a new, empty Caixa with Id 0 rather than null.
        /// </summary>
        public Caixa Consultar(long id)
        {
            bool cancelarTransacao = false;
            Caixa retorno = new Caixa();
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    cancelarTransacao = true;
                }

                // An id of 0 would satisfy the query's "@id = 0" branch and return every row; -1
                // turns that branch off, so only a row with id -1 could match.
                if (id == 0)
                    id = -1;

                var filtro = new Caixa_Filtro();
                filtro.Id = id;

                var dt = ConsultarDataTable(filtro);
                if (dt.Rows.Count > 0)
                    retorno = ConversaoObjetos.ConverterParaLista<Caixa>(dt)[0];

                if (cancelarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLor.TorlaLorError)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (System.Exception)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (cancelarTransacao)
                    Helper.Dispose();
            }

            return retorno;
        }

        /// <summary>
        /// An Id of 0 or below inserts a row and stores the key from InserirNovo in Id, so a second
        /// Gravar on the same object updates that row. An Id above 0 updates the row with that Id.
        /// </summary>
        public override void Gravar()
        {
            bool cancelarTransacao = false;

            try
            {
                // Names and values are paired by position, so a new column must go into both lists
                // at the same index.
                List<string> colunas = new List<string>() { "Nome" };
                List<object> valores = new List<object>() { this.Nome };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    cancelarTransacao = true;
                }

                if (this.Id > 0)
                {
                    Helper.AlterarNovo(colunas, valores, this.varTabela, this.Id.ToString());
                }
                else
                {
                    this.Id = Helper.InserirNovo(colunas, valores, this.varTabela);
                }

                if (cancelarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLor.TorlaLorError)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (System.Exception)
            {
                if (cancelarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (cancelarTransacao)
                    Helper.Dispose();
            }
        }
    }

    /// <summary>
    /// ConsultarDataTable reads only the Id this class inherits from Caixa.
    /// </summary>
    public class Caixa_Filtro : Caixa
    {
        public Caixa_Filtro() { }
    }
}
