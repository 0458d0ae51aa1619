using ZenlaNix.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZenlaNix.Nfe
{
    /// <summary>
    /// Record and repository for Nfe_StatusDocumentoFiscal, with one name column. Transactions
    /// follow the same rule: opened only if none is active, and closed only by the opener.
    /// </summary>
    public class NfeStatusDocumentoFiscalManager : FuncoesCadastro
    {
        public long Id { get; set; }
        public string Nome { get; set; }
        public NfeStatusDocumentoFiscalManager()
        {
            SetTabelaNome("Nfe_StatusDocumentoFiscal");
        }
        /// <summary>
        /// Lets these methods join the caller's active transaction on that helper.
        /// </summary>
        public NfeStatusDocumentoFiscalManager(ZenlaNixHelper helper)
        {
            SetTabelaNome("Nfe_StatusDocumentoFiscal");
            Helper = helper;
        }
        /// <summary>
        /// Inner query wrapped as subquery t by the readers.
        /// </summary>
        public string MontaQueryPadrao()
        {
            return @"
select 
    * 
from Nfe_StatusDocumentoFiscal
";
        }
        public System.Data.DataTable ConsultarDataTable(NfeStatusDocumentoFiscalManager_Filtro filtro)
        {
            // True only when this call opened the transaction. Nested calls leave commit, rollback
            // and dispose to the opener.
            bool eraTransacaoInterna = false;
            System.Data.DataTable dtDados = new System.Data.DataTable();
            try
            {
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    eraTransacaoInterna = true;
                }
                //cria o comando do sql server
                SqlCommand sqlCommand = Helper.GetCommand();
                //comando
                sqlCommand.CommandText = @"
select * from (
    " + MontaQueryPadrao() + @"
) as t
where
    (id = @id or @id = 0)
";
                //inclui cada parãmetro setado no filtro 
                sqlCommand.Parameters.AddWithValue("@id", filtro.Id);
                // Only Id filters here, and Id 0 makes "@id = 0" true, so a default filter returns
                // every status.
                dtDados = Helper.ExecutarConsultaDataTable(sqlCommand);
                //Verifica se estava em uma transação e se não esta fecha a transacao
                if (eraTransacaoInterna)
                    Helper.FinalizarTransacao();
            }
            catch (ZenlaNixException exM)
            {
                //cancela a execução
                if (eraTransacaoInterna)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                //cancela a execução
                if (eraTransacaoInterna)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                //faz dispose do helper que executou a transacao
                if (eraTransacaoInterna)
                    Helper.Dispose();
            }
            // Returns an empty table, not null, when nothing matches.
            return dtDados;
        }
        /// <summary>
        /// filtroRegistros is a SQL condition and classificacaoRegistros an order-by list over
        /// columns of t, both used as given. qtdeRegistros of 0 or less means no limit.
        /// </summary>
        public System.Data.DataTable ConsultarPorFiltro(string filtroRegistros, string classificacaoRegistros, int qtdeRegistros)
        {
            bool eraTransacaoInterna = false;
            System.Data.DataTable dtDados = new System.Data.DataTable();
            try
            {
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    eraTransacaoInterna = true;
                }
                string filtroTemporario = "";
                string classificacaoTemporaria = "";
                string qtdeRegistrosTemporario = "";

                if (!string.IsNullOrEmpty(filtroRegistros))
                    filtroTemporario = " where " + filtroRegistros;

                if (!string.IsNullOrEmpty(classificacaoRegistros))
                    classificacaoTemporaria = " order by " + classificacaoRegistros;

                // With 3 and "Nome" as the order, the text is "select top 3 * from (...) as t
                // order by Nome".
                if (qtdeRegistros > 0)
                    qtdeRegistrosTemporario = string.Format(" top {0}", qtdeRegistros);

                //cria o comando do sql server
                SqlCommand sqlCommand = Helper.GetCommand();
                //comando
                sqlCommand.CommandText = @"
select " + qtdeRegistrosTemporario + @" * from (
    " + MontaQueryPadrao() + @"
) as t
" + filtroTemporario + @"
" + classificacaoTemporaria + @"
";
                dtDados = Helper.ExecutarConsultaDataTable(sqlCommand);
                //Verifica se estava em uma transação e se não esta fecha a transacao
                if (eraTransacaoInterna)
                    Helper.FinalizarTransacao();
            }
            catch (ZenlaNixException exM)
            {
                //cancela a execução
                if (eraTransacaoInterna)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                //cancela a execução
                if (eraTransacaoInterna)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                //faz dispose do helper que executou a transacao
                if (eraTransacaoInterna)
                    Helper.Dispose();
            }
            return dtDados;
        }
        /// <summary>
        /// Returns the first matching row as an object. Without an order, which row that is stays
        /// undefined.
        /// </summary>
        public NfeStatusDocumentoFiscalManager ConsultarPorFiltro(string filtroRegistros, string classificacaoRegistros)
        {
            bool eraTransacaoInterna = false;
            NfeStatusDocumentoFiscalManager objetoRetorno = new NfeStatusDocumentoFiscalManager();
            try
            {
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    eraTransacaoInterna = true;
                }
                string filtroTemporario = "";
                string classificacaoTemporaria = "";

                if (!string.IsNullOrEmpty(filtroRegistros))
                    filtroTemporario = " where " + filtroRegistros;

                if (!string.IsNullOrEmpty(classificacaoRegistros))
                    classificacaoTemporaria = " order by " + classificacaoRegistros;


                //cria o comando do sql server
                SqlCommand sqlCommand = Helper.GetCommand();
                //comando
                sqlCommand.CommandText = @"
select top 1 * from (
select 
    * 
from Nfe_StatusDocumentoFiscal
) as t
" + filtroTemporario + @"
" + classificacaoTemporaria + @"
";
                System.Data.DataTable dtTabela = Helper.ExecutarConsultaDataTable(sqlCommand);
                // With no rows, the blank instance with Id 0 is returned, never null.
                if (dtTabela.Rows.Count > 0)
                    objetoRetorno = UtilitariosConversao.ConverterParaLista<NfeStatusDocumentoFiscalManager>(dtTabela)[0];
                //Verifica se estava em uma transação e se não esta fecha a transacao
                if (eraTransacaoInterna)
                    Helper.FinalizarTransacao();
            }
            catch (ZenlaNixException exM)
            {
                //cancela a execução
                if (eraTransacaoInterna)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                //cancela a execução
                if (eraTransacaoInterna)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                //faz dispose do helper que executou a transacao
                if (eraTransacaoInterna)
                    Helper.Dispose();
            }
            return objetoRetorno;
        }
        /// <summary>
        /// Loads one status by key; a miss returns a blank instance.
        /// </summary>
        public NfeStatusDocumentoFiscalManager Consultar(long id)
        {
            bool eraTransacaoInterna = false;
            NfeStatusDocumentoFiscalManager objetoRetorno = new NfeStatusDocumentoFiscalManager();
            try
            {
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    eraTransacaoInterna = true;
                }
                // -1 keeps the id condition active, because 0 would match every row and return the
                // first status.
                if (id == 0)
                    id = -1;
                NfeStatusDocumentoFiscalManager_Filtro filtro = new NfeStatusDocumentoFiscalManager_Filtro();
                filtro.Id = id;
                // The nested query joins the transaction active at this point.
                System.Data.DataTable dtTabela = ConsultarDataTable(filtro);
                if (dtTabela.Rows.Count > 0)
                    objetoRetorno = UtilitariosConversao.ConverterParaLista<NfeStatusDocumentoFiscalManager>(dtTabela)[0];

                //Verifica se estava em uma transação e se não esta fecha a transacao
                if (eraTransacaoInterna)
                    Helper.FinalizarTransacao();
            }
            catch (ZenlaNixException exM)
            {
                //cancela a execução
                if (eraTransacaoInterna)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                //cancela a execução
                if (eraTransacaoInterna)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                //faz dispose do helper que executou a transacao
                if (eraTransacaoInterna)
                    Helper.Dispose();
            }
            return objetoRetorno;
        }
        /// <summary>
        /// Only Nome is written. Id is the key, used to choose update (Id greater than 0) or
        /// insert.
        /// </summary>
        public override void Gravar()
        {
            bool eraTransacaoInterna = false;
            try
            {
                //Adiciona campos a lista
                List<string> listaCampos = new List<string> { "Nome" };
                //Adiciona valores a lista
                List<object> listaValores = new List<object> { this.Nome };
                
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    eraTransacaoInterna = true;
                }
                
                //Verifica se deve atualiza ou inserir
                if (this.Id > 0)
                {
                    Helper.Alterar(listaCampos, listaValores, _tabelName, this.Id.ToString());
                    
                }
                else
                {
                    // Keeping the new key makes the next Gravar update this row.
                    this.Id = Helper.InserirNovo(listaCampos, listaValores, _tabelName);
                    
                }
                //Verifica se estava em uma transação e se não esta fecha a transacao
                if (eraTransacaoInterna)
                    Helper.FinalizarTransacao();
            }
            catch (ZenlaNixException exM)
            {
                //cancela a execução
                if (eraTransacaoInterna)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception ex)
            {
                //cancela a execução
                if (eraTransacaoInterna)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                //faz dispose do helper que executou a transacao
                if (eraTransacaoInterna)
                    Helper.Dispose();
            }
        }
    }
}
