/*
 * Reads and writes rows of the Nfe_TipoEvento table through the Helper inherited from
 * FuncoesCadastro, with each instance holding one row in Id and Nome. Queries nest
 * MontaQueryPadrao inside outer SQL and run it through Helper.ExecutarConsultaDataTable. They
 * return the DataTable, or the first row converted to a new instance by
 * UtilitariosConversao.ConverterParaLista. Consultar delegates to ConsultarDataTable, and Gravar
 * chooses insert or update by Id. Each database method opens a transaction only when Helper has
 * none active, and in that case it alone commits, cancels on error and disposes Helper; otherwise
 * the caller's transaction governs.
 */
using ZenlaNix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ZenlaNix.Nfe
{
    /// <summary>
    ///     Classe Responsável por Criar, Consultar, Alterar e Excluir Registros
    ///     da Tabela Nfe_TipoEvento
    /// </summary>
    public class NfeTipoEventoManager : FuncoesCadastro
    {
		#region Propriedades
		
        /// <summary>
        /// Key of the row. Any value not above 0 makes Gravar insert and then store the new key
        /// here.
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// Gravar writes this value into the column "Nome"; no other column is written.
        /// </summary>
        public String Nome { get; set; }

		#endregion

		#region Construtor

        /// <summary>
        /// Only the table name is set here, for Gravar's use through _tabelName. Helper is not
        /// assigned.
        /// </summary>
        public NfeTipoEventoManager()
        {
            SetTabelaNome("Nfe_TipoEvento");
        }

        /// <summary>
        /// Passing in a Helper lets this instance run inside a transaction its caller already
        /// holds.
        /// </summary>
        public NfeTipoEventoManager(ZenlaNixHelper helper)
        {
            SetTabelaNome("Nfe_TipoEvento");
            Helper = helper;
        }

		#endregion

        #region Métodos

        /// <summary>
        ///     Retorna a Query Padrão.
        /// </summary>
        public String MontaQueryPadrao()
        {
            // Wrapped as subquery t by the filtered queries, whose conditions and ordering then
            // refer to its columns.
            return $@"
select 
    * 
from Nfe_TipoEvento
";
        }

        /// <summary>
        ///     Monta BD Consulta os Campos Default.
        /// </summary>
        public DataTable ConsultarDataTable(NfeTipoEventoManager_Filtro filtro)
        {
            // True only when this call started the transaction, which makes it responsible for
            // commit, cancel and disposal.
            bool isLocalConnection = false;
            DataTable dttListSql = new DataTable();

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    isLocalConnection = true;
                }

                SqlCommand sqlSql = Helper.GetCommand();
                // A zero id makes the condition true for all rows, so Id 0 lists the whole table.
                // A nonzero id returns at most the row with that id; for example, Id 3 yields that
                // row or nothing.
                sqlSql.CommandText =
                    $@"
select * from (
    {MontaQueryPadrao()}
) as t
where
    (id = @id or @id = 0)
";
                // Sent as a command parameter, not concatenated into the text.
                sqlSql.Parameters.AddWithValue("@id", filtro.Id);

                dttListSql = Helper.ExecutarConsultaDataTable(sqlSql);

                // A transaction owned by the caller is not committed here.
                if (isLocalConnection)
                    Helper.FinalizarTransacao();
            }
            catch (ZenlaNixException)
            {
                // Cancels only a transaction this call began and rethrows with throw;, preserving
                // the stack trace. The general catch below does the same.
                if (isLocalConnection)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (isLocalConnection)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                // Disposal happens on every path, but only when this call opened the transaction.
                if (isLocalConnection)
                    Helper.Dispose();
            }

            return dttListSql;
        }

        /// <summary>
        ///     Consulta os Registros de Acordo com o Filtro.
        /// </summary>
        public DataTable ConsultarPorFiltro(string filtroRegistros, string classificacaoRegistros, int qtdeRegistros)
        {
            bool isLocalConnection = false;
            DataTable listaSql = new DataTable();

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    isLocalConnection = true;
                }

                string filtro = "";
                string ordem = "";
                string qtde = "";

                // Both strings are inserted into the SQL unchanged and must be valid over the
                // columns of t. Passing null or empty leaves out the where or order by clause.
                if (!string.IsNullOrEmpty(filtroRegistros))
                    filtro = " where " + filtroRegistros;

                if (!string.IsNullOrEmpty(classificacaoRegistros))
                    ordem = " order by " + classificacaoRegistros;

                // With 5 the query starts select top 5; with 0 or less there is no limit.
                if (qtdeRegistros > 0)
                    qtde = " top " + string.Format("{0}", qtdeRegistros);

                SqlCommand sqlSql = Helper.GetCommand();
                sqlSql.CommandText =
                    $@"
