/*
 * Builds, signs and sends NFC-e consumer invoices and their related requests through the Unimake
 * DFe library, and turns each web-service reply into an NfeRetornoEnvio. Every request shares the
 * certificate in _certificado and the environment chosen by _ambienteProducao; the one-argument
 * constructor leaves the certificate null until CargaCertificado or CargaCertificadoBase64 runs.
 * EnviarDocumento maps an NfeDocumentoFiscal into the library's XML model through CriarXml_Envio
 * and the per-item tax builders GetTagIcms, GetTagPis and GetTagCofins, while CancelarDocumento
 * builds its event through CriarXml_Cancelamento. Sending and cancelling leave request, reply and
 * error files in _pastaEnvio, and accepted results leave a distribution file in _pastaRetorno.
 */
using ZenlaNix.Nfe.UniNfe.Utilitarios;
using ZenlaNix.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Unimake.Business.DFe.Xml.NFe;
using Unimake.Business.Security;

namespace ZenlaNix.Nfe.NFCe
{
    /// <summary>
    /// One instance keeps one environment and one certificate for all its calls; only the Carga
    /// methods change state after construction, by replacing the certificate.
    /// </summary>
    public class NFCeService
    {
        /// <summary>
        /// Set once by a constructor. True maps each request's TpAmb or TipoAmbiente to Producao
        /// and false to Homologacao. False also makes CriarXml_Envio swap the recipient name and
        /// the first item's description for fixed test text.
        /// </summary>
        private bool _ambienteProducao = false;
        /// <summary>
        /// Null after the one-argument constructor until a Carga method runs. Each request's
        /// Configuracao receives this same object, and a later Carga call replaces it for every
        /// following request.
        /// </summary>
        private X509Certificate2 _certificado;
        /// <summary>
        /// Each sent invoice or event leaves its base, signed, reply and error files here. The
        /// constructors create it, and _pastaRetorno, when missing.
        /// </summary>
        private string _pastaEnvio = @"C:\Temp\UniNfe\Envio";
        /// <summary>
        /// Receives the distribution files that GravarXmlDistribuicao writes after an accepted
        /// voiding, invoice or cancellation. The returned FileNameXml joins this folder with the
        /// library's distribution file name.
        /// </summary>
        private string _pastaRetorno = @"C:\Temp\UniNfe\Retorno";
        /// <summary>
        /// Leaves _certificado null, so CargaCertificado or CargaCertificadoBase64 must run before
        /// any request. CreateDirectory does nothing for folders that already exist, so building
        /// further instances does not fail on them.
        /// </summary>
        public NFCeService(bool ambienteProducao)
        {
            this._ambienteProducao = ambienteProducao;
            Directory.CreateDirectory(this._pastaEnvio);
            Directory.CreateDirectory(this._pastaRetorno);
        }

        /// <summary>
        /// Loads the certificate from base64 content and its password before the folders are
        /// created, so a failed load throws before any folder is made.
        /// </summary>
        public NFCeService(bool ambienteProducao, string certificadoConteudo, string senhaCertificado)
        {
            this._ambienteProducao = ambienteProducao;
            CertificadoDigital certificadoDigital = new CertificadoDigital();
            this._certificado = certificadoDigital.FromBase64(certificadoConteudo, senhaCertificado);
            Directory.CreateDirectory(this._pastaEnvio);
            Directory.CreateDirectory(this._pastaRetorno);
        }

        /// <summary>
        /// Reads an A1 certificate file with its password now and replaces any certificate loaded
        /// before, for all later requests of this instance.
        /// </summary>
        public void CargaCertificado(string filenameCertificado, string senha)
        {
            CertificadoDigital certificadoDigital = new CertificadoDigital();
            this._certificado = certificadoDigital.CarregarCertificadoDigitalA1(filenameCertificado, senha);
        }

        /// <summary>
        /// Does the same replacement as CargaCertificado, but from base64 content, the form the
        /// three-argument constructor also takes.
        /// </summary>
        public void CargaCertificadoBase64(string base64, string senha)
        {
            CertificadoDigital certificadoDigital = new CertificadoDigital();
            this._certificado = certificadoDigital.FromBase64(base64, senha);
        }

        /// <summary>
        /// Asks the web service for its operating status with layout version 4.00 and the SP state
        /// code. Only the reply's status code and reason are copied into the result; Autorizada,
        /// the protocol and the file fields are not set here.
        /// </summary>
        public NfeRetornoEnvio ConsultaServico(NfeDocumentoFiscal documento)
        {
            NfeRetornoEnvio _NfeRetornoEnvio = new NfeRetornoEnvio();
            Unimake.Business.DFe.Xml.NFe.ConsStatServ consStat = new Unimake.Business.DFe.Xml.NFe.ConsStatServ();
            consStat.Versao = "4.00";
            consStat.CUF = Unimake.Business.DFe.Servicos.UFBrasil.SP;
            consStat.TpAmb = this._ambienteProducao ? Unimake.Business.DFe.Servicos.TipoAmbiente.Producao : Unimake.Business.DFe.Servicos.TipoAmbiente.Homologacao;
            // Each request builds its own Configuracao, so nothing carries from one call into the
            // next except the shared certificate and environment flag.
            Unimake.Business.DFe.Servicos.Configuracao configself = new Unimake.Business.DFe.Servicos.Configuracao();
            configself.TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFCe;
            configself.TipoEmissao = Unimake.Business.DFe.Servicos.TipoEmissao.Normal;
            configself.CertificadoDigital = this._certificado;
            Unimake.Business.DFe.Servicos.NFCe.StatusServico statusServico = new Unimake.Business.DFe.Servicos.NFCe.StatusServico(consStat, configself);
            // Executar sends the request and fills Result with the parsed reply, which is why
            // Result is read only after this line.
            statusServico.Executar();
            _NfeRetornoEnvio.Motivo = statusServico.Result.XMotivo;
            _NfeRetornoEnvio.Codigo = UtilitariosConversao.GetDBString(statusServico.Result.CStat);
            return _NfeRetornoEnvio;
        }

        /// <summary>
        /// Queries one invoice's current state by its access key and returns only the reply's
        /// status code and reason, without writing any file.
        /// </summary>
        public NfeRetornoEnvio ConsultaSituacao(string chaveAcesso)
        {
            NfeRetornoEnvio _NfeRetornoEnvio = new NfeRetornoEnvio();
            Unimake.Business.DFe.Xml.NFe.ConsSitNFe consSituacao = new Unimake.Business.DFe.Xml.NFe.ConsSitNFe();
            consSituacao.Versao = "4.00";
            consSituacao.TpAmb = this._ambienteProducao ? Unimake.Business.DFe.Servicos.TipoAmbiente.Producao : Unimake.Business.DFe.Servicos.TipoAmbiente.Homologacao;
            consSituacao.ChNFe = chaveAcesso;
            Unimake.Business.DFe.Servicos.Configuracao configself = new Unimake.Business.DFe.Servicos.Configuracao();
            configself.TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFCe;
            configself.TipoEmissao = Unimake.Business.DFe.Servicos.TipoEmissao.Normal;
            configself.CertificadoDigital = this._certificado;
            Unimake.Business.DFe.Servicos.NFCe.ConsultaProtocolo consultaSituacao = new Unimake.Business.DFe.Servicos.NFCe.ConsultaProtocolo(consSituacao, configself);
            consultaSituacao.Executar();
            _NfeRetornoEnvio.Motivo = consultaSituacao.Result.XMotivo;
            _NfeRetornoEnvio.Codigo = UtilitariosConversao.GetDBString(consultaSituacao.Result.CStat);
            return _NfeRetornoEnvio;
        }

