/*
 * Stores and queries fiscal documents in Nfe_DocumentoFiscal and derives their manifestation,
 * correction and cancellation fields from rows in Nfe_EventoDocumentoFiscal. ConsultarDataTable is
 * the central reader: it wraps MontaQueryPadrao, which joins in the status names, and appends an
 * AND condition for each filter field that differs from its empty value. Consultar and
 * ConsultarPorChaveAcesso build a filter and map the first row back into an instance. Gravar
 * inserts or updates by Id, and AtualizaStatusDaNota and AtualizaEventosSemDocumento then run
 * set-based updates. Each method opens a transaction only if the shared Helper has none, and only
 * the opener commits, cancels and disposes.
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
    /// Holds one document's columns and also performs its persistence.
    /// NfeDocumentoFiscalManager_Filtro reuses these properties as query criteria, where 0, null or
    /// blank text, and DateTime.MinValue all mean no criterion.
    /// </summary>
    public class NfeDocumentoFiscalManager : FuncoesCadastro
    {
        #region Propriedades

        /// <summary>
        /// 0 means not yet saved, so Gravar inserts and fills it in. Any positive value makes
        /// Gravar update that row instead.
        /// </summary>
        public long Id { get; set; }
        public long IdEmpresa { get; set; }
        public string ChaveAcesso { get; set; }
        public long NotaFiscal { get; set; }
        public DateTime DataEmissao { get; set; }
        public DateTime DataAutorizacao { get; set; }
        public DateTime DataCancelamento { get; set; }
        public string DocumentoEmitente { get; set; }
        public string NomeEmitente { get; set; }
        public decimal ValorTotal { get; set; }
        public long TipoEmissao { get; set; }
        public long TipoNotaFiscal { get; set; }
        public long IdStatusManifestacao { get; set; }
        public long IdStatusDocumentoFiscal { get; set; }
        public string FileNameXml { get; set; }
        public string DadosXml { get; set; }
        public string TipoDocumento { get; set; }
        public DateTime DataInc { get; set; }
        public string DocumentoTomadorCte { get; set; }
        public bool PossuiCartaCorrecao { get; set; }
        public bool PossuiManifestacao { get; set; }
        public bool Cancelada { get; set; }
        /// <summary>
        /// The ListarResumo filter reads this column through isnull(...,0), so a null value in the
        /// database counts as false.
        /// </summary>
        public bool SomenteResumo { get; set; }
        /// <summary>
        /// ListarExportadas filters on whether this column is null or not.
        /// </summary>
        public DateTime DataExportacao { get; set; }
        #endregion

        #region Construtor

        public NfeDocumentoFiscalManager()
        {
            SetTabelaNome("Nfe_DocumentoFiscal");
        }

        /// <summary>
        /// Shares the given helper, and with it any transaction already open on it.
        /// </summary>
        public NfeDocumentoFiscalManager(ZenlaNixHelper helper)
        {
            SetTabelaNome("Nfe_DocumentoFiscal");
            Helper = helper;
        }

        #endregion

        #region Metodos Gerais

        #region Retorna a query padrao do sistema
        /// <summary>
        /// The left joins keep documents whose status ids have no match and return null names for
        /// them. The two name columns are placed ahead of doc.*.
        /// </summary>
        public string MontaQueryPadrao()
        {
            return @"
select 
	sts.nome as StatusDocumento_Nome,
    man.nome as StatusManifestacao_Nome,
	doc.* 
from nfe_documentofiscal as doc
left join nfe_statusdocumentofiscal as sts on sts.id = doc.idstatusdocumentofiscal
left join nfe_statusmanifestacao as man on man.id = doc.idstatusmanifestacao
";
        }
        #endregion

        #region Retorna os dados completos referentes a tabela no modo DataTable
        
        public DataTable ConsultarDataTable(NfeDocumentoFiscalManager_Filtro filtro)
        {
            // Set only when this call opened the transaction, which decides below whether this
            // call commits, cancels and disposes.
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
                // The base where clause comes first so that every condition appended below can
                // start with AND. An Id of 0 switches the id test off.
                comando.CommandText = @"
select * from (
    " + MontaQueryPadrao() + @"
) as t
where
    (id = @id or @id = 0)
";
                comando.Parameters.AddWithValue("@id", filtro.Id);

                // Numeric criteria apply only when nonzero, so a value of 0 cannot be searched
                // for.
                if (filtro.IdEmpresa != 0)
                {
                    comando.CommandText += " AND IdEmpresa = @IdEmpresa";
                    comando.Parameters.AddWithValue("@IdEmpresa", filtro.IdEmpresa);
                }

                if (filtro.NotaFiscal != 0)
                {
                    comando.CommandText += " AND NotaFiscal = @NotaFiscal";
                    comando.Parameters.AddWithValue("@NotaFiscal", filtro.NotaFiscal);
                }

                if (filtro.IdStatusDocumentoFiscal != 0)
                {
                    comando.CommandText += " AND IdStatusDocumentoFiscal = @IdStatusDocumentoFiscal";
                    comando.Parameters.AddWithValue("@IdStatusDocumentoFiscal", filtro.IdStatusDocumentoFiscal);
                }

                if (filtro.IdStatusManifestacao != 0)
                {
                    comando.CommandText += " AND IdStatusManifestacao = @IdStatusManifestacao";
                    comando.Parameters.AddWithValue("@IdStatusManifestacao", filtro.IdStatusManifestacao);
                }

                // Text criteria use IsNullOrWhiteSpace, so blank or whitespace-only values are
                // ignored. All text matches are exact except NomeEmitente.
                if (!string.IsNullOrWhiteSpace(filtro.TipoDocumento))
                {
                    comando.CommandText += " AND tipodocumento = @TipoDocumento";
                    comando.Parameters.AddWithValue("@TipoDocumento", filtro.TipoDocumento);
                }

                if (!string.IsNullOrWhiteSpace(filtro.ChaveAcesso))
                {
                    comando.CommandText += " AND chaveacesso = @ChaveAcesso";
                    comando.Parameters.AddWithValue("@ChaveAcesso", filtro.ChaveAcesso);
                }

                if (!string.IsNullOrWhiteSpace(filtro.DocumentoEmitente))
                {
                    comando.CommandText += " AND DocumentoEmitente = @DocumentoEmitente";
                    comando.Parameters.AddWithValue("@DocumentoEmitente", filtro.DocumentoEmitente);
                }

                if (!string.IsNullOrWhiteSpace(filtro.NomeEmitente))
                {
                    // Wraps the parameter in % on the SQL side to get a contains match, so a value
                    // of abc matches any name containing abc. The value itself stays a parameter.
                    comando.CommandText += " AND NomeEmitente like '%' + @NomeEmitente + '%'";
                    comando.Parameters.AddWithValue("@NomeEmitente", filtro.NomeEmitente);
                }

                // Style 111 turns both sides into yyyy/mm/dd text, which sorts in date order and
                // drops the time. Each bound therefore covers its whole day, so a document emitted
                // late on the final day still passes the <= test.
                if (filtro.DataEmissaoInicial != DateTime.MinValue)
                {
                    comando.CommandText += " and convert(varchar,dataemissao,111) >= convert(varchar,@DataEmissaoInicial,111)";
                    comando.Parameters.AddWithValue("@DataEmissaoInicial", filtro.DataEmissaoInicial);
                }

                if (filtro.DataEmissaoFinal != DateTime.MinValue)
                {
                    comando.CommandText += " and convert(varchar,dataemissao,111) <= convert(varchar,@DataEmissaoFinal,111)";
                    comando.Parameters.AddWithValue("@DataEmissaoFinal", filtro.DataEmissaoFinal);
                }

                // The Autorizacao and Cancelamento ranges use the same day-level comparison. Each
                // bound is independent, so setting only the initial date leaves the range open at
                // the end.
                if (filtro.DataAutorizacaoInicial != DateTime.MinValue)
                {
                    comando.CommandText += " and convert(varchar,dataautorizacao,111) >= convert(varchar,@DataAutorizacaoInicial,111)";
                    comando.Parameters.AddWithValue("@DataAutorizacaoInicial", filtro.DataAutorizacaoInicial);
                }

                if (filtro.DataAutorizacaoFinal != DateTime.MinValue)
                {
                    comando.CommandText += " and convert(varchar,dataautorizacao,111) <= convert(varchar,@DataAutorizacaoFinal,111)";
                    comando.Parameters.AddWithValue("@DataAutorizacaoFinal", filtro.DataAutorizacaoFinal);
                }

                // convert of a null datacancelamento yields null, which fails both comparisons.
                // Setting either cancellation bound therefore also excludes documents that have no
                // cancellation date.
                if (filtro.DataCancelamentoInicial != DateTime.MinValue)
                {
                    comando.CommandText += " and convert(varchar,datacancelamento,111) >= convert(varchar,@DataCancelamentoInicial,111)";
                    comando.Parameters.AddWithValue("@DataCancelamentoInicial", filtro.DataCancelamentoInicial);
                }

                if (filtro.DataCancelamentoFinal != DateTime.MinValue)
                {
                    comando.CommandText += " and convert(varchar,datacancelamento,111) <= convert(varchar,@DataCancelamentoFinal,111)";
                    comando.Parameters.AddWithValue("@DataCancelamentoFinal", filtro.DataCancelamentoFinal);
                }

                // Three states: null adds nothing, true keeps only rows with dataexportacao set,
                // and false keeps only rows where it is null. For any given value exactly one of
                // the two ifs fires.
                if (filtro.ListarExportadas.HasValue)
                {
                    if (UtilitariosConversao.GetDBBool(filtro.ListarExportadas)) comando.CommandText += " and dataexportacao is not null";
                    if (!UtilitariosConversao.GetDBBool(filtro.ListarExportadas)) comando.CommandText += " and dataexportacao is null";
                }

                // Uses the same three-state rule. isnull maps a null somenteresumo to 0, so such
                // rows count as not summary-only.
                if (filtro.ListarResumo.HasValue)
                {
                    if (UtilitariosConversao.GetDBBool(filtro.ListarResumo)) comando.CommandText += " and isnull(somenteresumo,0) = 1";
                    if (!UtilitariosConversao.GetDBBool(filtro.ListarResumo)) comando.CommandText += " and isnull(somenteresumo,0) = 0";
                }
                #endregion

                // Runs once every condition is appended, and each parameter added above matches a
                // placeholder in the text.
                tabela = Helper.ExecutarConsultaDataTable(comando);

                #region finaliza transacao
                if (inicioutransacao) Helper.FinalizarTransacao();
                #endregion
            }
            catch (ZenlaNixException)
            {
                #region finaliza transacao
                // Either exception type cancels only a transaction opened here and is rethrown
                // unchanged.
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
                // Disposes the Helper only when this call opened the transaction, after either the
                // commit or the cancel.
                if (inicioutransacao) Helper.Dispose();
                #endregion
            }
            return tabela;
        }

        #endregion

        #region Retorna uma consulta por Filtro Registros e Classificacação dos Registros

        /// <summary>
        /// Appends the two arguments as raw where and order by fragments when they are not empty.
        /// qtdeRegistros above 0 adds top N, for example 5 gives select top 5 * from (...), while 0
        /// or less returns all matching rows.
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
        /// Unlike the other readers, the inner query here selects straight from Nfe_DocumentoFiscal
        /// without the status joins. filtroRegistros and classificacaoRegistros can therefore refer
        /// only to that table's own columns, and the two status name columns are absent from the
        /// result.
        /// </summary>
        public NfeDocumentoFiscalManager ConsultarPorFiltro(string filtroRegistros, string classificacaoRegistros)
        {
            bool inicioutransacao = false;
            NfeDocumentoFiscalManager objeto = new NfeDocumentoFiscalManager();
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
select 
    * 
from Nfe_DocumentoFiscal
) as t
" + strwhere + @"
" + strorder + @"
";
                DataTable registros = Helper.ExecutarConsultaDataTable(comando);
                #endregion


                // With no rows the empty instance with Id 0 is returned, never null.
                if (registros.Rows.Count > 0) objeto = UtilitariosConversao.ConverterParaLista<NfeDocumentoFiscalManager>(registros)[0];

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
        #region Metodos Especificos

        #region Grava todas as alterações efetuadas na Classe para o Banco de Dados
        /// <summary>
        /// Grava todas as alterações efetuadas na Classe para o Banco de Dados
        /// </summary>
        public override void Gravar()
        {
            bool inicioutransacao = false;
            try
            {
                // Id is left out of the lists because it is the key, passed separately on update
                // and returned on insert. campos and valores are parallel, so the entry at each
                // index of one pairs with the same index of the other.
                List<string> campos = new List<string>() { 
                    "IdEmpresa", 
                    "ChaveAcesso", 
                    "NotaFiscal", 
                    "DataEmissao", 
                    "DataAutorizacao", 
                    "DataCancelamento", 
                    "DocumentoEmitente", 
                    "NomeEmitente", 
                    "ValorTotal", 
                    "TipoEmissao", 
                    "TipoNotaFiscal", 
                    "IdStatusManifestacao", 
                    "IdStatusDocumentoFiscal", 
                    "FileNameXml", 
                    "DadosXml", 
                    "TipoDocumento", 
                    "DocumentoTomadorCte", 
                    "Cancelada", 
                    "PossuiCartaCorrecao", 
                    "PossuiManifestacao", 
                    "SomenteResumo", 
                    "DataExportacao"
                };
                List<object> valores = new List<object>() {  
                    IdEmpresa, 
                    ChaveAcesso, 
                    NotaFiscal, 
                    DataEmissao, 
                    DataAutorizacao, 
                    DataCancelamento, 
                    DocumentoEmitente, 
                    NomeEmitente, 
                    ValorTotal, 
                    TipoEmissao, 
                    TipoNotaFiscal, 
                    IdStatusManifestacao, 
                    IdStatusDocumentoFiscal, 
                    FileNameXml, 
                    DadosXml, 
                    TipoDocumento, 
                    DocumentoTomadorCte, 
                    Cancelada, 
                    PossuiCartaCorrecao, 
                    PossuiManifestacao, 
                    SomenteResumo, 
                    DataExportacao
                };
                #region Inicializa Transacao
                // Writes open the transaction through the parameterless overload, whereas the
                // readers pass false.
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    inicioutransacao = true;
                }
                #endregion

                #region INSERE OU ALTERA
                // A positive Id updates that row through Helper.Alterar. Otherwise InserirNovo
                // adds a row and its returned key is stored, so a second Gravar call on the same
                // instance updates rather than inserts again.
                if (Id > 0)
                {
                    Helper.Alterar(campos, valores, _tabelName, Id.ToString());
                }
                else
                {
                    Id = Helper.InserirNovo(campos, valores, _tabelName);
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
    
        #region Consultar o registro completo por Chave Id
        /// <summary>
        /// Metodo consultar por id
        /// </summary>
        public NfeDocumentoFiscalManager Consultar(long id)
        {
            bool inicioutransacao = false;

            NfeDocumentoFiscalManager retorno = new NfeDocumentoFiscalManager();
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
                // ConsultarDataTable treats Id 0 as no filter and would return every document.
                // Mapping 0 to -1 makes the id test match nothing, so Consultar(0) returns an
                // empty instance.
                if (id == 0) id = -1;

                NfeDocumentoFiscalManager_Filtro filtro = new NfeDocumentoFiscalManager_Filtro();
                filtro.Id = id;
                // Called inside the transaction opened above, so ConsultarDataTable leaves the
                // commit and dispose to this method.
                DataTable tabela = ConsultarDataTable(filtro);

                if (tabela.Rows.Count > 0)
                    retorno = UtilitariosConversao.ConverterParaLista<NfeDocumentoFiscalManager>(tabela)[0];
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

        public NfeDocumentoFiscalManager ConsultarPorChaveAcesso(string chaveAcesso)
        {
            bool inicioutransacao = false;

            NfeDocumentoFiscalManager retorno = new NfeDocumentoFiscalManager();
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
                // A null or empty key skips the query and returns the empty instance with Id 0.
                if (!string.IsNullOrEmpty(chaveAcesso))
                {
                    NfeDocumentoFiscalManager_Filtro filtro = new NfeDocumentoFiscalManager_Filtro();
                    filtro.ChaveAcesso = chaveAcesso;
                    // Only ChaveAcesso is set on the filter, so every other criterion stays at its
                    // empty value and is not applied.
                    DataTable tabela = ConsultarDataTable(filtro);

                    if (tabela.Rows.Count > 0)
                        retorno = UtilitariosConversao.ConverterParaLista<NfeDocumentoFiscalManager>(tabela)[0];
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
            return retorno;
        }

        /// <summary>
        /// Recomputes the event-derived fields of the document whose Id this instance holds, so Id
        /// must be set first, for example by Gravar or Consultar. All four statements are sent as
        /// one command text within one transaction.
        /// </summary>
        public void AtualizaStatusDaNota()
        {
            bool inicioutransacao = false;
            try
            {
                #region Inicializa Transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    inicioutransacao = true;
                }
                #endregion

                #region Atualiza
                SqlCommand comando = Helper.GetCommand();
                // Order matters here. The first update sets idstatusmanifestacao to the tipoevento
                // of the latest listed event by dataevento, or to null when none exists, and the
                // second reads that value for PossuiManifestacao. This method only ever sets
                // PossuiManifestacao and PossuiCartaCorrecao to 1 and never back to 0. The last
                // update applies when an event of type 110111 is linked, copying its DataEvento
                // and setting IdStatusDocumentoFiscal to 3 and Cancelada to 1.
                comando.CommandText = @"

-- atualizacao evento manifestacao
update nfe_documentofiscal set
	idstatusmanifestacao = (select top 1 tipoevento from nfe_eventodocumentofiscal as eve
                                where eve.iddocumentofiscal = doc.id and eve.tipoevento in (210200,210210,210220,210240)
                                order by eve.dataevento desc)
from nfe_documentofiscal as doc
where
    doc.id = @iddocumentofiscal

-- atualizacao evento manifestacao
update nfe_documentofiscal set
	PossuiManifestacao = 1
from nfe_documentofiscal as doc
where
    doc.id = @iddocumentofiscal
    and isnull(doc.idstatusmanifestacao,0) > 0 

-- atualizacao evento cartacorrecao
update nfe_documentofiscal set
	PossuiCartaCorrecao = 1
from nfe_documentofiscal as doc
where
	doc.id in (select eve.iddocumentofiscal from Nfe_EventoDocumentoFiscal as eve where eve.iddocumentofiscal = @iddocumentofiscal and eve.TipoEvento = 110110)

-- atualizacao cancelamento
update nfe_documentofiscal set
	DataCancelamento = eve.DataEvento,
	IdStatusDocumentoFiscal = 3,
    Cancelada = 1
from nfe_documentofiscal as doc
inner join nfe_eventodocumentofiscal as eve on eve.IdDocumentoFiscal = doc.id and eve.TipoEvento = 110111 
where
    eve.iddocumentofiscal = @iddocumentofiscal

";
                // A single parameter feeds all four statements.
                comando.Parameters.AddWithValue("@iddocumentofiscal", Id);
                Helper.ExecutarComando(comando);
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
            return;
        }

        /// <summary>
        /// Unlike AtualizaStatusDaNota, this is not tied to this instance's Id. It links every
        /// event whose IdDocumentoFiscal is null to a document with the same ChaveAcesso, and
        /// leaves the event null when no document matches. AtualizaStatusDaNota finds events only
        /// through IdDocumentoFiscal, so an event counts toward a document only once it is linked.
        /// </summary>
        public void AtualizaEventosSemDocumento()
        {
            bool inicioutransacao = false;
            try
            {
                #region Inicializa Transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    inicioutransacao = true;
                }
                #endregion

                #region Atualiza
                SqlCommand comando = Helper.GetCommand();
                comando.CommandText = @"

-- atualizacao evento sem iddocumentofiscal
update Nfe_EventoDocumentoFiscal set
	IdDocumentoFiscal = (select top 1 doc.id from Nfe_DocumentoFiscal as doc where doc.ChaveAcesso = eve.ChaveAcesso)
from Nfe_EventoDocumentoFiscal as eve
where
	eve.IdDocumentoFiscal is null

";
                Helper.ExecutarComando(comando);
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
    }

    /// <summary>
    /// Reuses the manager's properties as criteria and adds the ranges and flags below.
    /// ConsultarDataTable skips DateTime fields left at their default of MinValue and flags left
    /// null.
    /// </summary>
    public class NfeDocumentoFiscalManager_Filtro : NfeDocumentoFiscalManager
    {
        public DateTime DataEmissaoInicial;
        public DateTime DataEmissaoFinal;
        public DateTime DataAutorizacaoFinal;
        public DateTime DataAutorizacaoInicial;
        public DateTime DataCancelamentoFinal;
        public DateTime DataCancelamentoInicial;
        /// <summary>
        /// null applies no filter, while true or false selects exported or not-exported rows by
        /// whether dataexportacao is set.
        /// </summary>
        public bool? ListarExportadas;
        public bool? ListarResumo;
    }
}