select {qtde} * from (
    {MontaQueryPadrao()}
) as t
{filtro}
{ordem}
";
                listaSql = Helper.ExecutarConsultaDataTable(sqlSql);

                if (isLocalConnection)
                    Helper.FinalizarTransacao();
            }
            catch (ZenlaNixException)
            {
                if (isLocalConnection)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (isLocalConnection)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (isLocalConnection)
                    Helper.Dispose();
            }

            return listaSql;
        }

        /// <summary>
        /// Returns the first matching row as an instance, or a new instance whose Id is 0 when no
        /// row matches.
        /// </summary>
        public NfeTipoEventoManager ConsultarPorFiltro(string filtroRegistros, string classificacaoRegistros)
        {
            bool isLocalConnection = false;
            NfeTipoEventoManager linhaSql = new NfeTipoEventoManager();

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    isLocalConnection = true;
                }

                string filtro = "";
                string ordem = "";

                if (!string.IsNullOrEmpty(filtroRegistros))
                    filtro = " where " + filtroRegistros;
                if (!string.IsNullOrEmpty(classificacaoRegistros))
                    ordem = " order by " + classificacaoRegistros;

                SqlCommand sqlSql = Helper.GetCommand();
                // Duplicates the text of MontaQueryPadrao, so both must change together. Without
                // classificacaoRegistros, the row chosen by top 1 is not defined by SQL Server.
                sqlSql.CommandText =
$@"
select top 1 * from (
select 
    * 
from Nfe_TipoEvento
) as t
{filtro}
{ordem}
";
                DataTable listaSql = Helper.ExecutarConsultaDataTable(sqlSql);
                // Keeps the first converted element. When there are no rows, the fresh instance
                // created above is returned.
                if (listaSql.Rows.Count > 0)
                    linhaSql =
                        UtilitariosConversao.ConverterParaLista<NfeTipoEventoManager>(listaSql)[0];

                if (isLocalConnection)
                    Helper.FinalizarTransacao();
            }
            catch (ZenlaNixException)
            {
                if (isLocalConnection)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (isLocalConnection)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (isLocalConnection)
                    Helper.Dispose();
            }

            return linhaSql;
        }

        /// <summary>
        ///     Consulta o Registro na tabela Nfe_TipoEvento e Armazena os Dados nas Propriedades.
        /// </summary>
        public NfeTipoEventoManager Consultar(Int64 id)
        {
            bool isLocalConnection = false;
            NfeTipoEventoManager item = new NfeTipoEventoManager();

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    isLocalConnection = true;
                }

                // Turns 0 into -1 so ConsultarDataTable does not treat it as "all rows". Only a
                // row with id -1 could then match, otherwise the empty instance comes back.
                if (id == 0)
                    id = -1;

                NfeTipoEventoManager_Filtro filtro = new NfeTipoEventoManager_Filtro();
                filtro.Id = id;

                // Called inside the transaction checked above. ConsultarDataTable starts its own
                // only if Helper reports none.
                DataTable listaSql = ConsultarDataTable(filtro);

                if (listaSql.Rows.Count > 0)
                    item = UtilitariosConversao.ConverterParaLista<NfeTipoEventoManager>(listaSql)[0];

                if (isLocalConnection)
                    Helper.FinalizarTransacao();
            }
            catch (ZenlaNixException)
            {
                if (isLocalConnection)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (isLocalConnection)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (isLocalConnection)
                    Helper.Dispose();
            }

            return item;
        }

        /// <summary>
        ///     Grava os Dados na Tabela Nfe_TipoEvento, se o Handle for 0 será Inserido um novo Registro, caso seja maior que 0
        ///     ele realiza o update do registro de acordo com o handle.
        /// </summary>
        public override void Gravar()
        {
            bool isLocalConnection = false;
            try
            {
                // Names and values are matched by index, so both lists must grow together. Id is
                // never sent as a column.
                List<string> listaCampos = new List<string> { 
"Nome"
                };

                List<object> listaValores = new List<object> {
Nome
                };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    // Uses the overload without the false argument that the read methods pass.
                    Helper.IniciarTransacao();
                    isLocalConnection = true;
                }

                // A positive Id updates that row. Otherwise the row is inserted and Id takes the
                // returned key, so a later Gravar on this instance updates it.
                if (Id > 0)
                {
                    Helper.Alterar(listaCampos, listaValores, _tabelName, Id.ToString());
                }
                else
                {
                    Id = Helper.InserirNovo(listaCampos, listaValores, _tabelName);
                }

                if (isLocalConnection)
                    Helper.FinalizarTransacao();
            }
            catch (ZenlaNixException)
            {
                if (isLocalConnection)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (isLocalConnection)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (isLocalConnection)
                    Helper.Dispose();
            }
        }

        #endregion
    }


    /// <summary>
    /// Declares no members; ConsultarDataTable reads only the inherited Id, and construction sets
    /// the same table name as the parent.
    /// </summary>
    public class NfeTipoEventoManager_Filtro : NfeTipoEventoManager
    {
    }
}