        /// <summary>
        /// Asks the service to void the unused invoice numbers from notaFiscalInicial to
        /// notaFiscalFinal in one series for the given CNPJ and state. On success the result
        /// carries the protocol, the receipt time, the distribution file path in _pastaRetorno and
        /// the same XML as text.
        /// </summary>
        public NfeRetornoEnvio InutilizarNumeracao(string cnpj, string uf, int serie, int notaFiscalInicial, int notaFiscalFinal, string justitificativa)
        {
            NfeRetornoEnvio _NfeRetornoEnvio = new NfeRetornoEnvio();
            // A null or empty justification is replaced by a fixed text, so callers may pass none
            // and the request still carries an XJust.
            if (UtilitariosConversao.IsNullOrEmpty(justitificativa))
                justitificativa = "Nota fiscal nao emitida devido a erro de sistema.";
            Unimake.Business.DFe.Xml.NFe.InutNFe inutDeNumeros = new Unimake.Business.DFe.Xml.NFe.InutNFe();
            inutDeNumeros.Versao = "4.00";
            inutDeNumeros.InfInut = new Unimake.Business.DFe.Xml.NFe.InutNFeInfInut();
            // Substring(2, 2) keeps the third and fourth characters of the converted current year,
            // which for a four-digit year string are its last two digits; a string shorter than
            // four characters would throw ArgumentOutOfRangeException.
            inutDeNumeros.InfInut.Ano = UtilitariosConversao.GetSomenteNumero(DateTime.Now.Year).Substring(2, 2);
            inutDeNumeros.InfInut.CNPJ = cnpj;
            // The state comes from the uf text given by the caller, while ConsultaServico always
            // uses SP.
            inutDeNumeros.InfInut.CUF = UniNfeUtilitarios.GetUfByString(uf);
            inutDeNumeros.InfInut.Mod = Unimake.Business.DFe.Servicos.ModeloDFe.NFCe;
            inutDeNumeros.InfInut.NNFIni = notaFiscalInicial;
            inutDeNumeros.InfInut.NNFFin = notaFiscalFinal;
            inutDeNumeros.InfInut.Serie = serie;
            inutDeNumeros.InfInut.TpAmb = this._ambienteProducao ? Unimake.Business.DFe.Servicos.TipoAmbiente.Producao : Unimake.Business.DFe.Servicos.TipoAmbiente.Homologacao;
            inutDeNumeros.InfInut.XJust = justitificativa;
            Unimake.Business.DFe.Servicos.Configuracao configself = new Unimake.Business.DFe.Servicos.Configuracao();
            configself.TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFCe;
            configself.TipoEmissao = Unimake.Business.DFe.Servicos.TipoEmissao.Normal;
            configself.CertificadoDigital = this._certificado;
            Unimake.Business.DFe.Servicos.NFCe.Inutilizacao inutilizacao = new Unimake.Business.DFe.Servicos.NFCe.Inutilizacao(inutDeNumeros, configself);
            inutilizacao.Executar();
            // Motivo joins code and reason as code, space, hyphen, space, reason, while Codigo
            // holds the code alone; both are filled whatever the outcome, so a rejected request
            // still reports why.
            _NfeRetornoEnvio.Motivo = UtilitariosConversao.GetDBString(inutilizacao.Result.InfInut.CStat) + " - " + inutilizacao.Result.InfInut.XMotivo;
            _NfeRetornoEnvio.Codigo = UtilitariosConversao.GetDBString(inutilizacao.Result.InfInut.CStat);
            // Only status 102 counts as success here; any other status leaves Autorizada false and
            // writes no distribution file.
            if (inutilizacao.Result.InfInut.CStat == 102)
            {
                // The distribution file is written first, and the XML text below is built from the
                // same ProcInutNFeResult whose file name becomes FileNameXml, so path and content
                // describe one result.
                inutilizacao.GravarXmlDistribuicao(this._pastaRetorno);
                XmlDocument xmlDocument = inutilizacao.ProcInutNFeResult.GerarXML();
                _NfeRetornoEnvio.Autorizada = true;
                _NfeRetornoEnvio.DataAutorizacao = inutilizacao.Result.InfInut.DhRecbto.DateTime;
                _NfeRetornoEnvio.ProtocoloAutorizacao = inutilizacao.Result.InfInut.NProt;
                _NfeRetornoEnvio.FileNameXml = Path.Combine(this._pastaRetorno, inutilizacao.ProcInutNFeResult.NomeArquivoDistribuicao);
                _NfeRetornoEnvio.ConteudoXml = xmlDocument.OuterXml;
            }
            else
                _NfeRetornoEnvio.Autorizada = false;
            return _NfeRetornoEnvio;
        }

