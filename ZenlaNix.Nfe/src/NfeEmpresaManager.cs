using ZenlaNix.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZenlaNix.Nfe
{
    /// <summary>
    /// Record and repository for rows of Nfe_Empresa. Each method opens a transaction only when
    /// Helper has none active. Only the call that opened it finishes, cancels and disposes it.
    /// </summary>
    public class NfeEmpresaManager : FuncoesCadastro
    {
        public long Id { get; set; }
        public string Cnpj { get; set; }
        public string RazaoSocial { get; set; }
        public long UltimoNsu { get; set; }
        public long UltimoNsuProcessado { get; set; }
        public long UltimoNsuCte { get; set; }
        public long UltimoNsuProcessadoCte { get; set; }
        public string Certificado { get; set; }
        public string SenhaCertificado { get; set; }
        public bool Inativa { get; set; }
        public string TipoCertificado { get; set; }
        public string SerialNumberCertificado { get; set; }
        /// <summary>
        /// Helper is not assigned here. This form creates result objects and filters, while the
        /// query and save methods all go through Helper.
        /// </summary>
        public NfeEmpresaManager()
        {
            SetTabelaNome("Nfe_Empresa");
        }
        /// <summary>
        /// With the caller's helper, every method here joins a transaction already active on it
        /// instead of opening its own.
        /// </summary>
        public NfeEmpresaManager(ZenlaNixHelper helper)
        {
            SetTabelaNome("Nfe_Empresa");
            Helper = helper;
        }
        /// <summary>
        /// Inner query that every reader wraps as subquery t, so filter and ordering text must name
        /// columns of this select.
        /// </summary>
        public string MontaQueryPadrao()
        {
            return @"
select 
    * 
from Nfe_Empresa
";
        }
        public System.Data.DataTable ConsultarDataTable(NfeEmpresaManager_Filtro filtro)
        {
            // True only when this call opened the transaction. A call made inside someone else's
            // transaction leaves commit, rollback and dispose to that caller.
            bool eraTransacaoInterna = false;
            System.Data.DataTable dtDados = new System.Data.DataTable();
            try
            {
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    // Reads pass false here while Gravar uses the default overload; the same split
                    // holds in every method.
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
                // An Id of 0 makes "@id = 0" true, so the id condition matches every row. A null
                // or empty Cnpj adds no condition, so a blank filter returns the whole table.
                if (!string.IsNullOrEmpty(filtro.Cnpj))
                {
                    sqlCommand.CommandText += " and Cnpj = @Cnpj";
                    sqlCommand.Parameters.AddWithValue("@Cnpj", filtro.Cnpj);
                }
                // Runs on Helper's command, inside whatever transaction is active, whether opened
                // here or by the caller.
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
                // Rethrows with the original stack after rolling back, but only a transaction this
                // call opened.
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
            // Returns an empty table, never null, when nothing matches.
            return dtDados;
        }
        /// <summary>
        /// filtroRegistros is a SQL condition and classificacaoRegistros an order-by list, both
        /// over columns of t. They go into the command text as given. qtdeRegistros of 0 or less
        /// means no row limit.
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

                // With 10, "Inativa = 0" and "RazaoSocial" the text becomes "select top 10 * from
                // (...) as t where Inativa = 0 order by RazaoSocial", so the order decides which
                // 10 rows top keeps.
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
        /// Returns at most one object. The filter and order text follow the same rules as the
        /// three-argument overload.
        /// </summary>
        public NfeEmpresaManager ConsultarPorFiltro(string filtroRegistros, string classificacaoRegistros)
        {
            bool eraTransacaoInterna = false;
            NfeEmpresaManager objetoRetorno = new NfeEmpresaManager();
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

                // Without an order, SQL Server does not define which matching row top 1 returns.
                if (!string.IsNullOrEmpty(classificacaoRegistros))
                    classificacaoTemporaria = " order by " + classificacaoRegistros;


                //cria o comando do sql server
                SqlCommand sqlCommand = Helper.GetCommand();
                //comando
                sqlCommand.CommandText = @"
select top 1 * from (
select 
    * 
from Nfe_Empresa
) as t
" + filtroTemporario + @"
" + classificacaoTemporaria + @"
";
                System.Data.DataTable dtTabela = Helper.ExecutarConsultaDataTable(sqlCommand);
                // With no match the blank instance from above is returned, with Id 0, never null.
                if (dtTabela.Rows.Count > 0)
                    objetoRetorno = UtilitariosConversao.ConverterParaLista<NfeEmpresaManager>(dtTabela)[0];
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
        /// Loads one company by key. A miss returns a blank instance with Id 0 rather than null.
        /// </summary>
        public NfeEmpresaManager Consultar(long id)
        {
            bool eraTransacaoInterna = false;
            NfeEmpresaManager objetoRetorno = new NfeEmpresaManager();
            try
            {
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    eraTransacaoInterna = true;
                }
                // ConsultarDataTable treats 0 as "any id". Turning it into -1 keeps the id
                // condition in force, so Consultar(0) cannot return the first row of the whole
                // table.
                if (id == 0)
                    id = -1;
                NfeEmpresaManager_Filtro filtro = new NfeEmpresaManager_Filtro();
                filtro.Id = id;
                // The nested call finds this transaction active and joins it instead of opening a
                // second one.
                System.Data.DataTable dtTabela = ConsultarDataTable(filtro);
                if (dtTabela.Rows.Count > 0)
                    objetoRetorno = UtilitariosConversao.ConverterParaLista<NfeEmpresaManager>(dtTabela)[0];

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
        /// Inserts when Id is 0 or less, otherwise updates the row with that Id.
        /// </summary>
        public override void Gravar()
        {
            bool eraTransacaoInterna = false;
            // Cnpj is reduced to digits before listaValores captures it. ConsultarPorCnpj makes
            // the same call, so saved and searched values compare in the same form.
            try
            {
                //Mantém somente os números do cnpj
                this.Cnpj = UtilitariosConversao.GetSomenteNumero(this.Cnpj, 14);
                //Adiciona campos a lista
                List<string> listaCampos = new List<string> { "Cnpj", "RazaoSocial", "UltimoNsu", "UltimoNsuProcessado", "UltimoNsuCte", "UltimoNsuProcessadoCte", "Certificado", "SenhaCertificado", "Inativa", "TipoCertificado", "SerialNumberCertificado" };
                //Adiciona valores a lista
                List<object> listaValores = new List<object> { this.Cnpj, this.RazaoSocial, this.UltimoNsu, this.UltimoNsuProcessado, this.UltimoNsuCte, this.UltimoNsuProcessadoCte, this.Certificado, this.SenhaCertificado, this.Inativa, this.TipoCertificado, this.SerialNumberCertificado };
                
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    eraTransacaoInterna = true;
                }
                
                //Verifica se deve atualiza ou inserir
                if (this.Id > 0)
                {
                    // Each name in listaCampos lines up by position with the value in
                    // listaValores. Keep both lists in the same order when adding a column.
                    Helper.Alterar(listaCampos, listaValores, _tabelName, this.Id.ToString());
                    
                }
                else
                {
                    // Storing the returned key makes a later Gravar on this object update the row
                    // instead of inserting another.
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
        /// <summary>
        /// Finds a company by Cnpj, with punctuation removed first. A null or empty argument
        /// returns a blank instance without querying.
        /// </summary>
        public NfeEmpresaManager ConsultarPorCnpj(string cnpj)
        {
            bool eraTransacaoInterna = false;
            NfeEmpresaManager objetoRetorno = new NfeEmpresaManager();
            try
            {
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    eraTransacaoInterna = true;
                }
                if (!string.IsNullOrEmpty(cnpj))
                {
                    NfeEmpresaManager_Filtro filtro = new NfeEmpresaManager_Filtro();
                    filtro.Cnpj = UtilitariosConversao.GetSomenteNumero(cnpj, 14);
                    System.Data.DataTable dtTabela = ConsultarDataTable(filtro);
                    // If several rows share the Cnpj, only the first returned is used.
                    if (dtTabela.Rows.Count > 0)
                        objetoRetorno = UtilitariosConversao.ConverterParaLista<NfeEmpresaManager>(dtTabela)[0];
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
            return objetoRetorno;
        }
    }
}
