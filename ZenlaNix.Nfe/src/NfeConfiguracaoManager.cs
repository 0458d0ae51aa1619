/*
 * Reads and writes the NF-e configuration kept in table Nfe_Configuracao. Gravar always stores the
 * settings under Id 1, and Consultar() reloads that row. Every database method follows one
 * pattern: if the shared Helper has no active transaction it opens one, runs a SqlCommand built
 * around MontaQueryPadrao, then commits, or cancels and rethrows on error, and disposes the Helper
 * only when it opened the transaction itself. Because nested calls see the caller's transaction,
 * Gravar can call Consultar inside its own transaction, and only the outermost call commits and
 * disposes. Results come back as a DataTable or are mapped to new instances through
 * UtilitariosConversao.ConverterParaLista.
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
    /// Serves both as the data holder for one configuration row and as the gateway that loads and
    /// saves it. Helper, SetTabelaNome, _tabelName and the overridable Gravar come from
    /// FuncoesCadastro, since this class does not declare them.
    /// </summary>
    public class NfeConfiguracaoManager: FuncoesCadastro
    {
        #region Propriedades
    
        /// <summary>
        /// Key of the row. Gravar does not write this property and always sends 1 instead. A loaded
        /// instance with Id 0 means no row matched.
        /// </summary>
        public long Id { get; set; } 
        public string PastaDados { get; set; } 
        public string PastaUniNfe { get; set; } 
        public int Tempo { get; set; } 
        public bool ProcessarRetornoAutomatico { get; set; } 
        #endregion

        #region Construtor

        /// <summary>
        /// Only sets the table name and does not assign Helper here. Instances returned by the
        /// query methods are built through this constructor.
        /// </summary>
        public NfeConfiguracaoManager()
        {
            SetTabelaNome("Nfe_Configuracao");
        }

        /// <summary>
        /// Binds the manager to an existing helper, so every call made through this instance shares
        /// that helper's transaction, if one is active.
        /// </summary>
        public NfeConfiguracaoManager(ZenlaNixHelper helper)
        {
            SetTabelaNome("Nfe_Configuracao");
            Helper = helper;
        }

        #endregion
        #region Metodos Gerais

        #region Retorna a query padrao do sistema
        /// <summary>
        /// Base select that every query method wraps as the derived table t, so filters and
        /// ordering refer to its column names.
        /// </summary>
        public string MontaQueryPadrao()
        {
            return @"
select 
    * 
from Nfe_Configuracao
";
        }
        #endregion
        #region Retorna os dados completos referentes a tabela no modo DataTable
        
        public DataTable ConsultarDataTable(NfeConfiguracaoManager_Filtro filtro)
        {
            // Records whether this call opened the transaction. Only then does it commit, cancel
            // or dispose the Helper, which leaves an outer transaction owned by the caller
            // untouched.
            bool inicioutransacao = false;
            DataTable tabela = new DataTable();

            try
            {
                #region controle da transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    inicioutransacao = true;
                }
                #endregion
                #region Monta Sql de consulta

                SqlCommand comando = Helper.GetCommand();
                // The @id = 0 branch switches the filter off: Id 0 returns every row, and any
                // other value returns only the row with that id.
                comando.CommandText = @"
select * from (
    " + MontaQueryPadrao() + @"
) as t
where
    (id = @id or @id = 0)
";
                // The id is sent as a parameter rather than concatenated into the SQL text.
                comando.Parameters.AddWithValue("@id", filtro.Id);
                #endregion

                tabela = Helper.ExecutarConsultaDataTable(comando);

                #region finaliza transacao
                if (inicioutransacao) Helper.FinalizarTransacao();
                #endregion
            }
            catch (ZenlaNixException)
            {
                #region finaliza transacao
                // Both catch blocks cancel only a transaction opened here, and the bare throw
                // keeps the original exception and stack.
                if (inicioutransacao) Helper.CancelarTransacao();
                #endregion
                throw;
            }
            catch (Exception)
            {
                #region finaliza transacao
                if (inicioutransacao) Helper.CancelarTransacao();
                #endregion
                throw;
            }
            finally
            {
                #region finaliza Helper
                // Runs on success and failure alike, after the commit or cancel. When the
                // transaction belongs to the caller, the Helper is left open for it.
                if (inicioutransacao) Helper.Dispose();
                #endregion
            }
            return tabela;
        }

        #endregion
        #region Retorna uma consulta por Filtro Registros e Classificacação dos Registros

        /// <summary>
        /// filtroRegistros and classificacaoRegistros are SQL fragments appended after where and
        /// order by; null or empty skips that clause. qtdeRegistros above 0 adds a top, so 10
        /// produces select top 10 * from (...), while 0 or a negative value returns all matching
        /// rows.
        /// </summary>
        public DataTable ConsultarPorFiltro(string filtroRegistros, string classificacaoRegistros, int qtdeRegistros)
        {
            bool inicioutransacao = false;
            DataTable tabela = new DataTable();
            #region montagem sql complementar
            string strwhere = "";
            string strorder = "";
            string strtop = "";
            if (!string.IsNullOrEmpty(filtroRegistros)) strwhere = " where " + filtroRegistros;
            if (!string.IsNullOrEmpty(classificacaoRegistros)) strorder = " order by " + classificacaoRegistros;
            if (qtdeRegistros > 0) strtop = string.Format(" top {0}", qtdeRegistros);
            #endregion

            try
            {
                #region controle da transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    inicioutransacao = true;
                }
                #endregion

                #region Monta Sql de consulta
                SqlCommand comando = Helper.GetCommand();
                comando.CommandText = @"
select " + strtop + @" * from (
    " + MontaQueryPadrao() + @"
) as t
" + strwhere + @"
" + strorder + @"
";
                tabela = Helper.ExecutarConsultaDataTable(comando);
                #endregion

                #region finaliza transacao
                if (inicioutransacao) Helper.FinalizarTransacao();
                #endregion
            }
            catch (ZenlaNixException)
            {
                #region finaliza transacao
                if (inicioutransacao) Helper.CancelarTransacao();
                #endregion
                throw;
            }
            catch (Exception)
            {
                #region finaliza transacao
                if (inicioutransacao) Helper.CancelarTransacao();
                #endregion
                throw;
            }
            finally
            {
                #region finaliza Helper
                if (inicioutransacao) Helper.Dispose();
                #endregion
            }
            return tabela;
        }

        #endregion
        #region Método carrega um objeto da classe a partir do Filtro dos Registros e Classificação dos Registros
  
        /// <summary>
        /// Composes the query like the three-argument overload but is fixed to top 1. With no match
        /// it returns a fresh empty instance with Id 0, never null.
        /// </summary>
        public NfeConfiguracaoManager ConsultarPorFiltro(string filtroRegistros, string classificacaoRegistros)
        {
            bool inicioutransacao = false;
            NfeConfiguracaoManager objeto = new NfeConfiguracaoManager();
            #region montagem sql complementar
            string strwhere = "";
            string strorder = "";
            if (!string.IsNullOrEmpty(filtroRegistros)) strwhere = " where " + filtroRegistros;
            if (!string.IsNullOrEmpty(classificacaoRegistros)) strorder = " order by " + classificacaoRegistros;
            #endregion

            try
            {
                #region controle da transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    inicioutransacao = true;
                }
                #endregion
                #region Monta Sql de consulta
                SqlCommand comando = Helper.GetCommand();
                comando.CommandText = @"
select top 1 * from (
" + MontaQueryPadrao() + @"
) as t
" + strwhere + @"
" + strorder + @"
";
                DataTable registros = Helper.ExecutarConsultaDataTable(comando);
                #endregion


                // Converts the rows to objects and keeps the first, replacing the empty default.
                if (registros.Rows.Count > 0) objeto = UtilitariosConversao.ConverterParaLista<NfeConfiguracaoManager>(registros)[0];

                #region finaliza transacao
                if (inicioutransacao) Helper.FinalizarTransacao();
                #endregion
            }
            catch (ZenlaNixException)
            {
                #region finaliza transacao
                if (inicioutransacao) Helper.CancelarTransacao();
                #endregion
                throw;
            }
            catch (Exception)
            {
                #region finaliza transacao
                if (inicioutransacao) Helper.CancelarTransacao();
                #endregion
                throw;
            }
            finally
            {
                #region finaliza Helper
                if (inicioutransacao) Helper.Dispose();
                #endregion
            }
            return objeto;
        }

        #endregion
        #endregion
        /// <summary>
        /// Metodo para pegar o primeiro registro
        /// </summary>
        public NfeConfiguracaoManager Consultar()
        {
            // Id 1 is the fixed key that Gravar writes, so this loads the single configuration
            // row, or an empty instance when none has been saved yet.
            return Consultar(1);
        }
        #region Metodos Especificos
        #region Metodos Consultar
        /// <summary>
        /// Metodo consultar por id
        /// </summary>
        private NfeConfiguracaoManager Consultar(long id)
        {
            bool inicioutransacao = false;

            NfeConfiguracaoManager retorno = new NfeConfiguracaoManager();
            try
            {
                #region Inicializa Transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    inicioutransacao = true;
                }
                #endregion

                #region Executa uma consulta
                // An id of 0 would disable the filter in ConsultarDataTable and return every row.
                // Mapping it to -1 makes the test id = -1 or -1 = 0 match nothing, so Consultar(0)
                // yields an empty instance.
                if (id == 0) id = -1;

                NfeConfiguracaoManager_Filtro filtro = new NfeConfiguracaoManager_Filtro();
                filtro.Id = id;
                // Called inside the transaction opened above, so ConsultarDataTable sees it active
                // and neither commits nor disposes the Helper.
                DataTable tabela = ConsultarDataTable(filtro);

                if (tabela.Rows.Count > 0)
                    retorno = UtilitariosConversao.ConverterParaLista<NfeConfiguracaoManager>(tabela)[0];
                #endregion

                #region Finaliza Transacao
                if (inicioutransacao) Helper.FinalizarTransacao();
                #endregion
            }
            catch (ZenlaNixException)
            {
                #region VOLTA TUDO
                if (inicioutransacao) Helper.CancelarTransacao();
                #endregion
                throw;
            }
            catch (Exception)
            {
                #region VOLTA TUDO
                if (inicioutransacao) Helper.CancelarTransacao();
                #endregion
                throw;
            }
            finally
            {
                #region Finaliza Helper
                if (inicioutransacao) Helper.Dispose();
                #endregion
            }
            return retorno;
        }
        #endregion
        #endregion
        #region Metodos Boolianos
        #region Grava todas as alterações efetuadas na Classe para o Banco de Dados
        /// <summary>
        /// Grava todas as alterações efetuadas na Classe para o Banco de Dados
        /// </summary>
        public override void Gravar()
        {
            bool inicioutransacao = false;
            try
            {
                // campos and valores are parallel lists: the value at each index goes into the
                // column at the same index, so both lists must change together.
                List<string> campos = new List<string>() { 
                    "Id", 
                    "PastaDados", 
                    "PastaUniNfe", 
                    "Tempo", 
                    "ProcessarRetornoAutomatico"
                };
                // Id is written as the literal 1 rather than the property, which keeps the
                // configuration in a single row.
                List<object> valores = new List<object>() {  
                    1,
                    PastaDados, 
                    PastaUniNfe, 
                    Tempo, 
                    ProcessarRetornoAutomatico
                };

                #region Inicializa Transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    // Writes open the transaction through the parameterless overload, while the
                    // read methods pass false.
                    Helper.IniciarTransacao();
                    inicioutransacao = true;
                }
                #endregion

                #region INSERE OU ALTERA
                // Loads the existing row within the same transaction to choose between update and
                // insert. Consultar() always looks up Id 1, whatever this instance's Id holds.
                NfeConfiguracaoManager objcad = Consultar();
                if (objcad.Id > 0)
                {
                    // A row was found, so it is updated by its key through the variant that takes
                    // the key explicitly instead of relying on an identity column.
                    Helper.AlterarSemIdentity(campos, valores, _tabelName, objcad.Id.ToString());
                }
                else
                {
                    // No row yet, so a row is inserted with Id 1 and the key returned by the
                    // Helper is stored on this instance.
                    Id = Helper.InserirSemIdentity(campos, valores, _tabelName);
                }
                #endregion

                #region Finaliza Transacao
                if (inicioutransacao) Helper.FinalizarTransacao();
                #endregion
            }
            catch (ZenlaNixException)
            {
                #region VOLTA TUDO
                if (inicioutransacao) Helper.CancelarTransacao();
                #endregion
                throw;
            }
            catch (Exception)
            {
                #region VOLTA TUDO
                if (inicioutransacao) Helper.CancelarTransacao();
                #endregion
                throw;
            }
            finally
            {
                #region Finaliza Helper
                if (inicioutransacao) Helper.Dispose();
                #endregion
            }
        }
        #endregion
        #endregion
    }

    public class NfeConfiguracaoManager_Filtro : NfeConfiguracaoManager
    {
    }
}