        /// <summary>
        /// Builds the invoice, saves its unsigned copy, signs and sends it, and maps the protocol
        /// status into the result. Files in _pastaEnvio are named NFCe, the invoice number at width
        /// 8, a timestamp and the stage; each stage reads DateTime.Now anew, so the base, envio and
        /// retorno files of one send share the number but may differ in time. Any exception writes
        /// its message to an erro file and is rethrown.
        /// </summary>
        public NfeRetornoEnvio EnviarDocumento(NfeDocumentoFiscal documento)
        {
            // Declared outside the try so the catch block can reuse the same variable to write the
            // error file.
            StreamWriter streamWriter;
            try
            {
                NfeRetornoEnvio _NfeRetornoEnvio = new NfeRetornoEnvio();
                List<Unimake.Business.DFe.Xml.NFe.NFe> list = this.CriarXml_Envio(documento);
                // Serializes the whole list of built invoices before signing, as a record of
                // exactly what CriarXml_Envio produced.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Unimake.Business.DFe.Xml.NFe.NFe>));
                // The timestamp reaches milliseconds, so repeated sends of the same invoice number
                // only overwrite each other's base file when they fall in the same millisecond.
                StreamWriter streamWriter1 = new StreamWriter(Path.Combine(this._pastaEnvio, "NFCe-" + UtilitariosConversao.GetSomenteNumero(documento.NotaFiscal, 8) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-base.xml"));
                // The finally block closes the base file even when serialization throws, and the
                // exception still reaches the outer catch.
                try
                {
                    streamWriter = streamWriter1;
                    xmlSerializer.Serialize(streamWriter, list);
                }
                finally
                {
                    if (streamWriter1 != null)
                    {
                        ((IDisposable)streamWriter1).Dispose();
                    }
                }
                // One batch with a fixed lot id, and IndSinc Sim asks for the reply within this
                // same call, so Result can be read right after Executar.
                Unimake.Business.DFe.Xml.NFe.EnviNFe enviNFe = new Unimake.Business.DFe.Xml.NFe.EnviNFe()
                {
                    Versao = "4.00",
                    IdLote = "000000000000001",
                    IndSinc = Unimake.Business.DFe.Servicos.SimNao.Sim,
                    NFe = list
                };
                // The CSC and its token id are taken from the issuer here, as NFC-e uses them for
                // the consumer QR code; the environment follows _ambienteProducao as in the
                // invoice's own TpAmb.
                Unimake.Business.DFe.Servicos.Configuracao configuracao = new Unimake.Business.DFe.Servicos.Configuracao()
                {
                    TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFCe,
                    TipoAmbiente = this._ambienteProducao ? Unimake.Business.DFe.Servicos.TipoAmbiente.Producao : Unimake.Business.DFe.Servicos.TipoAmbiente.Homologacao,
                    CertificadoDigital = this._certificado,
                    CSC = documento.Emitente.CSCNFCe,
                    CSCIDToken = documento.Emitente.CSCToken
                };
                // The signed XML is already available from this object before Executar sends it,
                // which the next step relies on.
                Unimake.Business.DFe.Servicos.NFCe.Autorizacao autorizacaoNFCe = new Unimake.Business.DFe.Servicos.NFCe.Autorizacao(enviNFe, configuracao);
                // The envio file holds the signed XML prepared from enviNFe, written before
                // sending so it exists even when the send then fails.
                streamWriter = new StreamWriter(Path.Combine(this._pastaEnvio, "NFCe-" + UtilitariosConversao.GetSomenteNumero(documento.NotaFiscal, 8) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-envio.xml"));
                streamWriter.Write(autorizacaoNFCe.ConteudoXMLAssinado.InnerXml.ToString());
                streamWriter.Close();
                streamWriter.Dispose();
                // Executar sends the batch; an exception thrown here goes to the catch, which
                // records only the message, while the envio file already on disk keeps the signed
                // request.
                autorizacaoNFCe.Executar();
                // The raw reply is saved before any of it is interpreted, so it survives even if
                // reading Result below throws.
                streamWriter = new StreamWriter(Path.Combine(this._pastaEnvio, "NFCe-" + UtilitariosConversao.GetSomenteNumero(documento.NotaFiscal, 8) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-retorno.xml"));
                streamWriter.Write(autorizacaoNFCe.RetornoWSXML.InnerXml.ToString());
                streamWriter.Close();
                streamWriter.Dispose();
                // Without a ProtNFe there is no per-invoice protocol, so the batch-level status
                // and reason fill the result instead in the else branch.
                if (autorizacaoNFCe.Result.ProtNFe != null)
                {
                    _NfeRetornoEnvio.Motivo = UtilitariosConversao.GetDBString(autorizacaoNFCe.Result.ProtNFe.InfProt.CStat) + " - " + autorizacaoNFCe.Result.ProtNFe.InfProt.XMotivo;
                    _NfeRetornoEnvio.Codigo = UtilitariosConversao.GetDBString(autorizacaoNFCe.Result.ProtNFe.InfProt.CStat);
                    // Each listed status, and no other, makes the method write the distribution
                    // XML to _pastaRetorno and fill the access key, receipt time, protocol, file
                    // path and XML content with Autorizada true; any other status only sets
                    // Autorizada false and keeps the code and reason set above.
                    switch (autorizacaoNFCe.Result.ProtNFe.InfProt.CStat)
                    {
                        case 100:
                        case 110:
                        case 150:
                        case 205:
                        case 301:
                        case 302:
                        case 303:
                            autorizacaoNFCe.GravarXmlDistribuicao(this._pastaRetorno);
                            // GerarXML builds the invoice joined with its protocol from
                            // NfeProcResult, the same object whose distribution file name becomes
                            // FileNameXml.
                            XmlDocument xmlDocument = autorizacaoNFCe.NfeProcResult.GerarXML();
                            _NfeRetornoEnvio.Autorizada = true;
                            _NfeRetornoEnvio.ChaveDeAcesso = autorizacaoNFCe.Result.ProtNFe.InfProt.ChNFe;
                            _NfeRetornoEnvio.DataAutorizacao = autorizacaoNFCe.Result.ProtNFe.InfProt.DhRecbto.DateTime;
                            _NfeRetornoEnvio.ProtocoloAutorizacao = autorizacaoNFCe.Result.ProtNFe.InfProt.NProt;
                            _NfeRetornoEnvio.FileNameXml = Path.Combine(this._pastaRetorno, autorizacaoNFCe.NfeProcResult.NomeArquivoDistribuicao);
                            _NfeRetornoEnvio.ConteudoXml = xmlDocument.OuterXml;
                            break;
                        default:
                            _NfeRetornoEnvio.Autorizada = false;
                            break;
                    }
                }
                else
                {
                    // Autorizada is false here, and Motivo and Codigo take the batch status in the
                    // same code-and-reason form as the protocol branch.
                    _NfeRetornoEnvio.Autorizada = false;
                    _NfeRetornoEnvio.Motivo = UtilitariosConversao.GetDBString(autorizacaoNFCe.Result.CStat) + " - " + autorizacaoNFCe.Result.XMotivo;
                    _NfeRetornoEnvio.Codigo = UtilitariosConversao.GetDBString(autorizacaoNFCe.Result.CStat);
                }
                return _NfeRetornoEnvio;
            }
            catch (Exception ex)
            {
                // The erro file holds only the exception message, not XML, under the same name
                // pattern so it sorts beside the other files of that invoice number. throw
                // rethrows the original exception with its stack trace; if writing this file
                // fails, that new exception is thrown instead.
                streamWriter = new StreamWriter(Path.Combine(this._pastaEnvio, "NFCe-" + UtilitariosConversao.GetSomenteNumero(documento.NotaFiscal, 8) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-erro.xml"));
                streamWriter.Write(ex.Message);
                streamWriter.Close();
                streamWriter.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Sends one cancellation event for an invoice identified by its access key and
        /// authorization protocol. Its envio and retorno files are named with the full access key
        /// rather than the padded invoice number, and no error file is written, so exceptions pass
        /// straight to the caller.
        /// </summary>
        public NfeRetornoEnvio CancelarDocumento(string cnpjEmitente, string protocolo, string chaveAcesso, string justificativa)
        {
            NfeRetornoEnvio _NfeRetornoEnvio = new NfeRetornoEnvio();
            Unimake.Business.DFe.Xml.NFe.EnvEvento enviCancelamento = this.CriarXml_Cancelamento(cnpjEmitente, protocolo, chaveAcesso, justificativa);
            // Only the document type and certificate are set in this configuration; the
            // environment travels in the event's TpAmb set by CriarXml_Cancelamento.
            Unimake.Business.DFe.Servicos.Configuracao configuracao = new Unimake.Business.DFe.Servicos.Configuracao()
            {
                TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFCe,
                CertificadoDigital = this._certificado
            };
            Unimake.Business.DFe.Servicos.NFCe.RecepcaoEvento recepcaoEvento = new Unimake.Business.DFe.Servicos.NFCe.RecepcaoEvento(enviCancelamento, configuracao);
            // The request file name is NFCe, the access key, a millisecond timestamp and envio,
            // and it holds the signed event read before Executar.
            StreamWriter streamWriter = new StreamWriter(Path.Combine(this._pastaEnvio, "NFCe-" + chaveAcesso + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-envio.xml"));
            streamWriter.Write(recepcaoEvento.ConteudoXMLAssinado.InnerXml.ToString());
            streamWriter.Close();
            streamWriter.Dispose();
            // Executar sends the event; an exception here leaves the envio file written and no
            // retorno file.
            recepcaoEvento.Executar();
            streamWriter = new StreamWriter(Path.Combine(this._pastaEnvio, "NFCe-" + chaveAcesso + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-retorno.xml"));
            streamWriter.Write(recepcaoEvento.RetornoWSXML.InnerXml.ToString());
            streamWriter.Close();
            streamWriter.Dispose();
            // The batch status is checked first; only the value 128 goes on to read the event
            // reply, and any other leaves Autorizada false with Motivo and Codigo unset.
            if (recepcaoEvento.Result.CStat == 128)
            {
                // Only the first event reply is read, matching the single event that
                // CriarXml_Cancelamento puts in the batch.
                Unimake.Business.DFe.Xml.NFe.RetEvento retEvento = recepcaoEvento.Result.RetEvento[0];
                _NfeRetornoEnvio.Motivo = retEvento.InfEvento.XMotivo;
                _NfeRetornoEnvio.Codigo = UtilitariosConversao.GetDBString(retEvento.InfEvento.CStat);
                // Statuses 135 and 155 count as success; both also fill CodigoAutorizacao and
                // MotivoAutorizacao, fields that EnviarDocumento does not set. Any other status
                // only sets Autorizada false.
                switch (retEvento.InfEvento.CStat)
                {
                    case 135:
                    case 155:
                        // LastOrDefault takes the last event-with-protocol result, whose
                        // distribution file name becomes FileNameXml once GravarXmlDistribuicao
                        // has written the files.
                        ProcEventoNFe procEventoNfe = ((IEnumerable<ProcEventoNFe>)recepcaoEvento.ProcEventoNFeResult).LastOrDefault();
                        recepcaoEvento.GravarXmlDistribuicao(this._pastaRetorno);
                        _NfeRetornoEnvio.Autorizada = true;
                        _NfeRetornoEnvio.ChaveDeAcesso = retEvento.InfEvento.ChNFe;
                        _NfeRetornoEnvio.DataAutorizacao = retEvento.InfEvento.DhRegEvento.DateTime;
                        _NfeRetornoEnvio.CodigoAutorizacao = retEvento.InfEvento.CStat;
                        _NfeRetornoEnvio.MotivoAutorizacao = retEvento.InfEvento.XMotivo;
                        _NfeRetornoEnvio.ProtocoloAutorizacao = retEvento.InfEvento.NProt;
                        _NfeRetornoEnvio.FileNameXml = Path.Combine(this._pastaRetorno, procEventoNfe.NomeArquivoDistribuicao);
                        // ConteudoXml here is the raw web-service reply string, not the
                        // distribution XML that EnviarDocumento and InutilizarNumeracao return.
                        _NfeRetornoEnvio.ConteudoXml = recepcaoEvento.RetornoWSString;
                        break;
                    default:
                        _NfeRetornoEnvio.Autorizada = false;
                        break;
                }
            }
            else
                _NfeRetornoEnvio.Autorizada = false;
            return _NfeRetornoEnvio;
        }

        /// <summary>
        /// Maps one NfeDocumentoFiscal into a list holding one NFe with one InfNFe, ready for
        /// EnviNFe. Receipts whose form is SemPagamento are not sent as payments: their sum num2
        /// becomes the invoice discount, spread over the items in proportion to their totals, and
        /// VNF is the product total minus it. The other receipts become payment entries, and all
        /// receipts together set the change.
        /// </summary>
        private List<Unimake.Business.DFe.Xml.NFe.NFe> CriarXml_Envio(NfeDocumentoFiscal documentoFiscal)
        {
            List<Unimake.Business.DFe.Xml.NFe.NFe> nfeList = new List<Unimake.Business.DFe.Xml.NFe.NFe>();
            // State and tax regime are converted once and reused in both Ide and Emit.
            Unimake.Business.DFe.Servicos.UFBrasil ufByString = UniNfeUtilitarios.GetUfByString(documentoFiscal.Emitente.Endereco.Uf);
            Unimake.Business.DFe.Servicos.CRT cTRByTipoTributacaoNfe = ZenlaNix.Nfe.UniNfe.Utilitarios.UniNfeUtilitarios.GetCTRByTipoTributacaoNFe(documentoFiscal.Emitente.RegimeTributario);
            // Sum of the items' ValorTotalTributos, sent unchanged as the invoice's total
            // VTotTrib.
            double dbDouble1 = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum<NfeProduto>((Func<NfeProduto, Decimal>)(s => s.ValorTotalTributos)));
            // Gross product total, sent as VProd and used as the divisor for each item's discount
            // share, so items whose totals sum to zero make the item loop throw
            // DivideByZeroException.
            Decimal num1 = documentoFiscal.Produtos.Sum<NfeProduto>((Func<NfeProduto, Decimal>)(s => s.ValorTotal));
            Decimal num2 = new Decimal();
            // num2 stays zero unless some receipt has form SemPagamento; then it is the sum of
            // those receipts, e.g. receipts of 90 in cash and 10 SemPagamento give num2 = 10.
            if (documentoFiscal.Recebimentos.Exists((Predicate<NfeDuplicata>)(e => e.FormaPagamento == Ambiente.FormaPagamentoNfe.SemPagamento)))
                num2 = documentoFiscal.Recebimentos.Where<NfeDuplicata>((Func<NfeDuplicata, bool>)(w => w.FormaPagamento == Ambiente.FormaPagamentoNfe.SemPagamento)).Sum<NfeDuplicata>((Func<NfeDuplicata, Decimal>)(s => s.Valor));
            Unimake.Business.DFe.Xml.NFe.NFe _NFe = new Unimake.Business.DFe.Xml.NFe.NFe();
            // The list holds a reference to the NFe before InfNFe is filled, so the steps below
            // fill the same object the caller receives.
            nfeList.Add(_NFe);
            _NFe.InfNFe = new List<Unimake.Business.DFe.Xml.NFe.InfNFe>();
            Unimake.Business.DFe.Xml.NFe.InfNFe infNfe1 = new Unimake.Business.DFe.Xml.NFe.InfNFe();
            infNfe1.Versao = "4.00";
            // Emission and exit time are both taken now, and the invoice is fixed as an in-state,
            // in-person sale to a final consumer with normal emission and purpose.
            infNfe1.Ide = new Unimake.Business.DFe.Xml.NFe.Ide()
            {
                CUF = ufByString,
                NatOp = documentoFiscal.NaturezaOperacao,
                Mod = Unimake.Business.DFe.Servicos.ModeloDFe.NFCe,
                Serie = UtilitariosConversao.GetDBInt32(documentoFiscal.Serie),
                NNF = UtilitariosConversao.GetDBInt32(documentoFiscal.NotaFiscal),
                DhEmi = DateTime.Now,
                DhSaiEnt = DateTime.Now,
                TpNF = Unimake.Business.DFe.Servicos.TipoOperacao.Saida,
                IdDest = Unimake.Business.DFe.Servicos.DestinoOperacao.OperacaoInterna,
                CMunFG = UtilitariosConversao.GetDBInt32(documentoFiscal.Emitente.Endereco.CodigoCidadeIbge),
                TpImp = Unimake.Business.DFe.Servicos.FormatoImpressaoDANFE.NFCe,
                TpEmis = Unimake.Business.DFe.Servicos.TipoEmissao.Normal,
                TpAmb = this._ambienteProducao ? Unimake.Business.DFe.Servicos.TipoAmbiente.Producao : Unimake.Business.DFe.Servicos.TipoAmbiente.Homologacao,
                FinNFe = Unimake.Business.DFe.Servicos.FinalidadeNFe.Normal,
                IndFinal = Unimake.Business.DFe.Servicos.SimNao.Sim,
                IndPres = Unimake.Business.DFe.Servicos.IndicadorPresenca.OperacaoPresencial,
                ProcEmi = Unimake.Business.DFe.Servicos.ProcessoEmissao.AplicativoContribuinte,
                VerProc = "ZenlaNix " + Application.ProductVersion
            };
            _NFe.InfNFe.Add(infNfe1);
            // The issuer block copies the document's company data, with the same state code as Ide
            // and the CRT taken from the issuer's tax regime.
            infNfe1.Emit = new Unimake.Business.DFe.Xml.NFe.Emit()
            {
                CNPJ = documentoFiscal.Emitente.Cnpj,
                XNome = documentoFiscal.Emitente.Nome,
                XFant = documentoFiscal.Emitente.Fantasia,
                EnderEmit = new Unimake.Business.DFe.Xml.NFe.EnderEmit()
                {
                    XLgr = documentoFiscal.Emitente.Endereco.Logradouro,
                    Nro = documentoFiscal.Emitente.Endereco.Numero,
                    XBairro = documentoFiscal.Emitente.Endereco.Bairro,
                    CMun = UtilitariosConversao.GetDBInt32(documentoFiscal.Emitente.Endereco.CodigoCidadeIbge),
                    XMun = documentoFiscal.Emitente.Endereco.Cidade,
                    UF = ufByString,
                    CEP = documentoFiscal.Emitente.Endereco.Cep,
                    Fone = documentoFiscal.Emitente.Telefone
                },
                IE = documentoFiscal.Emitente.InsEstadual,
                CRT = cTRByTipoTributacaoNfe
            };
            // A recipient block is written only when GetDBInt64 of the recipient document is above
            // zero; otherwise Dest stays unset and the invoice goes without an identified buyer.
            if (UtilitariosConversao.GetDBInt64(documentoFiscal.Destinatario.Documento) > 0L)
            {
                // A CPF is sent at width 11 and marks a non-contributor buyer; any other document
                // type goes as a CNPJ at width 14 and marks an ICMS contributor. Outside
                // production the name is replaced by fixed test text.
                if (documentoFiscal.Destinatario.TipoDocumento == Ambiente.TipoDocumentoEmpresaNfe.Cpf)
                {
                    infNfe1.Dest = new Unimake.Business.DFe.Xml.NFe.Dest()
                    {
                        CPF = UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Documento, 11),
                        XNome = this._ambienteProducao ? UtilitariosConversao.SanitizarTexto(documentoFiscal.Destinatario.Nome) : "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL",
                        IndIEDest = Unimake.Business.DFe.Servicos.IndicadorIEDestinatario.NaoContribuinte
                    };
                }
                else
                {
                    infNfe1.Dest = new Unimake.Business.DFe.Xml.NFe.Dest()
                    {
                        CNPJ = UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Documento, 14),
                        XNome = this._ambienteProducao ? UtilitariosConversao.SanitizarTexto(documentoFiscal.Destinatario.Nome) : "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL",
                        IndIEDest = Unimake.Business.DFe.Servicos.IndicadorIEDestinatario.ContribuinteICMS
                    };
                }
            }

            // Items are numbered from 1 in the order of documentoFiscal.Produtos.
            infNfe1.Det = new List<Unimake.Business.DFe.Xml.NFe.Det>();
            int nitem = 0;
            foreach (NfeProduto produto in documentoFiscal.Produtos)
            {
                // Each item's discount share is num2 times the item total divided by num1, rounded
                // by ArredondarValor; e.g. num2 = 10 over items of 30 and 70 (num1 = 100) gives 3
                // and 7.
                Decimal valorDesconto = UtilitariosConversao.ArredondarValor(num2 * produto.ValorTotal / num1);
                ++nitem;
                // Outside production only the first item's description becomes fixed test text,
                // while later items keep their sanitized names. Both EAN fields carry SEM GTIN,
                // and the commercial and tax units, quantities and unit prices are the same
                // values.
                Unimake.Business.DFe.Xml.NFe.Det det = new Unimake.Business.DFe.Xml.NFe.Det()
                {
                    NItem = nitem,
                    Prod = new Unimake.Business.DFe.Xml.NFe.Prod()
                    {
                        CProd = produto.Codigo,
                        CEAN = "SEM GTIN",
                        XProd = this._ambienteProducao || nitem > 1 ? UtilitariosConversao.SanitizarTexto(produto.Nome) : "NOTA FISCAL EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL",
                        NCM = UtilitariosConversao.GetSomenteNumero(produto.ClassificacaoFiscal, 8),
                        CFOP = produto.Cfop,
                        UCom = produto.Unidade,
                        QCom = produto.Quantidade,
                        VUnCom = produto.ValorUnitario,
                        VProd = UtilitariosConversao.GetDBDouble(produto.ValorTotal),
                        CEANTrib = "SEM GTIN",
                        UTrib = produto.Unidade,
                        QTrib = produto.Quantidade,
                        VUnTrib = produto.ValorUnitario,
                        IndTot = Unimake.Business.DFe.Servicos.SimNao.Sim,
                        VDesc = UtilitariosConversao.GetDBDouble(valorDesconto)
                    },
                    Imposto = new Unimake.Business.DFe.Xml.NFe.Imposto()
                    {
                        VTotTrib = UtilitariosConversao.GetDBDouble(produto.ValorTotalTributos),
                        ICMS = this.GetTagIcms(documentoFiscal, produto),
                        PIS = this.GetTagPis(documentoFiscal, produto),
                        COFINS = this.GetTagCofins(documentoFiscal, produto)
                    }
                };
                infNfe1.Det.Add(det);
            }

            // Rounding can leave the item discounts short of or above num2, and num3 is that gap;
            // e.g. item discounts 3.33 + 3.33 + 3.33 = 9.99 against num2 = 10 give num3 = -0.01.
            Decimal num3 = UtilitariosConversao.GetDBDecimal(infNfe1.Det.Sum<Unimake.Business.DFe.Xml.NFe.Det>((Func<Unimake.Business.DFe.Xml.NFe.Det, double>)(s => s.Prod.VDesc))) - num2;
            if (num3 != 0M)
            {
                // The whole gap goes onto the first item, so in that example its VDesc becomes
                // 3.33 - (-0.01) = 3.34 and the item discounts add up to num2, the total VDesc
                // sent below.
                Unimake.Business.DFe.Xml.NFe.Det det = infNfe1.Det.FirstOrDefault<Unimake.Business.DFe.Xml.NFe.Det>();
                det.Prod.VDesc = det.Prod.VDesc - UtilitariosConversao.GetDBDouble(num3);
            }

            // The ICMS, ST, PIS and COFINS totals are the sums of the same product fields the item
            // tags send, the ST value net of its poverty-fund share as in the items.
            infNfe1.Total = new Unimake.Business.DFe.Xml.NFe.Total()
            {
                ICMSTot = new Unimake.Business.DFe.Xml.NFe.ICMSTot()
                {
                    VBC = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorBaseIcm)),
                    VICMS = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIcm)),
                    VICMSDeson = 0.0,
                    VFCP = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIcmFcp)),
                    VBCST = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorBaseIcmSt)),
                    VST = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIcmSt - s.ValorIcmStFcp)),
                    VFCPST = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIcmStFcp)),
                    VFCPSTRet = 0.0,
                    VProd = UtilitariosConversao.GetDBDouble(num1),
                    VFrete = 0.0,
                    VSeg = 0.0,
                    VDesc = UtilitariosConversao.GetDBDouble(num2),
                    VII = 0.0,
                    VIPI = 0.0,
                    VIPIDevol = 0.0,
                    VPIS = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorPis)),
                    VCOFINS = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorCofins)),
                    VOutro = 0.0,
                    VNF = UtilitariosConversao.GetDBDouble(num1 - num2),
                    VTotTrib = dbDouble1
                }
            };
            // The invoice is always sent with no transport.
            infNfe1.Transp = new Unimake.Business.DFe.Xml.NFe.Transp()
            {
                ModFrete = Unimake.Business.DFe.Servicos.ModalidadeFrete.SemOcorrenciaTransporte
            };
            // Only receipts other than SemPagamento become payment entries, each marked as paid in
            // full at once with its own amount.
            List<Unimake.Business.DFe.Xml.NFe.DetPag> detPagList = new List<Unimake.Business.DFe.Xml.NFe.DetPag>();
            foreach (NfeDuplicata nfeDuplicata in documentoFiscal.Recebimentos.Where<NfeDuplicata>((Func<NfeDuplicata, bool>)(w => w.FormaPagamento != Ambiente.FormaPagamentoNfe.SemPagamento)))
            {
                Unimake.Business.DFe.Xml.NFe.DetPag detPag = new Unimake.Business.DFe.Xml.NFe.DetPag();
                detPag.IndPag = new Unimake.Business.DFe.Servicos.IndicadorPagamento?(Unimake.Business.DFe.Servicos.IndicadorPagamento.PagamentoVista);
                // TPag takes the numeric value of FormaPagamento directly, so that enum's numbers
                // must equal the library's MeioPagamento codes.
                detPag.TPag = (Unimake.Business.DFe.Servicos.MeioPagamento)UtilitariosConversao.GetDBInt32(nfeDuplicata.FormaPagamento);
                detPag.VPag = UtilitariosConversao.GetDBDouble(nfeDuplicata.Valor);
                // Credit and debit cards, food and meal vouchers and Pix get a card group marked
                // as not integrated with the payment system, with no other card data.
                if (nfeDuplicata.FormaPagamento == Ambiente.FormaPagamentoNfe.CartaoCredito || nfeDuplicata.FormaPagamento == Ambiente.FormaPagamentoNfe.CartaoDebito || nfeDuplicata.FormaPagamento == Ambiente.FormaPagamentoNfe.ValeAlimentacao || (nfeDuplicata.FormaPagamento == Ambiente.FormaPagamentoNfe.ValeRefeicao || nfeDuplicata.FormaPagamento == Ambiente.FormaPagamentoNfe.Pix))
                {
                    detPag.Card = new Unimake.Business.DFe.Xml.NFe.Card();
                    detPag.Card.TpIntegra = Unimake.Business.DFe.Servicos.TipoIntegracaoPagamento.NaoIntegrado;
                }
                detPagList.Add(detPag);
            }
            // With no receipts besides SemPagamento ones, DetPag is an empty list.
            infNfe1.Pag = new Unimake.Business.DFe.Xml.NFe.Pag()
            {
                DetPag = detPagList
            };
            // Change is all receipts, SemPagamento ones included, minus the gross total. E.g. 120
            // cash on a 100 sale gives 20; 90 cash plus 10 SemPagamento on 100 gives 0, and then
            // no VTroco is written. Any nonzero result, a negative one too, is written.
            Decimal num4 = documentoFiscal.Recebimentos.Sum<NfeDuplicata>((Func<NfeDuplicata, Decimal>)(s => s.Valor)) - num1;
            if (num4 != 0M)
                infNfe1.Pag.VTroco = new double?(UtilitariosConversao.GetDBDouble(num4));
            // Additional information is always an empty text.
            infNfe1.InfAdic = new Unimake.Business.DFe.Xml.NFe.InfAdic()
            {
                InfCpl = ""
            };
            // Technical-responsible data is a fixed block, the same on every invoice this method
            // builds.
            infNfe1.InfRespTec = new Unimake.Business.DFe.Xml.NFe.InfRespTec()
            {
                CNPJ = "00000000000000",
                XContato = "Fornecedor Exemplo Ltda",
                Email = "contato@fornecedor.example",
                Fone = "11900000000"
            };
            return nfeList;
        }

        /// <summary>
        /// Builds a batch with one cancellation event, sequence number 1, for the given access key,
        /// protocol, issuer CNPJ and justification. The receiving body is fixed to SP, the event
        /// time is taken now and the environment follows _ambienteProducao.
        /// </summary>
        private Unimake.Business.DFe.Xml.NFe.EnvEvento CriarXml_Cancelamento(string cnpjEmitente, string protocolo, string chaveAcesso, string justificativa)
        {
            List<Unimake.Business.DFe.Xml.NFe.Evento> eventoList = new List<Unimake.Business.DFe.Xml.NFe.Evento>();
            Unimake.Business.DFe.Xml.NFe.Evento item = new Unimake.Business.DFe.Xml.NFe.Evento();
            item.Versao = "1.00";
            // evento1 and evento2 are further references to item, not copies, so setting InfEvento
            // through evento1 changes the very event added to the list.
            Unimake.Business.DFe.Xml.NFe.Evento evento1 = item;
            Unimake.Business.DFe.Xml.NFe.DetEventoCanc detEventoCanc1 = new Unimake.Business.DFe.Xml.NFe.DetEventoCanc();
            detEventoCanc1.NProt = protocolo;
            detEventoCanc1.Versao = "1.00";
            detEventoCanc1.XJust = justificativa;
            Unimake.Business.DFe.Xml.NFe.DetEventoCanc detEventoCanc2 = detEventoCanc1;
            // The cancellation detail is handed to InfEvento's constructor as its EventoDetalhe.
            Unimake.Business.DFe.Xml.NFe.InfEvento infEvento1 = new Unimake.Business.DFe.Xml.NFe.InfEvento((Unimake.Business.DFe.Xml.NFe.EventoDetalhe)detEventoCanc2);
            infEvento1.COrgao = Unimake.Business.DFe.Servicos.UFBrasil.SP;
            infEvento1.ChNFe = chaveAcesso;
            infEvento1.CNPJ = cnpjEmitente;
            infEvento1.DhEvento = DateTime.Now;
            infEvento1.TpEvento = Unimake.Business.DFe.Servicos.TipoEventoNFe.Cancelamento;
            infEvento1.NSeqEvento = 1;
            infEvento1.VerEvento = "1.00";
            infEvento1.TpAmb = this._ambienteProducao ? Unimake.Business.DFe.Servicos.TipoAmbiente.Producao : Unimake.Business.DFe.Servicos.TipoAmbiente.Homologacao;
            Unimake.Business.DFe.Xml.NFe.InfEvento infEvento2 = infEvento1;
            evento1.InfEvento = infEvento2;
            Unimake.Business.DFe.Xml.NFe.Evento evento2 = item;
            eventoList.Add(evento2);
            // The batch id is the same fixed value EnviarDocumento uses, and the lot carries just
            // this one event.
            Unimake.Business.DFe.Xml.NFe.EnvEvento enviCancelamento = new Unimake.Business.DFe.Xml.NFe.EnvEvento();
            enviCancelamento.Versao = "1.00";
            enviCancelamento.IdLote = "000000000000001";
            enviCancelamento.Evento = eventoList;
            return enviCancelamento;
        }

        /// <summary>
        /// Builds the ICMS group for one item from its CstIcm code. Each test is a separate if, but
        /// no code appears in more than one, so exactly one group is set for a listed code and none
        /// for any other. Codes from 101 up are written at width 3 into CSOSN, the rest at width 2
        /// into CST, and every group that sets ModBC or ModBCST uses MargemValorAgregado.
        /// </summary>
        private Unimake.Business.DFe.Xml.NFe.ICMS GetTagIcms(
          NfeDocumentoFiscal documento,
          NfeProduto item)
        {
            Unimake.Business.DFe.Xml.NFe.ICMS icms = new Unimake.Business.DFe.Xml.NFe.ICMS();
            // Code 0 sends the base, rate and value together with the poverty-fund rate and value.
            if ((long)item.CstIcm == 0L)
                icms.ICMS00 = new Unimake.Business.DFe.Xml.NFe.ICMS00()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2),
                    ModBC = Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMS.MargemValorAgregado,
                    VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm),
                    PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm),
                    VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm),
                    PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp),
                    VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp)
                };
            // Codes 2, 15, 53 and 61 send only origin and code.
            if ((long)item.CstIcm == 2L)
                icms.ICMS02 = new Unimake.Business.DFe.Xml.NFe.ICMS02()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2)
                };
            // In the regular ST groups the ST rate and value are sent net of the poverty-fund
            // part, which goes separately in PFCPST and VFCPST; e.g. ValorIcmSt 20 with
            // ValorIcmStFcp 2 gives VICMSST 18 and VFCPST 2. Codes 30, 70 and 90 do the same.
            if ((long)item.CstIcm == 10L)
                icms.ICMS10 = new Unimake.Business.DFe.Xml.NFe.ICMS10()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2),
                    ModBC = Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMS.MargemValorAgregado,
                    VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm),
                    PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm),
                    VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm),
                    VBCFCP = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmFcp),
                    PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp),
                    VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp),
                    ModBCST = Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMSST.MargemValorAgregado,
                    PMVAST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualMva)),
                    PRedBCST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt)),
                    VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt),
                    PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt - item.AliquotaIcmStFcp),
                    VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt - item.ValorIcmStFcp),
                    VBCFCPST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmStFcp),
                    PFCPST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmStFcp),
                    VFCPST = UtilitariosConversao.GetDBDouble(item.ValorIcmStFcp)
                };
            if ((long)item.CstIcm == 15L)
                icms.ICMS15 = new Unimake.Business.DFe.Xml.NFe.ICMS15()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2)
                };
            if ((long)item.CstIcm == 20L)
                icms.ICMS20 = new Unimake.Business.DFe.Xml.NFe.ICMS20()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2),
                    ModBC = Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMS.MargemValorAgregado,
                    VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm),
                    PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm),
                    VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm),
                    VBCFCP = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmFcp),
                    PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp),
                    VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp)
                };
            if ((long)item.CstIcm == 30L)
                icms.ICMS30 = new Unimake.Business.DFe.Xml.NFe.ICMS30()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2),
                    ModBCST = Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMSST.MargemValorAgregado,
                    PMVAST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualMva)),
                    PRedBCST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt)),
                    VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt),
                    PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt - item.AliquotaIcmStFcp),
                    VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt - item.ValorIcmStFcp),
                    VBCFCPST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmStFcp),
                    PFCPST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmStFcp),
                    VFCPST = UtilitariosConversao.GetDBDouble(item.ValorIcmStFcp)
                };
            // Codes 40, 41 and 50 share the ICMS40 group, each keeping its own code in CST.
            if ((long)item.CstIcm == 40L || (long)item.CstIcm == 41L || (long)item.CstIcm == 50L)
                icms.ICMS40 = new Unimake.Business.DFe.Xml.NFe.ICMS40()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2)
                };
            // Code 51 is the only group here that sets no Orig; its base mode, base, rate and
            // value are wrapped as nullable values.
            if ((long)item.CstIcm == 51L)
                icms.ICMS51 = new Unimake.Business.DFe.Xml.NFe.ICMS51()
                {
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2),
                    ModBC = new Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMS?(Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMS.MargemValorAgregado),
                    VBC = new double?(UtilitariosConversao.GetDBDouble(item.ValorBaseIcm)),
                    PICMS = new double?(UtilitariosConversao.GetDBDouble(item.AliquotaIcm)),
                    VICMS = new double?(UtilitariosConversao.GetDBDouble(item.ValorIcm)),
                    VBCFCP = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmFcp),
                    PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp),
                    VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp)
                };
            if ((long)item.CstIcm == 53L)
                icms.ICMS53 = new Unimake.Business.DFe.Xml.NFe.ICMS53()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2)
                };
            // Code 60 reports ST withheld earlier, taken from the item's stored withheld base,
            // final-consumer rate and substitute values.
            if ((long)item.CstIcm == 60L)
                icms.ICMS60 = new Unimake.Business.DFe.Xml.NFe.ICMS60()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2),
                    VBCSTRet = new double?(UtilitariosConversao.GetDBDouble(item.BaseCalculoIcmsStRetidoAnteriormente)),
                    PST = new double?(UtilitariosConversao.GetDBDouble(item.AliquotaIcmsConsumidorFinal)),
                    VICMSSubstituto = new double?(UtilitariosConversao.GetDBDouble(item.ValorIcmsSubstituto)),
                    VICMSSTRet = new double?(UtilitariosConversao.GetDBDouble(item.ValorIcmsStSubstituto))
                };
            if ((long)item.CstIcm == 61L)
                icms.ICMS61 = new Unimake.Business.DFe.Xml.NFe.ICMS61()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2)
                };
            if ((long)item.CstIcm == 70L)
                icms.ICMS70 = new Unimake.Business.DFe.Xml.NFe.ICMS70()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2),
                    ModBC = new Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMS?(Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMS.MargemValorAgregado),
                    VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm),
                    PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm),
                    VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm),
                    VBCFCP = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmFcp),
                    PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp),
                    VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp),
                    ModBCST = new Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMSST?(Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMSST.MargemValorAgregado),
                    PMVAST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualMva)),
                    PRedBCST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt)),
                    VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt),
                    PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt - item.AliquotaIcmStFcp),
                    VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt - item.ValorIcmStFcp),
                    VBCFCPST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmStFcp),
                    PFCPST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmStFcp),
                    VFCPST = UtilitariosConversao.GetDBDouble(item.ValorIcmStFcp)
                };
            if ((long)item.CstIcm == 90L)
                icms.ICMS90 = new Unimake.Business.DFe.Xml.NFe.ICMS90()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2),
                    ModBC = new Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMS?(Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMS.MargemValorAgregado),
                    VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm),
                    PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm),
                    VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm),
                    VBCFCP = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmFcp),
                    PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp),
                    VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp),
                    ModBCST = new Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMSST?(Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMSST.MargemValorAgregado),
                    PMVAST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualMva)),
                    PRedBCST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt)),
                    VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt),
                    PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt - item.AliquotaIcmStFcp),
                    VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt - item.ValorIcmStFcp),
                    VBCFCPST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmStFcp),
                    PFCPST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmStFcp),
                    VFCPST = UtilitariosConversao.GetDBDouble(item.ValorIcmStFcp)
                };
            // Code 101 sends the Simples Nacional credit rate and value.
            if ((long)item.CstIcm == 101L)
                icms.ICMSSN101 = new Unimake.Business.DFe.Xml.NFe.ICMSSN101()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3),
                    PCredSN = UtilitariosConversao.GetDBDouble(item.AliquotaSimplesNacional),
                    VCredICMSSN = UtilitariosConversao.GetDBDouble(item.ValorCreditoSimplesNacional)
                };
            // Codes 102, 103, 300 and 400 share ICMSSN102 with only origin and code.
            if ((long)item.CstIcm == 102L || (long)item.CstIcm == 103L || ((long)item.CstIcm == 300L || (long)item.CstIcm == 400L))
                icms.ICMSSN102 = new Unimake.Business.DFe.Xml.NFe.ICMSSN102()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3)
                };
            // Codes 201, 202, 203 and 900 send the ST rate and value whole, without removing the
            // poverty-fund part as the regular CST groups do.
            if ((long)item.CstIcm == 201L)
                icms.ICMSSN201 = new Unimake.Business.DFe.Xml.NFe.ICMSSN201()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3),
                    ModBCST = Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMSST.MargemValorAgregado,
                    PMVAST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualMva)),
                    PRedBCST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt)),
                    VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt),
                    PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt),
                    VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt),
                    PCredSN = new double?(UtilitariosConversao.GetDBDouble(item.AliquotaSimplesNacional)),
                    VCredICMSSN = new double?(UtilitariosConversao.GetDBDouble(item.ValorCreditoSimplesNacional))
                };
            if ((long)item.CstIcm == 202L || (long)item.CstIcm == 203L)
                icms.ICMSSN202 = new Unimake.Business.DFe.Xml.NFe.ICMSSN202()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3),
                    ModBCST = Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMSST.MargemValorAgregado,
                    PMVAST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualMva)),
                    PRedBCST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt)),
                    VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt),
                    PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt),
                    VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt)
                };
            // Code 500 sends VICMSSubstituto as 0 when the document is for a final consumer; the
            // other withheld-ST fields are always filled from the item.
            if ((long)item.CstIcm == 500L)
                icms.ICMSSN500 = new Unimake.Business.DFe.Xml.NFe.ICMSSN500()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3),
                    VBCSTRet = new double?(UtilitariosConversao.GetDBDouble(item.BaseCalculoIcmsStRetidoAnteriormente)),
                    PST = new double?(UtilitariosConversao.GetDBDouble(item.AliquotaIcmsConsumidorFinal)),
                    VICMSSubstituto = new double?(!documento.ConsumidorFinal ? UtilitariosConversao.GetDBDouble(item.ValorIcmsSubstituto) : 0.0),
                    VICMSSTRet = new double?(UtilitariosConversao.GetDBDouble(item.ValorIcmsStSubstituto))
                };
            // Code 900 is the only group that sends PRedBC, the ICMS base reduction, besides the
            // full ST and credit fields.
            if ((long)item.CstIcm == 900L)
                icms.ICMSSN900 = new Unimake.Business.DFe.Xml.NFe.ICMSSN900()
                {
                    Orig = Unimake.Business.DFe.Servicos.OrigemMercadoria.Nacional,
                    CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3),
                    ModBC = new Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMS?(Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMS.MargemValorAgregado),
                    VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm),
                    PRedBC = new double?(UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcm)),
                    PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm),
                    VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm),
                    ModBCST = new Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMSST?(Unimake.Business.DFe.Servicos.ModalidadeBaseCalculoICMSST.MargemValorAgregado),
                    PMVAST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualMva)),
                    PRedBCST = new double?(UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt)),
                    VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt),
                    PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt),
                    VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt),
                    PCredSN = new double?(UtilitariosConversao.GetDBDouble(item.AliquotaSimplesNacional)),
                    VCredICMSSN = new double?(UtilitariosConversao.GetDBDouble(item.ValorCreditoSimplesNacional))
                };

            // An unlisted code returns an ICMS with no group set.
            return icms;
        }

        /// <summary>
        /// Chooses the PIS group by CstPis through an else-if chain, so exactly one group is always
        /// set: 1 and 2 by rate, 3 by quantity, 4 to 9 as not taxed, and every other code, 0
        /// included, as PISOutr with base, rate and value.
        /// </summary>
        private Unimake.Business.DFe.Xml.NFe.PIS GetTagPis(
          NfeDocumentoFiscal documento,
          NfeProduto item)
        {
            Unimake.Business.DFe.Xml.NFe.PIS pis = new Unimake.Business.DFe.Xml.NFe.PIS();
            // For code 3 the quantity group sends the item quantity as QBCProd and AliquotaPis as
            // the per-unit amount VAliqProd, with ValorPis as the value.
            if ((long)item.CstPis == 1L || (long)item.CstPis == 2L)
                pis.PISAliq = new Unimake.Business.DFe.Xml.NFe.PISAliq()
                {
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstPis, 2),
                    VBC = UtilitariosConversao.GetDBDouble(item.ValorBasePis),
                    PPIS = UtilitariosConversao.GetDBDouble(item.AliquotaPis),
                    VPIS = UtilitariosConversao.GetDBDouble(item.ValorPis)
                };
            else if ((long)item.CstPis == 3L)
                pis.PISQtde = new Unimake.Business.DFe.Xml.NFe.PISQtde()
                {
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstPis, 2),
                    QBCProd = UtilitariosConversao.GetDBDouble(item.Quantidade),
                    VAliqProd = UtilitariosConversao.GetDBDouble(item.AliquotaPis),
                    VPIS = UtilitariosConversao.GetDBDouble(item.ValorPis)
                };
            else if ((long)item.CstPis == 4L || (long)item.CstPis == 5L || ((long)item.CstPis == 6L || (long)item.CstPis == 7L) || ((long)item.CstPis == 8L || (long)item.CstPis == 9L))
                pis.PISNT = new Unimake.Business.DFe.Xml.NFe.PISNT()
                {
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstPis, 2)
                };
            else
                pis.PISOutr = new Unimake.Business.DFe.Xml.NFe.PISOutr()
                {
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstPis, 2),
                    VBC = new double?(UtilitariosConversao.GetDBDouble(item.ValorBasePis)),
                    PPIS = new double?(UtilitariosConversao.GetDBDouble(item.AliquotaPis)),
                    VPIS = new double?(UtilitariosConversao.GetDBDouble(item.ValorPis))
                };

            return pis;
        }

        /// <summary>
        /// Uses the same else-if chain as GetTagPis over CstCofins and the item's COFINS base, rate
        /// and value: 1 and 2 by rate, 3 by quantity with AliquotaCofins as the per-unit amount, 4
        /// to 9 as not taxed, and any other code as COFINSOutr.
        /// </summary>
        private Unimake.Business.DFe.Xml.NFe.COFINS GetTagCofins(
          NfeDocumentoFiscal documento,
          NfeProduto item)
        {
            Unimake.Business.DFe.Xml.NFe.COFINS cofins = new Unimake.Business.DFe.Xml.NFe.COFINS();
            if ((long)item.CstCofins == 1L || (long)item.CstCofins == 2L)
                cofins.COFINSAliq = new Unimake.Business.DFe.Xml.NFe.COFINSAliq()
                {
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstCofins, 2),
                    VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseCofins),
                    PCOFINS = UtilitariosConversao.GetDBDouble(item.AliquotaCofins),
                    VCOFINS = UtilitariosConversao.GetDBDouble(item.ValorCofins)
                };
            else if ((long)item.CstCofins == 3L)
                cofins.COFINSQtde = new Unimake.Business.DFe.Xml.NFe.COFINSQtde()
                {
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstCofins, 2),
                    QBCProd = UtilitariosConversao.GetDBDouble(item.Quantidade),
                    VAliqProd = UtilitariosConversao.GetDBDouble(item.AliquotaCofins),
                    VCOFINS = UtilitariosConversao.GetDBDouble(item.ValorCofins)
                };
            else if ((long)item.CstCofins == 4L || (long)item.CstCofins == 5L || ((long)item.CstCofins == 6L || (long)item.CstCofins == 7L) || ((long)item.CstCofins == 8L || (long)item.CstCofins == 9L))
                cofins.COFINSNT = new Unimake.Business.DFe.Xml.NFe.COFINSNT()
                {
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstCofins, 2)
                };
            else
                cofins.COFINSOutr = new Unimake.Business.DFe.Xml.NFe.COFINSOutr()
                {
                    CST = UtilitariosConversao.GetSomenteNumero(item.CstCofins, 2),
                    VBC = new double?(UtilitariosConversao.GetDBDouble(item.ValorBaseCofins)),
                    PCOFINS = new double?(UtilitariosConversao.GetDBDouble(item.AliquotaCofins)),
                    VCOFINS = new double?(UtilitariosConversao.GetDBDouble(item.ValorCofins))
                };

            return cofins;
        }
    }
}
