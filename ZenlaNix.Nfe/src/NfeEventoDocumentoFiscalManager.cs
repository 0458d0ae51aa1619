using ZenlaNix.Util;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZenlaNix.Nfe
{
    /// <summary>
    /// Record and repository for rows of Nfe_EventoDocumentoFiscal. It uses the same transaction
    /// rule as the other managers: only the call that opened a transaction closes or cancels it.
    /// </summary>
    public class NfeEventoDocumentoFiscalManager : FuncoesCadastro
    {
        public long Id { get; set; }
        public long IdDocumentoFiscal { get; set; }
        public long TipoEvento { get; set; }
        public DateTime DataEvento { get; set; }
        public string FileNameXml { get; set; }
        public long Sequencia { get; set; }
        public string DescricaoEvento { get; set; }
        public DateTime DataInc { get; set; }
        public string ChaveAcesso { get; set; }
        public string DadosXml { get; set; }
        public NfeEventoDocumentoFiscalManager()
        {
            SetTabelaNome("Nfe_EventoDocumentoFiscal");
        }
        /// <summary>
        /// Sharing the caller's helper makes these methods join its active transaction.
        /// </summary>
        public NfeEventoDocumentoFiscalManager(ZenlaNixHelper helper)
        {
            SetTabelaNome("Nfe_EventoDocumentoFiscal");
            Helper = helper;
        }
        /// <summary>
        /// The left join keeps events whose TipoEvento has no row in Nfe_TipoEvento;
        /// TipoEvento_Nome is null for them. Readers wrap this as subquery t.
        /// </summary>
        public string MontaQueryPadrao()
        {
            return @"
select 
	tip.nome as TipoEvento_Nome,
    eve.* 
from Nfe_EventoDocumentoFiscal as eve
left join Nfe_TipoEvento as tip on tip.id = eve.TipoEvento
";
        }
        public System.Data.DataTable ConsultarDataTable(NfeEventoDocumentoFiscalManager_Filtro filtro)
        {
            // True only when this call opened the transaction, so only this call may commit,
            // cancel or dispose it.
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
                // Each criterion is added only when set. Zero ids, zero TipoEvento, zero Sequencia
                // and empty ChaveAcesso leave that column unfiltered, and an Id of 0 matches every
                // id.
                if (filtro.IdDocumentoFiscal != 0)
                {
                    sqlCommand.CommandText += " and IdDocumentoFiscal = @IdDocumentoFiscal";
                    sqlCommand.Parameters.AddWithValue("@IdDocumentoFiscal", filtro.IdDocumentoFiscal);
                }
                if (filtro.TipoEvento != 0)
                {
                    sqlCommand.CommandText += " and TipoEvento = @TipoEvento";
                    sqlCommand.Parameters.AddWithValue("@TipoEvento", filtro.TipoEvento);
                }
                if (filtro.Sequencia != 0)
                {
                    sqlCommand.CommandText += " and Sequencia = @Sequencia";
                    sqlCommand.Parameters.AddWithValue("@Sequencia", filtro.Sequencia);
                }
                // An empty string is skipped like null, so no search for a blank ChaveAcesso is
                // possible here.
                if (!string.IsNullOrEmpty(filtro.ChaveAcesso))
                {
                    sqlCommand.CommandText += " and ChaveAcesso = @ChaveAcesso";
                    sqlCommand.Parameters.AddWithValue("@ChaveAcesso", filtro.ChaveAcesso);
                }
                // Returns an empty table, never null, when nothing matches.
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
        /// filtroRegistros is a SQL condition and classificacaoRegistros an order-by list over
        /// columns of t, TipoEvento_Nome included. Both are used as given. qtdeRegistros of 0 or
        /// less returns all rows.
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

                // A value of 5 gives "select top 5 * from (...) as t", applied after where and
                // order by.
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
        /// Unlike the other readers, this one selects straight from Nfe_EventoDocumentoFiscal.
        /// TipoEvento_Nome is not a column here, and the returned object carries only table
        /// columns.
        /// </summary>
        public NfeEventoDocumentoFiscalManager ConsultarPorFiltro(string filtroRegistros, string classificacaoRegistros)
        {
            bool eraTransacaoInterna = false;
            NfeEventoDocumentoFiscalManager objetoRetorno = new NfeEventoDocumentoFiscalManager();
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

                // Without an order, which matching row top 1 returns is not defined.
                if (!string.IsNullOrEmpty(classificacaoRegistros))
                    classificacaoTemporaria = " order by " + classificacaoRegistros;


                //cria o comando do sql server
                SqlCommand sqlCommand = Helper.GetCommand();
                //comando
                sqlCommand.CommandText = @"
select top 1 * from (
select 
    * 
from Nfe_EventoDocumentoFiscal
) as t
" + filtroTemporario + @"
" + classificacaoTemporaria + @"
";
                System.Data.DataTable dtTabela = Helper.ExecutarConsultaDataTable(sqlCommand);
                // With no match a blank instance with Id 0 is returned, never null.
                if (dtTabela.Rows.Count > 0)
                    objetoRetorno = UtilitariosConversao.ConverterParaLista<NfeEventoDocumentoFiscalManager>(dtTabela)[0];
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
        /// Loads one event by key. A miss returns a blank instance.
        /// </summary>
        public NfeEventoDocumentoFiscalManager Consultar(long id)
        {
            bool eraTransacaoInterna = false;
            NfeEventoDocumentoFiscalManager objetoRetorno = new NfeEventoDocumentoFiscalManager();
            try
            {
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    eraTransacaoInterna = true;
                }
                // 0 would disable the id condition in ConsultarDataTable. -1 keeps it active so a
                // zero id returns no row instead of the first of all events.
                if (id == 0)
                    id = -1;
                NfeEventoDocumentoFiscalManager_Filtro filtro = new NfeEventoDocumentoFiscalManager_Filtro();
                filtro.Id = id;
                // The nested call joins the transaction active at this point.
                System.Data.DataTable dtTabela = ConsultarDataTable(filtro);
                if (dtTabela.Rows.Count > 0)
                    objetoRetorno = UtilitariosConversao.ConverterParaLista<NfeEventoDocumentoFiscalManager>(dtTabela)[0];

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
        /// DataInc is not in the field list, so Gravar never writes it. Whatever value the table
        /// holds is left alone.
        /// </summary>
        public override void Gravar()
        {
            bool eraTransacaoInterna = false;
            try
            {
                //Adiciona campos a lista
                List<string> listaCampos = new List<string> { "IdDocumentoFiscal", "TipoEvento", "DataEvento", "FileNameXml", "Sequencia", "DescricaoEvento", "ChaveAcesso", "DadosXml" };
                //Adiciona valores a lista
                List<object> listaValores = new List<object> { this.IdDocumentoFiscal, this.TipoEvento, this.DataEvento, this.FileNameXml, this.Sequencia, this.DescricaoEvento, this.ChaveAcesso, this.DadosXml };
                
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    eraTransacaoInterna = true;
                }
                
                //Verifica se deve atualiza ou inserir
                if (this.Id > 0)
                {
                    // Names and values pair by position; add a new column to both lists at the
                    // same index.
                    Helper.Alterar(listaCampos, listaValores, _tabelName, this.Id.ToString());
                    
                }
                else
                {
                    // The returned key is kept so repeating Gravar updates this row instead of
                    // inserting a duplicate.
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
        /// Looks up an event by access key, type and sequence. An empty chaveAcesso returns a blank
        /// instance without querying.
        /// </summary>
        public NfeEventoDocumentoFiscalManager ConsultarPorChaveAcessoEvento(string chaveAcesso, int tipoEvento, int sequencia)
        {
            bool eraTransacaoInterna = false;
            NfeEventoDocumentoFiscalManager objetoRetorno = new NfeEventoDocumentoFiscalManager();
            try
            {
                //Verifica se estava em uma transação e se não estava abre uma nova transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    eraTransacaoInterna = true;
                }
                // A zero type would be skipped by the filter and match any type. -1 keeps the
                // condition, so type 0 finds nothing.
                if (tipoEvento == 0)
                    tipoEvento = -1;
                if (!string.IsNullOrEmpty(chaveAcesso))
                {
                    NfeEventoDocumentoFiscalManager_Filtro filtro = new NfeEventoDocumentoFiscalManager_Filtro();
                    filtro.TipoEvento = tipoEvento;
                    filtro.ChaveAcesso = chaveAcesso;
                    // Sequencia is not remapped, so sequencia 0 drops that condition and returns
                    // the first event of that key and type, whatever its sequence.
                    filtro.Sequencia = sequencia;
                    System.Data.DataTable dtTabela = ConsultarDataTable(filtro);
                    // Only the first row is used when several match.
                    if (dtTabela.Rows.Count > 0)
                        objetoRetorno = UtilitariosConversao.ConverterParaLista<NfeEventoDocumentoFiscalManager>(dtTabela)[0];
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
