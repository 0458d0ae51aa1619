/*
 * Wraps the Unimake DFe services to issue, query, cancel, correct and void NF-e documents,
 * building the fiscal XML from the application's NfeDocumentoFiscal model. Each public operation
 * builds a request object and pairs it with a Configuracao that carries the loaded certificate and
 * usually the production or homologation flag. It then runs the service and maps the response
 * codes into an NfeRetornoEnvio. Sending operations write the serialized model, the request
 * content and the raw response into the send folder, and the distribution XML into the return
 * folder. A certificate must be loaded before any call that contacts the service. Building an
 * invoice resets and then fills two per-instance item counters that the reform-tax totals read
 * afterwards.
 */
using static ZenlaNix.Nfe.Ambiente;
using ZenlaNix.Nfe.ClassesGlobal.ClassTrib;
using ZenlaNix.Nfe.UniNfe.Utilitarios;
using ZenlaNix.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.NFe;
using Unimake.Business.DFe.Xml.NFe;
using Unimake.Business.Security;

namespace ZenlaNix.Nfe.NFe
{
    /// <summary>
    /// Holds the environment flag, the certificate and the tax classification table for the
    /// lifetime of the instance, and every operation reads them. CriarXml_Envio also writes the two
    /// item counters, so one instance carries state from the item loop of an invoice build to the
    /// totals built after it.
    /// </summary>
    public class NFeService
    {

        #region [ Global ]

        /// <summary>
        /// True selects TipoAmbiente.Producao in requests that set an environment. False selects
        /// homologation, which also swaps the recipient name and the first item's description for
        /// fixed test texts in CriarXml_Envio.
        /// </summary>
        private bool _ambienteProducao;
        /// <summary>
        /// Stays null after the first constructor until CargaCertificado or CargaCertificadoBase64
        /// runs; every Configuracao built here takes it as it stands at the moment of the call.
        /// </summary>
        private X509Certificate2 _certificado;
        /// <summary>
        /// Filled by Init from the JSON table, or left empty when the file is absent. GetTagIbsCbs
        /// searches it by CST, so with an empty list any item sent with reform data throws.
        /// </summary>
        private List<GrupoClassificacaoTributaria> grupoClassificacaoTributaria;
        /// <summary>
        /// Send folder for the base, request and response XML files; both constructors create it so
        /// the later StreamWriter calls find it.
        /// </summary>
        private string _pastaEnvio = @"C:\Temp\UniNfe\Envio";
        /// <summary>
        /// Return folder passed to GravarXmlDistribuicao and joined with the library's distribution
        /// file name to report FileNameXml.
        /// </summary>
        private string _pastaRetorno = @"C:\Temp\UniNfe\Retorno";
        /// <summary>
        /// Number of items that received an IBSCBS group during the current build. It is reset to
        /// zero at the start of CriarXml_Envio and read by GetTagTotalIbsCbs, which returns null
        /// while it is zero.
        /// </summary>
        private int qtdeItensCbsIbs = 0;
        /// <summary>
        /// Same scheme for the IS group: GetTagIs increments it for each item with a positive
        /// ValorIs, and GetTotalIs reads it after the item loop.
        /// </summary>
        private int qtdeItensIs = 0;

        /// <summary>
        /// Builds a service without a certificate. A Carga method must be called before any
        /// operation that contacts the authority, because each Configuracao takes _certificado as
        /// it stands.
        /// </summary>
        public NFeService(bool ambienteProducao)
        {
            this._ambienteProducao = ambienteProducao;
            Directory.CreateDirectory(this._pastaEnvio);
            Directory.CreateDirectory(this._pastaRetorno);
            Init();
        }

        /// <summary>
        /// Decodes the certificate from base64 content with its password before creating the
        /// folders and loading the table. If decoding throws, the folders are not created and Init
        /// does not run.
        /// </summary>
        public NFeService(bool ambienteProducao, string certificadoConteudo, string senhaCertificado)
        {
            this._ambienteProducao = ambienteProducao;
            CertificadoDigital cd = new CertificadoDigital();
            _certificado = cd.FromBase64(certificadoConteudo, senhaCertificado);
            Directory.CreateDirectory(this._pastaEnvio);
            Directory.CreateDirectory(this._pastaRetorno);
            Init();
        }

        /// <summary>
        /// Loads the IBS/CBS classification table from Tabelas\ClassificacaoTributaria.json under
        /// the application's startup folder. A missing file is not an error: the list becomes
        /// empty, and only documents that carry reform data fail later.
        /// </summary>
        private void Init()
        {
            string path = Path.Combine(Application.StartupPath, "Tabelas", "ClassificacaoTributaria.json");

            if (!File.Exists(path))
            {
                grupoClassificacaoTributaria = new List<GrupoClassificacaoTributaria>();
                return;
            }

            StreamReader serializada = new StreamReader(path);
            string json = serializada.ReadToEnd();
            serializada.Dispose();
            // The whole file is read into one string and deserialized as a list of groups, each
            // with its own classificacoesTributarias entries that GetTagIbsCbs searches.
            grupoClassificacaoTributaria = JsonConvert.DeserializeObject<List<GrupoClassificacaoTributaria>>(json);

        }

        /// <summary>
        /// Loads an A1 certificate from a file and password. It replaces any certificate already
        /// held, and later calls use the new one.
        /// </summary>
        public void CargaCertificado(string filenameCertificado, string senha)
        {
            _certificado = new CertificadoDigital().CarregarCertificadoDigitalA1(filenameCertificado, senha);
        }

        /// <summary>
        /// Same replacement as CargaCertificado, but from base64 content, matching the second
        /// constructor.
        /// </summary>
        public void CargaCertificadoBase64(string base64, string senha)
        {
            this._certificado = new Unimake.Business.Security.CertificadoDigital().FromBase64(base64, senha);
        }

        #endregion

        /// <summary>
        /// Looks up a taxpayer in the authority's registry. The result defaults to a
        /// non-contributor with empty data, and that default is also returned when the lookup finds
        /// no active registration. A failed lookup throws ZenlaNixException.
        /// </summary>
        public NfeEmitente ConsultaContribuinte(string cnpj, string uf)
        {
            NfeEmitente consulta = new NfeEmitente();
            consulta.TipoContribuinte = Ambiente.TipoContribuinteNfe.NaoContribuinte;

            try
            {
                // Only the states in this list are queried with their own code; any other uf is
                // sent as UFBrasil.AN. For example, uf "MG" becomes GetUfByString("MG"), while
                // "RJ" becomes AN.
                string ufEstadossoConsultamCpfCpnj = "SP,MG,BA,RS,PR";
                var ufConsulta = ufEstadossoConsultamCpfCpnj.Contains(uf) ? UniNfeUtilitarios.GetUfByString(uf) : UFBrasil.AN;

                //Monta o objeto XML de envio
                Unimake.Business.DFe.Xml.NFe.ConsCad consCadNFe = new Unimake.Business.DFe.Xml.NFe.ConsCad
                {
                    Versao = "2.00",
                    InfCons = new Unimake.Business.DFe.Xml.NFe.InfCons
                    {
                        CNPJ = cnpj,
                        UF = ufConsulta
                    }
                };

                //Configurações do envio
                Configuracao configuracao = new Unimake.Business.DFe.Servicos.Configuracao
                {
                    TipoDFe = TipoDFe.NFe,
                    CertificadoDigital = this._certificado
                };

                //Executar o envio do XML
                var consultaProtocolo = new Unimake.Business.DFe.Servicos.NFe.ConsultaCadastro(consCadNFe, configuracao);
                // Executar sends the request and fills Result. Any exception from here through the
                // mapping below is rewrapped by the catch with only its message.
                consultaProtocolo.Executar();

                //Pegar o resultado
                if (consultaProtocolo.Result.InfCons.InfCad.Count > 0 && consultaProtocolo.Result.InfCons.InfCad.Exists(w => w.CSit == 1))
                {
                    // Only the first registration whose CSit is 1 is mapped; other entries in
                    // InfCad are ignored.
                    var contribuinte = consultaProtocolo.Result.InfCons.InfCad.Where(w => w.CSit == 1).FirstOrDefault();
                    consulta.TipoContribuinte = TipoContribuinteNfe.ContribuinteIcms;
                    // A registration without a CNPJ falls back to its CPF, so Cnpj then holds the
                    // CPF value.
                    consulta.Cnpj = UtilitariosConversao.IsNullOrEmpty(contribuinte.CNPJ) ? contribuinte.CPF : contribuinte.CNPJ;
                    // Only this exact text, compared case- and accent-sensitively, maps to
                    // RegimeNormal. Any other regime description, including an empty one, is
                    // mapped to Simples Nacional.
                    if (contribuinte.XRegApur == "NORMAL - REGIME PERIÓDICO DE APURAÇÃO")
                        consulta.RegimeTributario = RegimeTributarioNfe.RegimeNormal;
                    else
                        consulta.RegimeTributario = RegimeTributarioNfe.SimplesNacional;

                    consulta.Nome = UtilitariosConversao.GetDBString(contribuinte.XNome);
                    consulta.Fantasia = UtilitariosConversao.GetDBString(contribuinte.XFant);
                    consulta.InsEstadual = UtilitariosConversao.GetDBString(contribuinte.IE);
                    consulta.Endereco.Logradouro = UtilitariosConversao.GetDBString(contribuinte.Ender.XLgr);
                    consulta.Endereco.Numero = UtilitariosConversao.GetDBString(contribuinte.Ender.Nro);
                    consulta.Endereco.Complemento = UtilitariosConversao.GetDBString(contribuinte.Ender.XCpl);
                    consulta.Endereco.Bairro = UtilitariosConversao.GetDBString(contribuinte.Ender.XBairro);
                    consulta.Endereco.Cep = UtilitariosConversao.GetDBString(contribuinte.Ender.CEP);
                    consulta.Endereco.Cidade = UtilitariosConversao.GetDBString(contribuinte.Ender.XMun);
                    consulta.Endereco.CodigoCidadeIbge = contribuinte.Ender.CMun;
                    // The state code is the first two digits of the municipality code: CMun
                    // 3550308 gives "35" and CodigoUfIbge 35. A code shorter than two digits makes
                    // Substring throw, and the catch turns that into a ZenlaNixException.
                    consulta.Endereco.CodigoUfIbge = UtilitariosConversao.GetDBInt64(UtilitariosConversao.GetSomenteNumero(contribuinte.Ender.CMun).Substring(0, 2));
                    consulta.Endereco.Uf = UniNfeUtilitarios.GetStringByUf(contribuinte.UF);
                }
            }
            catch (Exception ex)
            {
                // Only the message survives; the original exception is not kept as an inner
                // exception, so its type and stack are lost to the caller.
                throw new ZenlaNixException(ex.Message);
            }

            return consulta;
        }

        /// <summary>
        /// Asks the status service whether it is operating. The request always names SP as the
        /// state and follows the instance's environment flag.
        /// </summary>
        public NfeRetornoEnvio ConsultaServico(NfeDocumentoFiscal documento)
        {
            NfeRetornoEnvio retorno = new NfeRetornoEnvio();

            //Monta o objeto XML de envio
            Unimake.Business.DFe.Xml.NFe.ConsStatServ consStatServ = new Unimake.Business.DFe.Xml.NFe.ConsStatServ();
            {
                consStatServ.Versao = "4.00";
                consStatServ.CUF = UFBrasil.SP;
                consStatServ.TpAmb = this._ambienteProducao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao;
            };

            //Configurações do envio
            Configuracao configuracao = new Unimake.Business.DFe.Servicos.Configuracao
            {
                TipoDFe = TipoDFe.NFe,
                TipoEmissao = TipoEmissao.Normal,
                CertificadoDigital = this._certificado
            };

            //Executar o envio do XML
            Unimake.Business.DFe.Servicos.NFe.StatusServico statusServico = new Unimake.Business.DFe.Servicos.NFe.StatusServico(consStatServ, configuracao);
            statusServico.Executar();
            retorno.Motivo = statusServico.Result.XMotivo;
            // Codigo is CStat as a string, so 107 becomes "107". Autorizada is not set here.
            retorno.Codigo = UtilitariosConversao.GetDBString(statusServico.Result.CStat);
            return retorno;
        }

        /// <summary>
        /// Queries the current state of a document by its access key. Motivo and Codigo always come
        /// from the top-level answer; only CStat 100 adds the protocol data and the list of
        /// registered events.
        /// </summary>
        public NfeRetornoEnvio ConsultaSituacao(string chaveAcesso)
        {
            NfeRetornoEnvio retorno = new NfeRetornoEnvio();

            //Monta o objeto XML de envio
            Unimake.Business.DFe.Xml.NFe.ConsSitNFe consSitNFe = new Unimake.Business.DFe.Xml.NFe.ConsSitNFe();
            {
                consSitNFe.Versao = "4.00";
                consSitNFe.TpAmb = this._ambienteProducao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao;
                consSitNFe.ChNFe = chaveAcesso;
            };

            //Configurações do envio
            Configuracao configuracao = new Unimake.Business.DFe.Servicos.Configuracao
            {
                TipoDFe = TipoDFe.NFe,
                TipoEmissao = TipoEmissao.Normal,
                CertificadoDigital = this._certificado
            };

            //Executar o envio do XML
            Unimake.Business.DFe.Servicos.NFe.ConsultaProtocolo consultaProtocolo = new Unimake.Business.DFe.Servicos.NFe.ConsultaProtocolo(consSitNFe, configuracao);
            consultaProtocolo.Executar();

            //Pegar o resultado
            retorno.Autorizada = false;
            // Motivo joins the code and the text, so CStat 217 becomes "217 - " followed by its
            // XMotivo.
            retorno.Motivo = UtilitariosConversao.GetDBString(consultaProtocolo.Result.CStat) + " - " + consultaProtocolo.Result.XMotivo;
            retorno.Codigo = UtilitariosConversao.GetDBString(consultaProtocolo.Result.CStat);
            // Any status other than 100 leaves Autorizada false and Eventos unset, so callers must
            // check Codigo to tell those cases apart.
            if (consultaProtocolo.Result.CStat == 100)
            {
                retorno.Autorizada = true;
                retorno.DataAutorizacao = consultaProtocolo.Result.ProtNFe.InfProt.DhRecbto.DateTime;
                retorno.ProtocoloAutorizacao = consultaProtocolo.Result.ProtNFe.InfProt.NProt;
                retorno.CodigoAutorizacao = consultaProtocolo.Result.ProtNFe.InfProt.CStat;
                retorno.MotivoAutorizacao = consultaProtocolo.Result.ProtNFe.InfProt.XMotivo;
                retorno.Motivo = UtilitariosConversao.GetDBString(consultaProtocolo.Result.CStat) + " - " + consultaProtocolo.Result.XMotivo;
                retorno.Codigo = UtilitariosConversao.GetDBString(consultaProtocolo.Result.CStat);
                retorno.Eventos = new List<NfeRetornoEvento>();
                // Each registered event is copied with its status, time, sequence, protocol, text
                // and description; TpEvento is converted to an integer through GetDBInt32.
                foreach (var procEvento in consultaProtocolo.Result.ProcEventoNFe)
                {
                    retorno.Eventos.Add(new NfeRetornoEvento
                    {
                        CodigoRetorno = procEvento.RetEvento.InfEvento.CStat,
                        DataRetorno = procEvento.RetEvento.InfEvento.DhRegEvento.DateTime,
                        SequenciaRetorno = procEvento.RetEvento.InfEvento.NSeqEvento,
                        TipoRetorno = UtilitariosConversao.GetDBInt32(procEvento.RetEvento.InfEvento.TpEvento),
                        ProtocoloRetorno = procEvento.RetEvento.InfEvento.NProt,
                        MotivoRetorno = procEvento.RetEvento.InfEvento.XMotivo,
                        DescricaoRetorno = procEvento.RetEvento.InfEvento.XEvento
                    });
                }
            }
            return retorno;
        }

        /// <summary>
        /// Builds the invoice XML, records it, sends it as a synchronous single-document lot and
        /// maps the protocol. Three files go to the send folder in order: the serialized model
        /// (-base), the request content read before execution (-envio) and the raw response
        /// (-retorno). Each name takes its own timestamp, so the three can differ by milliseconds.
        /// </summary>
        public NfeRetornoEnvio EnviarDocumento(NfeDocumentoFiscal documento)
        {
            try
            {
                NfeRetornoEnvio retorno = new NfeRetornoEnvio();
                // Building the model also resets and refills the reform-tax item counters that the
                // totals inside it read.
                var xml_NotaFiscal = CriarXml_Envio(documento);

                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(List<Unimake.Business.DFe.Xml.NFe.NFe>));
                    using (StreamWriter file = new StreamWriter(Path.Combine(this._pastaEnvio, "NFe-" + UtilitariosConversao.GetSomenteNumero(documento.NotaFiscal, 8) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-base.xml")))
                    {
                        ser.Serialize(file, xml_NotaFiscal);
                    }
                }
                catch (Exception ex)
                {
                    // Only the inner exception's message is kept, because XmlSerializer wraps its
                    // own failures in an InvalidOperationException. When there is no inner
                    // exception, the message passed on is null.
                    throw new ZenlaNixException(ex.InnerException?.Message);
                }

                //Montar o XML de envio
                var envioNFe = new Unimake.Business.DFe.Xml.NFe.EnviNFe
                {
                    Versao = "4.00",
                    IdLote = "000000000000001",
                    IndSinc = Unimake.Business.DFe.Servicos.SimNao.Sim, //Nota: 1=Sim, 0=Não
                    NFe = xml_NotaFiscal
                };

                //Configurações do serviço
                Configuracao configuracao = new Configuracao
                {
                    TipoDFe = TipoDFe.NFe,
                    TipoAmbiente = this._ambienteProducao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao,
                    CertificadoDigital = this._certificado
                };

                // Autorizacao is created from an EnviNFe with a fixed lot id and IndSinc set to
                // Sim, which asks for the answer in the same call. ConteudoXMLAssinado is read
                // before Executar so the -envio file holds the prepared content, and that writer
                // is closed before the call.
                var servAutorizacao = new Unimake.Business.DFe.Servicos.NFe.Autorizacao(envioNFe, configuracao);
                StreamWriter file1 = new StreamWriter(Path.Combine(this._pastaEnvio, "NFe-" + UtilitariosConversao.GetSomenteNumero(documento.NotaFiscal, 8) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-envio.xml"));
                file1.Write(servAutorizacao.ConteudoXMLAssinado.InnerXml.ToString());
                file1.Close();
                file1.Dispose();
                // Executar sends the lot. Any failure propagates out of the method unchanged
                // through the outer catch, and the -retorno file is then not written.
                servAutorizacao.Executar();

                // Formato de saída padrão do xml é com acentos
                file1 = new StreamWriter(Path.Combine(this._pastaEnvio, "NFe-" + UtilitariosConversao.GetSomenteNumero(documento.NotaFiscal, 8) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-retorno.xml"));
                // RetornoWSXML holds the service answer. It is saved before interpretation, so a
                // response that fails mapping below is still on disk.
                file1.Write(servAutorizacao.RetornoWSXML.InnerXml.ToString());
                file1.Close();
                file1.Dispose();
                // A null ProtNFe sends control to the lot-level branch; otherwise the document's
                // own protocol status decides the outcome.
                if (servAutorizacao.Result.ProtNFe != null)
                {
                    retorno.Motivo = UtilitariosConversao.GetDBString(servAutorizacao.Result.ProtNFe.InfProt.CStat) + " - " + servAutorizacao.Result.ProtNFe.InfProt.XMotivo;
                    retorno.Codigo = UtilitariosConversao.GetDBString(servAutorizacao.Result.ProtNFe.InfProt.CStat);
                    // Autorizada is true for both authorized and denied documents, since both get
                    // a distribution file written. Denegada below separates the two.
                    switch (servAutorizacao.Result.ProtNFe.InfProt.CStat)
                    {
                        case 100: //Autorizado o Uso da NF-e
                        case 110: //Uso denegado
                        case 150: //Autorizado o uso da NF-e, autorização fora de prazo
                        case 205: //NF-e está denegada na base de dados da SEFAZ
                        case 301:
                        case 302:
                        case 303:
                            //Grava o arquivo XML de distribuição no caminho desejado.
                            servAutorizacao.GravarXmlDistribuicao(this._pastaRetorno);
                            // GravarXmlDistribuicao runs first. NfeProcResult then serializes the
                            // processed document, and its OuterXml is returned as ConteudoXml
                            // alongside the file path.
                            var xmlAutorizado = servAutorizacao.NfeProcResult.GerarXML();
                            retorno.Autorizada = true;
                            // Only 100 and 150 count as authorized use; 110, 205, 301, 302 and 303
                            // set Denegada. For example, CStat 150 gives Autorizada true and
                            // Denegada false, while 302 makes both true.
                            retorno.Denegada = retorno.Codigo == "100" || retorno.Codigo == "150" ? false : true;
                            retorno.ChaveDeAcesso = servAutorizacao.Result.ProtNFe.InfProt.ChNFe;
                            retorno.DataAutorizacao = servAutorizacao.Result.ProtNFe.InfProt.DhRecbto.DateTime;
                            retorno.ProtocoloAutorizacao = servAutorizacao.Result.ProtNFe.InfProt.NProt;
                            // Joins the return folder with the name the library reports for the
                            // distribution file.
                            retorno.FileNameXml = Path.Combine(this._pastaRetorno, servAutorizacao.NfeProcResult.NomeArquivoDistribuicao);
                            retorno.ConteudoXml = xmlAutorizado.OuterXml;
                            break;
                        // Any other protocol status is treated as a rejection: no distribution
                        // file is written, and Motivo and Codigo, already set above, carry the
                        // code and text.
                        default:
                            //Rejeicao
                            retorno.Autorizada = false;
                            break;
                    }
                }
                else
                {
                    // Retorno da SEFAZ de quando não conseguir chegar nem no envio do lote 
                    retorno.Autorizada = false;
                    // On the lot-level path, Motivo and Codigo come from the answer to the lot
                    // itself rather than from a document protocol.
                    retorno.Motivo = UtilitariosConversao.GetDBString(servAutorizacao.Result.CStat) + " - " + servAutorizacao.Result.XMotivo;
                    retorno.Codigo = UtilitariosConversao.GetDBString(servAutorizacao.Result.CStat);
                }
                return retorno;
            }
            catch (Exception)
            {
                // Rethrows with the original stack; the outer try adds no handling of its own.
                throw;
            }

        }

        /// <summary>
        /// Sends a cancellation event for an authorized document. Success requires lot status 128
        /// and an event status of 135 or 155; only then is the distribution file written and
        /// Autorizada set. No request or response files are written for this event.
        /// </summary>
        public NfeRetornoEnvio CancelarDocumento(string cnpjEmitente, string protocolo, string chaveAcesso, string justificativa)
        {
            NfeRetornoEnvio retorno = new NfeRetornoEnvio();
            var envEvento = CriarXml_Cancelamento(cnpjEmitente, protocolo, chaveAcesso, justificativa);
            //Configurações do serviço
            Configuracao configuracao = new Configuracao
            {
                TipoDFe = TipoDFe.NFe,
                CertificadoDigital = this._certificado
            };
            // The envelope from CriarXml_Cancelamento already carries TpAmb from the environment
            // flag and COrgao SP.
            var servicoEvento = new Unimake.Business.DFe.Servicos.NFe.RecepcaoEvento(envEvento, configuracao);
            servicoEvento.Executar();
            // Only lot status 128 leads to the per-event check. RetEvento[0] is the only event
            // read, since the envelope holds a single event.
            if (servicoEvento.Result.CStat == 128)
            {
                var infEvento = servicoEvento.Result.RetEvento[0];
                retorno.Motivo = infEvento.InfEvento.XMotivo;
                retorno.Codigo = UtilitariosConversao.GetDBString(infEvento.InfEvento.CStat);
                switch (infEvento.InfEvento.CStat)
                {
                    case 135:
                    case 155: // NF-e cancelada fora do prazo
                        // The last processed event gives the distribution file name; with one
                        // event sent, that is the cancellation itself.
                        var evento = servicoEvento.ProcEventoNFeResult.LastOrDefault();
                        //Grava o arquivo XML de distribuição no caminho desejado.
                        servicoEvento.GravarXmlDistribuicao(this._pastaRetorno);
                        retorno.Autorizada = true;
                        retorno.ChaveDeAcesso = infEvento.InfEvento.ChNFe;
                        retorno.DataAutorizacao = infEvento.InfEvento.DhRegEvento.DateTime;
                        retorno.CodigoAutorizacao = infEvento.InfEvento.CStat;
                        retorno.MotivoAutorizacao = infEvento.InfEvento.XMotivo;
                        retorno.ProtocoloAutorizacao = infEvento.InfEvento.NProt;
                        retorno.FileNameXml = Path.Combine(this._pastaRetorno, evento.NomeArquivoDistribuicao);
                        // ConteudoXml here is the raw response string, unlike EnviarDocumento,
                        // which returns the processed invoice XML.
                        retorno.ConteudoXml = servicoEvento.RetornoWSString;
                        break;
                    default:
                        retorno.Autorizada = false;
                        break;
                }
            }
            else
            {
                // A lot status other than 128 returns Autorizada false, with Motivo and Codigo
                // left unset.
                retorno.Autorizada = false;
            }

            return retorno;
        }

        /// <summary>
        /// Sends a correction letter event with the given sequence number, with justificativa as
        /// the correction text. Files follow the same base, envio and retorno pattern as
        /// EnviarDocumento, but are named by access key.
        /// </summary>
        public NfeRetornoEnvio CartaCorrecao(string cnpjEmitente, string protocolo, string chaveAcesso, string justificativa, int seqEvento)
        {
            try
            {
                NfeRetornoEnvio retorno = new NfeRetornoEnvio();
                // seqEvento is passed through as NSeqEvento. Nothing here reads earlier events to
                // derive it, so the caller supplies the number.
                var envEvento = CriarXml_CartaCorrrecao(cnpjEmitente, protocolo, chaveAcesso, justificativa, seqEvento);

                // Grava a nota na pasta
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Unimake.Business.DFe.Xml.NFe.EnvEvento));
                    using (StreamWriter file = new StreamWriter(Path.Combine(this._pastaEnvio, "NFe-" + chaveAcesso + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-base.xml")))
                    {
                        ser.Serialize(file, envEvento);
                    }
                }
                catch (Exception ex)
                {
                    throw new ZenlaNixException(ex.InnerException?.Message);
                }


                // Configurações do serviço
                Configuracao configuracao = new Configuracao
                {
                    TipoDFe = TipoDFe.NFe,
                    TipoAmbiente = this._ambienteProducao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao,
                    CertificadoDigital = this._certificado
                };
                var servicoEvento = new Unimake.Business.DFe.Servicos.NFe.RecepcaoEvento(envEvento, configuracao);
                StreamWriter file1 = new StreamWriter(Path.Combine(this._pastaEnvio, "NFe-" + chaveAcesso + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-envio.xml"));
                // As in EnviarDocumento, the prepared request is saved before Executar and the
                // response after it.
                file1.Write(servicoEvento.ConteudoXMLAssinado.InnerXml.ToString());
                file1.Close();
                file1.Dispose();
                servicoEvento.Executar();
                // Formato de saída padrão do xml é com acentos
                file1 = new System.IO.StreamWriter(Path.Combine(this._pastaEnvio, "NFe-" + chaveAcesso + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-retorno.xml"));
                file1.Write(servicoEvento.RetornoWSXML.InnerXml.ToString());
                file1.Close();
                file1.Dispose();
                if (servicoEvento.Result.CStat == 128)
                {
                    // Only 135 is accepted here; unlike the cancellation, 155 is not treated as
                    // success.
                    switch (servicoEvento.Result.RetEvento[0].InfEvento.CStat)
                    {
                        case 135:
                            // Evento registrado e vinculado a NF-e
                            //Grava o arquivo XML de distribuição no caminho desejado.
                            servicoEvento.GravarXmlDistribuicao(this._pastaRetorno);
                            // The first event's return is serialized as ConteudoXml, while the
                            // file name comes from the first entry of ProcEventoNFeResult.
                            var xmlAutorizado = servicoEvento.Result.RetEvento[0].GerarXML();
                            retorno.Autorizada = true;
                            retorno.ChaveDeAcesso = servicoEvento.Result.RetEvento[0].InfEvento.ChNFe;
                            retorno.DataAutorizacao = servicoEvento.Result.RetEvento[0].InfEvento.DhRegEvento.DateTime;
                            retorno.ProtocoloAutorizacao = servicoEvento.Result.RetEvento[0].InfEvento.NProt;
                            retorno.MotivoAutorizacao = servicoEvento.Result.RetEvento[0].InfEvento.XMotivo;
                            retorno.FileNameXml = Path.Combine(this._pastaRetorno, servicoEvento.ProcEventoNFeResult[0].NomeArquivoDistribuicao);
                            retorno.ConteudoXml = xmlAutorizado.OuterXml;
                            break;
                        default:
                            // Other event statuses give Autorizada false and leave Motivo and
                            // Codigo unset on this path, unlike the lot-level branch below.
                            retorno.Autorizada = false;
                            break;
                    }
                }
                else
                {
                    // Retorno da SEFAZ de quando não conseguir chegar nem no envio do lote 
                    retorno.Autorizada = false;
                    retorno.Motivo = UtilitariosConversao.GetDBString(servicoEvento.Result.CStat) + " - " + servicoEvento.Result.XMotivo;
                    retorno.Codigo = UtilitariosConversao.GetDBString(servicoEvento.Result.CStat);
                }
                return retorno;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Voids a range of invoice numbers for one series. The bounds are sent as given and also
        /// make up the file names, which start with "NFe-", the series, then the two bounds passed
        /// through GetSomenteNumero with width 8.
        /// </summary>
        public NfeRetornoEnvio InutilizarNumeracao(string cnpj, string uf, int serie, int notaFiscalInicial, int notaFiscalFinal, string justitificativa)
        {
            try
            {
                // The request below takes Ano from characters 2 and 3 of the four-digit current
                // year, so a year ending in 26 sends "26". CUF is always SP and the model is
                // always NF-e.
                NfeRetornoEnvio retorno = new NfeRetornoEnvio();

                // Monta o objeto XML de envio
                Unimake.Business.DFe.Xml.NFe.InutNFe inutNFe = new Unimake.Business.DFe.Xml.NFe.InutNFe
                {
                    Versao = "4.00",
                    InfInut = new Unimake.Business.DFe.Xml.NFe.InutNFeInfInut
                    {
                        Ano = UtilitariosConversao.GetSomenteNumero(DateTime.Now.Year, 4).Substring(2, 2),
                        CNPJ = cnpj,
                        CUF = UFBrasil.SP,
                        Mod = ModeloDFe.NFe,
                        NNFIni = notaFiscalInicial,
                        NNFFin = notaFiscalFinal,
                        Serie = serie,
                        TpAmb = this._ambienteProducao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao,
                        XJust = justitificativa
                    }
                };

                // Grava a nota na pasta
                try
                {
                    // A serialization failure of the base file is rewrapped with the inner
                    // message, as in EnviarDocumento.
                    XmlSerializer ser = new XmlSerializer(typeof(InutNFe));
                    using (StreamWriter fileBase = new StreamWriter(Path.Combine(this._pastaEnvio, string.Format("NFe-{0}-{1}-{2}-{3}-base.xml", serie, UtilitariosConversao.GetSomenteNumero(notaFiscalInicial, 8), UtilitariosConversao.GetSomenteNumero(notaFiscalFinal, 8), DateTime.Now.ToString("yyyyMMdd-HHmmssfff")))))
                    {
                        ser.Serialize(fileBase, inutNFe);
                    }
                }
                catch (Exception ex)
                {
                    throw new ZenlaNixException(ex.InnerException?.Message);
                }

                // Configurações do serviço
                Configuracao configuracao = new Configuracao
                {
                    TipoDFe = TipoDFe.NFe,
                    TipoAmbiente = this._ambienteProducao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao,
                    CertificadoDigital = this._certificado
                };
                // Creating Inutilizacao prepares the content read on the next lines; Executar runs
                // only after that file is written.
                var inutilizacao = new Unimake.Business.DFe.Servicos.NFe.Inutilizacao(inutNFe, configuracao);

                StreamWriter file = new StreamWriter(Path.Combine(this._pastaEnvio, string.Format("NFe-{0}-{1}-{2}-{3}-envio.xml", serie, UtilitariosConversao.GetSomenteNumero(notaFiscalInicial, 8), UtilitariosConversao.GetSomenteNumero(notaFiscalFinal, 8), DateTime.Now.ToString("yyyyMMdd-HHmmssfff"))));
                file.Write(inutilizacao.ConteudoXMLAssinado.InnerXml.ToString());
                file.Close();
                file.Dispose();

                inutilizacao.Executar();

                // Formato de saída padrão do xml é com acentos
                file = new StreamWriter(Path.Combine(this._pastaEnvio, string.Format("NFe-{0}-{1}-{2}-{3}-retorno.xml", serie, UtilitariosConversao.GetSomenteNumero(notaFiscalInicial, 8), UtilitariosConversao.GetSomenteNumero(notaFiscalFinal, 8), DateTime.Now.ToString("yyyyMMdd-HHmmssfff"))));
                file.Write(inutilizacao.RetornoWSXML.InnerXml.ToString());
                file.Close();
                file.Dispose();

                // Only 102 counts as success. The protocol fields come from Result.InfInut and the
                // distribution file name from ProcInutNFeResult.
                switch (inutilizacao.Result.InfInut.CStat)
                {
                    case 102:
                        //Grava o arquivo XML de distribuição no caminho desejado.
                        inutilizacao.GravarXmlDistribuicao(this._pastaRetorno);
                        var xmlAutorizado = inutilizacao.Result.GerarXML();
                        retorno.Autorizada = true;
                        retorno.CodigoAutorizacao = inutilizacao.Result.InfInut.CStat;
                        retorno.DataAutorizacao = inutilizacao.Result.InfInut.DhRecbto.DateTime;
                        retorno.ProtocoloAutorizacao = inutilizacao.Result.InfInut.NProt;
                        retorno.MotivoAutorizacao = inutilizacao.Result.InfInut.XMotivo;
                        retorno.FileNameXml = Path.Combine(this._pastaRetorno, inutilizacao.ProcInutNFeResult.NomeArquivoDistribuicao);
                        retorno.ConteudoXml = xmlAutorizado.OuterXml;
                        break;
                    default:
                        // On failure, Motivo joins the code and the reason in the "code - text"
                        // form used by the other operations.
                        retorno.Autorizada = false;
                        retorno.Motivo = UtilitariosConversao.GetDBString(inutilizacao.Result.InfInut.CStat) + " - " + inutilizacao.Result.InfInut.XMotivo;
                        retorno.Codigo = UtilitariosConversao.GetDBString(inutilizacao.Result.InfInut.CStat);
                        break;
                }
                return retorno;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the same invoice model as EnviarDocumento, writes it to a timestamped file in the
        /// send folder and returns that path. Nothing is sent and the certificate is not read.
        /// </summary>
        public string ExportaXmlNFe(NfeDocumentoFiscal documento)
        {
            var xml_NotaFiscal = CriarXml_Envio(documento);

            XmlSerializer ser = new XmlSerializer(typeof(List<Unimake.Business.DFe.Xml.NFe.NFe>));
            string filename = Path.Combine(this._pastaEnvio, "NFe-" + UtilitariosConversao.GetSomenteNumero(documento.NotaFiscal, 8) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + ".xml");
            using (StreamWriter file = new StreamWriter(filename))
            {
                ser.Serialize(file, xml_NotaFiscal);
            }
            return filename;
        }

        #region [XML NFE CRIAÇÃO]

        /// <summary>
        /// Maps NfeDocumentoFiscal onto a one-element list of NFe holding one InfNFe. Blocks are
        /// built in dependency order: identification, parties, items, then totals. GetTotalIs and
        /// GetTagTotalIbsCbs read the counters that the item loop fills, and the change amount
        /// reads the finished totals.
        /// </summary>
        private List<Unimake.Business.DFe.Xml.NFe.NFe> CriarXml_Envio(NfeDocumentoFiscal documentoFiscal)
        {
            // Reset before the item loop so counts from a previous build on this instance cannot
            // switch on the totals groups.
            this.qtdeItensCbsIbs = 0;
            this.qtdeItensIs = 0;

            List<Unimake.Business.DFe.Xml.NFe.NFe> listaNfe = new List<Unimake.Business.DFe.Xml.NFe.NFe>();

            var valorTotalNf = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorTotal));

            var xmlNfe = new Unimake.Business.DFe.Xml.NFe.NFe();
            listaNfe.Add(xmlNfe);

            //informações da nota fiscal
            xmlNfe.InfNFe = new List<InfNFe>();

            // The delivery address sets the destination state when its city code is positive.
            // Example: emitter SP with a recipient registered in RJ but delivering in SP gives
            // "SP", so IdDest is internal and GetTagIcmsDest returns null. "EX" gives an export
            // operation.
            var ufPartilhaDestinatario = documentoFiscal.Destinatario.EnderecoEntrega.CodigoCidadeIbge > 0 ? documentoFiscal.Destinatario.EnderecoEntrega.Uf : documentoFiscal.Destinatario.Endereco.Uf;

            var infNfe = new Unimake.Business.DFe.Xml.NFe.InfNFe
            {
                Versao = "4.00",
                Ide = new Ide
                {
                    CNF = System.ObjectExtensions.IsNullOrEmpty(documentoFiscal.IdRegistroIdentificacao, true) ? null : UtilitariosConversao.GetSomenteNumero(documentoFiscal.IdRegistroIdentificacao, 8),
                    CUF = UniNfeUtilitarios.GetUfByString(documentoFiscal.Emitente.Endereco.Uf),
                    NatOp = documentoFiscal.NaturezaOperacao,
                    Mod = ModeloDFe.NFe,
                    Serie = UtilitariosConversao.GetDBInt32(documentoFiscal.Serie), 
                    NNF = UtilitariosConversao.GetDBInt32(documentoFiscal.NotaFiscal),
                    DhEmi = DateTime.Now,
                    DhSaiEnt = DateTime.Now,
                    TpNF = (TipoOperacao)documentoFiscal.TipoOperacao,
                    IdDest = documentoFiscal.Emitente.Endereco.Uf == ufPartilhaDestinatario ? DestinoOperacao.OperacaoInterna : ufPartilhaDestinatario == "EX" ? DestinoOperacao.OperacaoExterior : DestinoOperacao.OperacaoInterestadual,
                    CMunFG = UtilitariosConversao.GetDBInt32(documentoFiscal.Emitente.Endereco.CodigoCidadeIbge),
                    TpImp = (FormatoImpressaoDANFE)documentoFiscal.TipoImpressao,
                    TpEmis = TipoEmissao.Normal,
                    TpAmb = this._ambienteProducao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao,
                    FinNFe = (FinalidadeNFe)documentoFiscal.FinalidadeEmissao,
                    IndFinal = documentoFiscal.ConsumidorFinal ? SimNao.Sim : SimNao.Nao,
                    IndPres = (IndicadorPresenca)documentoFiscal.TipoPresencaoConsumidor,
                    ProcEmi = ProcessoEmissao.AplicativoContribuinte,
                    VerProc = "ZenlaNix " + Application.ProductVersion
                }
            };
            // Added to the list before the other groups are attached; later assignments to infNfe
            // still reach the returned list because it holds this same object.
            xmlNfe.InfNFe.Add(infNfe);

            //// Notas referenciadas
            if (documentoFiscal.ChavesAcessoReferencia != null && documentoFiscal.ChavesAcessoReferencia.Count > 0)
            {
                // Referenced documents are added only when the list exists and is non-empty, each
                // key passed through GetSomenteNumero.
                infNfe.Ide.NFref = new List<NFref>();
                foreach (var item in documentoFiscal.ChavesAcessoReferencia)
                {
                    infNfe.Ide.NFref.Add(new NFref { RefNFe = UtilitariosConversao.GetSomenteNumero(item) });
                }
            }

            // Names go through SanitizarAcentos while the address fields go in as stored; CNPJ
            // goes through GetSomenteNumero with width 14.
            infNfe.Emit = new Emit
            {
                CNPJ = UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Cnpj, 14),
                IE = documentoFiscal.Emitente.InsEstadual,
                CRT = UniNfeUtilitarios.GetCTRByTipoTributacaoNFe(documentoFiscal.Emitente.RegimeTributario),
                XNome = UtilitariosConversao.SanitizarAcentos(documentoFiscal.Emitente.Nome),
                XFant = UtilitariosConversao.SanitizarAcentos(documentoFiscal.Emitente.Fantasia),
                EnderEmit = new EnderEmit
                {
                    XLgr = documentoFiscal.Emitente.Endereco.Logradouro,
                    Nro = documentoFiscal.Emitente.Endereco.Numero,
                    XCpl = documentoFiscal.Emitente.Endereco.Complemento,
                    XBairro = documentoFiscal.Emitente.Endereco.Bairro,
                    CMun = UtilitariosConversao.GetDBInt32(documentoFiscal.Emitente.Endereco.CodigoCidadeIbge),
                    XMun = documentoFiscal.Emitente.Endereco.Cidade,
                    UF = UniNfeUtilitarios.GetUfByString(documentoFiscal.Emitente.Endereco.Uf),
                    CPais = UtilitariosConversao.GetDBInt32(documentoFiscal.Emitente.Endereco.CodigoPaisIbge),
                    XPais = documentoFiscal.Emitente.Endereco.Pais,
                    CEP = documentoFiscal.Emitente.Endereco.Cep,
                    Fone = UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Telefone)
                }
            };

            // Exactly one of CPF, CNPJ or IdEstrangeiro is filled, chosen by TipoDocumento, and
            // the other two stay null. In homologation XNome is replaced by the fixed test text.
            infNfe.Dest = new Dest
            {
                CPF = documentoFiscal.Destinatario.TipoDocumento == TipoDocumentoEmpresaNfe.Cpf ? UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Documento, 11) : null,
                CNPJ = documentoFiscal.Destinatario.TipoDocumento == TipoDocumentoEmpresaNfe.Cnpj ? UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Documento, 14) : null,
                IdEstrangeiro = documentoFiscal.Destinatario.TipoDocumento == TipoDocumentoEmpresaNfe.Estrangeiro ? UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Documento) : null,
                IndIEDest = (IndicadorIEDestinatario)documentoFiscal.Destinatario.TipoContribuinte,
                XNome = _ambienteProducao ? documentoFiscal.Destinatario.Nome : "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL",
                IE = UtilitariosConversao.GetDBString(UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.InsEstadual), true),
                Email = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.Email, true),
                ISUF = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.InsSuframa, true),
                EnderDest = new EnderDest
                {
                    XLgr = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.Endereco.Logradouro, true),
                    Nro = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.Endereco.Numero, true),
                    XCpl = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.Endereco.Complemento, true),
                    XBairro = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.Endereco.Bairro, true),
                    CMun = UtilitariosConversao.GetDBInt32(documentoFiscal.Destinatario.Endereco.CodigoCidadeIbge),
                    XMun = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.Endereco.Cidade, true),
                    UF = UniNfeUtilitarios.GetUfByString(documentoFiscal.Destinatario.Endereco.Uf),
                    CPais = UtilitariosConversao.GetDBInt32(documentoFiscal.Destinatario.Endereco.CodigoPaisIbge),
                    XPais = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.Endereco.Pais, true),
                    CEP = UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Endereco.Cep, 8),
                    Fone = UtilitariosConversao.GetDBString(UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Telefone), true)
                }
            };

            // The delivery group is added only when the delivery city code is positive, the same
            // test used for the destination state above. Both CNPJ and CPF read
            // EnderecoEntrega.Cnpj, with width 14 or 11 chosen by TipoDocumento.
            if (documentoFiscal.Destinatario.EnderecoEntrega.CodigoCidadeIbge > 0)
            {
                infNfe.Entrega = new Entrega
                {
                    XNome = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.Nome, true),
                    Email = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.Email, true),
                    Fone = UtilitariosConversao.GetDBString(UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Telefone), true),
                    CNPJ = documentoFiscal.Destinatario.EnderecoEntrega.TipoDocumento == TipoDocumentoEmpresaNfe.Cnpj ? UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.EnderecoEntrega.Cnpj, 14) : null,
                    CPF = documentoFiscal.Destinatario.EnderecoEntrega.TipoDocumento == TipoDocumentoEmpresaNfe.Cpf ? UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.EnderecoEntrega.Cnpj, 11) : null,
                    IE = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.EnderecoEntrega.InsEstadual, true),
                    CEP = UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.EnderecoEntrega.Cep, 8),
                    CMun = UtilitariosConversao.GetDBInt32(documentoFiscal.Destinatario.EnderecoEntrega.CodigoCidadeIbge),
                    CPais = UtilitariosConversao.GetDBInt32(documentoFiscal.Destinatario.EnderecoEntrega.CodigoPaisIbge),
                    Nro = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.EnderecoEntrega.Numero, true),
                    UF = UniNfeUtilitarios.GetUfByString(documentoFiscal.Destinatario.EnderecoEntrega.Uf),
                    XBairro = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.EnderecoEntrega.Bairro, true),
                    XCpl = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.EnderecoEntrega.Complemento, true),
                    XLgr = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.EnderecoEntrega.Logradouro, true),
                    XMun = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.EnderecoEntrega.Cidade, true),
                    XPais = UtilitariosConversao.GetDBString(documentoFiscal.Destinatario.EnderecoEntrega.Pais, true)
                };
            }

            // EmpresasDownloadAutorizado is read without a null check, so the document must
            // provide a list, which may be empty. Each entry gets a CNPJ or a CPF by its
            // TipoDocumento.
            if (documentoFiscal.EmpresasDownloadAutorizado.Count > 0)
            {
                //informações autorizadas a baixar xml
                var listaAuthXML = new List<AutXML>();
                foreach (var item in documentoFiscal.EmpresasDownloadAutorizado)
                {
                    listaAuthXML.Add(new AutXML()
                    {
                        CNPJ = item.TipoDocumento == TipoDocumentoEmpresaNfe.Cnpj ? UtilitariosConversao.GetSomenteNumero(item.Documento, 14) : null,
                        CPF = item.TipoDocumento == TipoDocumentoEmpresaNfe.Cpf ? UtilitariosConversao.GetSomenteNumero(item.Documento, 11) : null
                    });
                }
                infNfe.AutXML = listaAuthXML;
            }

            // The Det list must exist before the loop, because each item is added through
            // xmlNfe.InfNFe[0].Det, which is this same infNfe.
            infNfe.Det = new List<Det>();

            // item da nota fiscal
            int nItem = 0;
            foreach (var item in documentoFiscal.Produtos)
            {
                // Item numbers start at 1 and follow the order of Produtos.
                nItem++; // primeiro item será 1
                // Tax groups come from the GetTag helpers, several of which return null when a
                // group does not apply; GetTagIbsCbs can throw and abort the build. In
                // homologation only item 1 gets the fixed test text in XProd, so with three items
                // the second and third keep their sanitized names. CEAN and CEANTrib are always
                // "SEM GTIN".
                var det = new Det
                {
                    NItem = nItem,
                    InfAdProd = UtilitariosConversao.SanitizarTexto(item.DadosAdicionais),
                    VItem = UtilitariosConversao.GetDBDouble(item.ValorTotal),
                    Prod = new Prod
                    {
                        CProd = item.Codigo,
                        CEAN = "SEM GTIN",
                        XProd = (_ambienteProducao) || (!_ambienteProducao && nItem > 1) ? UtilitariosConversao.SanitizarAcentos(item.Nome) : "NOTA FISCAL EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL",
                        NCM = UtilitariosConversao.GetSomenteNumero(item.ClassificacaoFiscal, 8),
                        CFOP = item.Cfop,
                        UCom = item.Unidade,
                        QCom = item.Quantidade,
                        VUnCom = item.ValorUnitario,
                        VProd = UtilitariosConversao.GetDBDouble(item.ValorTotal),
                        CEANTrib = "SEM GTIN",
                        UTrib = item.Unidade,
                        QTrib = item.Quantidade,
                        VUnTrib = item.ValorUnitario,
                        IndTot = item.ValorIncideNoTotal ? SimNao.Sim : SimNao.Nao,
                        EXTIPI = item.ExTipi > 0 ? UtilitariosConversao.GetSomenteNumero(item.ExTipi, 3) : null,
                        VDesc = UtilitariosConversao.GetDBDouble(item.ValorDesconto),
                        CEST = item.Cest > 0 ? UtilitariosConversao.GetSomenteNumero(item.Cest, 7) : null,
                        XPed = UtilitariosConversao.GetDBString(item.PedidoCliente),
                        NItemPed = UtilitariosConversao.GetDBString(item.ItemPedidoCliente),
                        VFrete = UtilitariosConversao.GetDBDouble(item.ValorFrete),
                        VOutro = UtilitariosConversao.GetDBDouble(item.ValorOutrasDespesas),
                        VSeg = UtilitariosConversao.GetDBDouble(item.ValorSeguro),
                        Comb = GetTagComb(documentoFiscal, item),
                        DI = GetTagDi(documentoFiscal, item)
                    },
                    Imposto = new Imposto
                    {
                        VTotTrib = UtilitariosConversao.GetDBDouble(item.ValorTotalTributos),
                        ICMS = GetTagIcms(documentoFiscal, item),
                        ICMSUFDest = GetTagIcmsDest(documentoFiscal, item, ufPartilhaDestinatario),
                        PIS = GetTagPis(documentoFiscal, item),
                        COFINS = GetTagCofins(documentoFiscal, item),
                        IBSCBS = GetTagIbsCbs(documentoFiscal, item),
                        IS = GetTagIs(documentoFiscal, item),
                        IPI = GetTagIpi(documentoFiscal, item),
                        II = GetTagIi(documentoFiscal, item),
                    },
                    ImpostoDevol = GetTagImpostDevolv(documentoFiscal, item),
                };
                xmlNfe.InfNFe[0].Det.Add(det);

            }
            // VNF and VNFTot both come from GetTotalDocumento(false) and VProd from GetTotalItens.
            // The ICMS sums are taken from the products, not from the Det groups built above. The
            // ST value excludes its FCP part: ValorIcmSt 100 with ValorIcmStFcp 10 gives VST 90
            // and VFCPST 10. ISTot and IBSCBSTot stay null unless the reform flag is set and an
            // item produced the matching group.
            infNfe.Total = new Total
            {
                VNFTot = UtilitariosConversao.GetDBDouble(documentoFiscal.GetTotalDocumento(false)),
                ICMSTot = new ICMSTot
                {
                    VICMSDeson = 0,
                    VFCPSTRet = 0,
                    VBC = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorBaseIcm)),
                    VICMS = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIcm)),
                    VFCP = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIcmFcp)),
                    VBCST = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorBaseIcmSt)),
                    VST = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIcmSt - s.ValorIcmStFcp)),
                    VFCPST = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIcmStFcp)),
                    VFrete = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorFrete)),
                    VSeg = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorSeguro)),
                    VDesc = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorDesconto)),
                    VII = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorII)),
                    VIPI = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIpi)),
                    VIPIDevol = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIpiDevolvido)),
                    VPIS = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorPis)),
                    VCOFINS = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorCofins)),
                    VOutro = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorOutrasDespesas)),
                    VTotTrib = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s=> s.ValorTotalTributos)),
                    VICMSUFDest = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIcmPartilhaDestino)),
                    VICMSUFRemet = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIcmPartilhaRemetente)),
                    VFCPUFDest = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s => s.ValorIcmsFcpDestino)),
                    VProd = UtilitariosConversao.GetDBDouble(documentoFiscal.GetTotalItens()),
                    VNF = UtilitariosConversao.GetDBDouble(documentoFiscal.GetTotalDocumento(false))
                },
                ISTot = GetTotalIs(documentoFiscal),
                IBSCBSTot = GetTagTotalIbsCbs(documentoFiscal)
            };

            // A vehicle group is added only when Placa is non-empty. Whether a carrier group is
            // written depends on the 14-wide numeric form of its document. When it is written,
            // CNPJ or CPF takes the raw Documento by TipoDocumento, and XEnder joins street,
            // number and complement with spaces.
            infNfe.Transp = new Transp
            {
                ModFrete = (ModalidadeFrete)documentoFiscal.ModalidadeFrete,
                VeicTransp = !UtilitariosConversao.IsNullOrEmpty(documentoFiscal.Placa) ? new VeicTransp { 
                                                                                                              Placa = documentoFiscal.Placa,
                                                                                                              UF = UniNfeUtilitarios.GetUfByString(documentoFiscal.PlacaUf) } : null,
                Transporta = UtilitariosConversao.GetSomenteNumero(documentoFiscal.Transportadora.Documento, 14) == "00000000000000" ? null : new Transporta
                {
                    CNPJ = documentoFiscal.Transportadora.TipoDocumento == Ambiente.TipoDocumentoEmpresaNfe.Cnpj ? documentoFiscal.Transportadora.Documento : null,
                    CPF = documentoFiscal.Transportadora.TipoDocumento == Ambiente.TipoDocumentoEmpresaNfe.Cpf ? documentoFiscal.Transportadora.Documento : null,
                    IE = UtilitariosConversao.GetDBString(documentoFiscal.Transportadora.InsEstadual, true),
                    UF = UniNfeUtilitarios.GetUfByString(documentoFiscal.Transportadora.Endereco.Uf),
                    XEnder = UtilitariosConversao.SanitizarAcentos($"{documentoFiscal.Transportadora.Endereco.Logradouro} {documentoFiscal.Transportadora.Endereco.Numero} {documentoFiscal.Transportadora.Endereco.Complemento}"),
                    XMun = documentoFiscal.Transportadora.Endereco.Cidade,
                    XNome = documentoFiscal.Transportadora.Nome
                },
                Vol = new List<Vol>
                {
                    new Vol {
                        // A single volume entry is always written, with quantity and weights
                        // passed through GetDBDouble.
                        QVol = UtilitariosConversao.GetDBDouble(documentoFiscal.VolumeQtde),
                        Esp = documentoFiscal.VolumeEspecie,
                        Marca = documentoFiscal.VolumeMarca,
                        PesoB = UtilitariosConversao.GetDBDouble(documentoFiscal.PesoBruto),
                        PesoL = UtilitariosConversao.GetDBDouble(documentoFiscal.PesoLiquido)
                    }
                }
            };

            // Billing is added only when there is a payment method. The invoice's original and net
            // values both equal ValorFatura, with no discount. Installments are dropped when
            // IndicadorPagamento is à vista, so only term sales list Dup entries.
            if (documentoFiscal.FormaPagamento != FormaPagamentoNfe.SemPagamento)
            {
                //Duplicatas
                var listaDup = new List<Dup>();
                int nDup = 0;
                foreach (var item in documentoFiscal.Duplicatas)
                {
                    nDup++;
                    // Each installment number is NumeroDuplicata passed through GetSomenteNumero
                    // with width 3, and its due date loses the time part.
                    listaDup.Add(new Dup { NDup = UtilitariosConversao.GetSomenteNumero(item.NumeroDuplicata, 3), DVenc = item.DataVencimento.Date, VDup = UtilitariosConversao.GetDBDouble(item.Valor) });
                }

                infNfe.Cobr = new Cobr
                {
                    Fat = new Fat { NFat = UtilitariosConversao.GetSomenteNumero(documentoFiscal.NumeroFatura, 3), VOrig = UtilitariosConversao.GetDBDouble(documentoFiscal.ValorFatura), VLiq = UtilitariosConversao.GetDBDouble(documentoFiscal.ValorFatura), VDesc = 0 },
                    Dup = (IndicadorPagamento)documentoFiscal.IndicadorPagamento == IndicadorPagamento.PagamentoVista ? null : listaDup
                };
            }
            ////Dados do pagamento
            var detPagList = new List<DetPag>();
            // A zero invoice value or no payment method gives one SemPagamento entry. Otherwise
            // each receipt becomes one DetPag, marked à vista, with TPag cast from the receipt's
            // payment form.
            if (documentoFiscal.ValorFatura == 0 || documentoFiscal.FormaPagamento == FormaPagamentoNfe.SemPagamento)
            {
                detPagList.Add(new DetPag { TPag = MeioPagamento.SemPagamento });
            }
            else
            {
                // Recebimentos
                foreach (var item in documentoFiscal.Recebimentos)
                {
                    var detPag = new DetPag();
                    detPag.IndPag = Unimake.Business.DFe.Servicos.IndicadorPagamento.PagamentoVista;
                    detPag.TPag = (MeioPagamento)UtilitariosConversao.GetDBInt32(item.FormaPagamento);
                    detPag.VPag = UtilitariosConversao.GetDBDouble(item.Valor);

                    // Card, voucher and Pix receipts get a Card group marked as not integrated;
                    // other forms get no Card group.
                    if (item.FormaPagamento == FormaPagamentoNfe.CartaoCredito ||
                        item.FormaPagamento == FormaPagamentoNfe.CartaoDebito ||
                        item.FormaPagamento == FormaPagamentoNfe.ValeAlimentacao ||
                        item.FormaPagamento == FormaPagamentoNfe.ValeRefeicao ||
                        item.FormaPagamento == FormaPagamentoNfe.Pix)
                    {
                        detPag.Card = new Card();
                        detPag.Card.TpIntegra = TipoIntegracaoPagamento.NaoIntegrado;
                    }

                    detPagList.Add(detPag);
                }
            }
            infNfe.Pag = new Pag
            {
                DetPag = detPagList
            };

            //troco
            var vftotal = UtilitariosConversao.GetDBDouble(infNfe.Pag.DetPag.Sum(s => s.VPag));
            // The change amount is recorded only when there are payments and the difference from
            // the invoice total is nonzero. It is the sum of the payments minus the invoice total.
            if (vftotal > 0)
            {
                // Example: receipts summing 150.00 against a VNF of 120.00 give VTroco 30.00;
                // receipts equal to VNF leave VTroco unset.
                var troco = vftotal - infNfe.Total.ICMSTot.VNF;
                if (troco != 0) infNfe.Pag.VTroco = troco;
            }

            // The additional information is built line by line, each line ending in CR LF, and the
            // whole text goes through SanitizarTexto once at the end.
            var strDadosAdicionais = documentoFiscal.DadosAdicionais;
            if (documentoFiscal.Emitente.RegimeTributario == RegimeTributarioNfe.SimplesNacional) strDadosAdicionais += "Empresa optante pelo simples nacional, conforme Lei 123 de 2003\r\n";
            // The tax sum is formatted with "n2", which follows the current culture's separators.
            if (documentoFiscal.Produtos.Sum(s => s.ValorTotalTributos) > 0) strDadosAdicionais += "Valor aproximado de tributos Federais, Estaduais conforme disposto na Lei 12.741/2012 e de R$ " + documentoFiscal.Produtos.Sum(s => s.ValorTotalTributos).ToString("n2") + "\r\n";
            // The FCP total adds the own, destination and ST FCP amounts. The sharing line prints
            // the destination and origin parts separately, but appears whenever their sum is
            // positive.
            var vfcpTotal = infNfe.Total.ICMSTot.VFCP + infNfe.Total.ICMSTot.VFCPUFDest + infNfe.Total.ICMSTot.VFCPST;
            var vicmsufdestTotal = infNfe.Total.ICMSTot.VICMSUFDest + infNfe.Total.ICMSTot.VICMSUFRemet;
            if (vfcpTotal > 0) strDadosAdicionais += "Valor FCP: R$ " + vfcpTotal.ToString("n2") + "\r\n";
            if (vicmsufdestTotal > 0) strDadosAdicionais += "Valor ICMS UF Destino: R$ " + infNfe.Total.ICMSTot.VICMSUFDest.ToString("n2") + ", Valor ICMS UF Remetente: R$ " + infNfe.Total.ICMSTot.VICMSUFRemet.ToString("n2") + "\r\n";
            if (documentoFiscal.Emitente.RegimeTributario == RegimeTributarioNfe.SimplesNacional)
            {
                if (documentoFiscal.Produtos.Sum(s => s.ValorCreditoSimplesNacional) > 0)
                {
                    // With more than one distinct AliquotaSimplesNacional among the items, the
                    // credit text leaves out the rate. With a single distinct rate, it shows the
                    // rate of the first item whose rate is positive; all items at 2.5 give
                    // "(2.50%)" under a culture using a dot separator.
                    if (documentoFiscal.Produtos.GroupBy(g => g.AliquotaSimplesNacional).Count() > 1)
                        strDadosAdicionais += $"Permite o aproveitamento do credito do ICMS no valor de R$ " + documentoFiscal.Produtos.Sum(s => s.ValorCreditoSimplesNacional).ToString("n2") + " nos termos do artigo 23 da LC 123/06\r\n";
                    else
                        strDadosAdicionais += $"Permite o aproveitamento do credito do ICMS no valor de R$ " + documentoFiscal.Produtos.Sum(s => s.ValorCreditoSimplesNacional).ToString("n2") + " (" + documentoFiscal.Produtos.FirstOrDefault(w => w.AliquotaSimplesNacional > 0).AliquotaSimplesNacional.ToString("n2") + "%) nos termos do artigo 23 da LC 123/06\r\n";
                }
            }
            
            // reforma tributaria
            var vTotalCbs = documentoFiscal.Produtos.Sum(s => s.ValorCbs);
            // The reform totals use "c2", so they carry the current culture's currency symbol,
            // unlike the "n2" lines above.
            if (vTotalCbs > 0)
                strDadosAdicionais += $"Total CBS: {vTotalCbs.ToString("c2")}\r\n";

            var vTotalIbsUf = documentoFiscal.Produtos.Sum(s => s.ValorIbsUf);
            if (vTotalIbsUf > 0)
                strDadosAdicionais += $"Total IBS UF: {vTotalIbsUf.ToString("c2")}\r\n";

            // The municipal IBS line ends with an extra line feed, which leaves a blank line
            // before the order list.
            var vTotalIbsMunicipio = documentoFiscal.Produtos.Sum(s => s.ValorIbsMunicipio);
            if (vTotalIbsMunicipio > 0)
                strDadosAdicionais += $"Total IBS Municipio: {vTotalIbsMunicipio.ToString("c2")} \r\n\n";

            // GroupBy lists each distinct order number once, in first-seen order. The trailing ",
            // " is then cut, so orders 10 and 20 give "Pedido Cliente: 10, 20".
            if (documentoFiscal.Produtos.Exists(e => e.PedidoCliente > 0))
            {
                string keyPedidoCliente = string.Empty;
                keyPedidoCliente = "Pedido Cliente: ";
                foreach (var item in documentoFiscal.Produtos.GroupBy(e => e.PedidoCliente))
                    keyPedidoCliente += item.Key.ToString() + ", ";
                strDadosAdicionais += keyPedidoCliente.Substring(0, keyPedidoCliente.Length - 2) + "\r\n";
            }

            // SanitizarTexto runs over the whole assembled text, including the caller's own
            // DadosAdicionais.
            infNfe.InfAdic = new InfAdic { InfCpl = UtilitariosConversao.SanitizarTexto(strDadosAdicionais) };

            infNfe.InfRespTec = new InfRespTec { CNPJ = "00000000000000", XContato = "Exemplo Sistemas e Tecnologia", Email = "contato@sistemas.example", Fone = "00000000000" };

            return listaNfe;
        }

        /// <summary>
        /// Builds a one-event envelope for a cancellation, carrying the authorization protocol and
        /// the justification. The event time is the current local time and the environment follows
        /// the instance flag.
        /// </summary>
        private Unimake.Business.DFe.Xml.NFe.EnvEvento CriarXml_Cancelamento(string cnpjEmitente, string protocolo, string chaveAcesso, string justificativa)
        {
            var listaEvento = new List<Unimake.Business.DFe.Xml.NFe.Evento>();
            var evento = new Unimake.Business.DFe.Xml.NFe.Evento
            {
                Versao = "1.00",
                InfEvento = new InfEvento(new DetEventoCanc { Versao = "1.00", NProt = protocolo, XJust = justificativa })
                {
                    COrgao = UFBrasil.SP,
                    ChNFe = chaveAcesso,
                    CNPJ = cnpjEmitente,
                    DhEvento = DateTime.Now,
                    TpEvento = TipoEventoNFe.Cancelamento,
                    NSeqEvento = 1, //Nota: Para cancelamento, sempre vai 1
                    VerEvento = "1.00", //Nota: Informar exatamente como nesse exemplo
                    TpAmb = this._ambienteProducao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao
                }
            };
            listaEvento.Add(evento);

            //Monta o XML de envio
            var envEvento = new Unimake.Business.DFe.Xml.NFe.EnvEvento
            {
                Versao = "1.00",
                IdLote = "000000000000001",
                Evento = listaEvento
            };
            return envEvento;
        }

        /// <summary>
        /// Builds the correction letter envelope in the same shape as the cancellation, with
        /// DetEventoCCE holding the correction text and the caller's sequence number.
        /// </summary>
        private Unimake.Business.DFe.Xml.NFe.EnvEvento CriarXml_CartaCorrrecao(string cnpjEmitente, string protocolo, string chaveAcesso, string justificativa, int seqEvento)
        {
            var listaEvento = new List<Unimake.Business.DFe.Xml.NFe.Evento>();
            var evento = new Unimake.Business.DFe.Xml.NFe.Evento
            {
                Versao = "1.00",
                InfEvento = new InfEvento(new DetEventoCCE
                {
                    Versao = "1.00",
                    XCorrecao = justificativa
                })
                {
                    // COrgao is always SP for this event, as in the cancellation.
                    COrgao = UFBrasil.SP,
                    ChNFe = chaveAcesso,
                    CNPJ = cnpjEmitente,
                    DhEvento = DateTime.Now,
                    TpEvento = TipoEventoNFe.CartaCorrecao,
                    NSeqEvento = seqEvento,
                    VerEvento = "1.00", //Nota: Informar exatamente como nesse exemplo
                    TpAmb = this._ambienteProducao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao
                }
            };
            listaEvento.Add(evento);

            //Monta o XML de envio
            var envEvento = new Unimake.Business.DFe.Xml.NFe.EnvEvento
            {
                Versao = "1.00",
                IdLote = "000000000000001",
                Evento = listaEvento
            };
            return envEvento;
        }

        #endregion

        #region [GET TAGS Funções para recuperar tags]

        /// <summary>
        /// Returns the IS total only when the reform flag is set and GetTagIs counted at least one
        /// item. VIS is the sum of ValorIs over every product.
        /// </summary>
        private ISTot GetTotalIs(NfeDocumentoFiscal documento)
        {
            if (!documento.EnviarDadosReformaTributaria)
                return null;

            if (qtdeItensIs <= 0)
                return null;

            var tag = new ISTot
            {
                VIS = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorIs))
            };
            return tag;
        }

        /// <summary>
        /// Builds the IBS/CBS totals when the flag is set and at least one item got an IBSCBS
        /// group. Amounts are sums over every product; presumed credits, credit reversals and
        /// monophase values are always written as zero.
        /// </summary>
        private IBSCBSTot GetTagTotalIbsCbs(NfeDocumentoFiscal documento)
        {
            if (!documento.EnviarDadosReformaTributaria)
                return null;

            if (qtdeItensCbsIbs <= 0)
                return null;

            // totalizador IBS/CBS
            var tag = new IBSCBSTot
            {
                GCBS = new GCBSTot
                {
                    VCBS = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorCbs)),
                    VCredPres = 0,
                    VCredPresCondSus = 0,
                    VDevTrib = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorTributoDevolvidoCbs)),
                    VDif = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorDiferimentoCbs)),
                },
                GEstornoCred = new GEstornoCred
                {
                    VCBSEstCred = 0,
                    VIBSEstCred = 0
                },
                GIBS = new GIBSTot
                {
                    GIBSMun = new GIBSMunTot
                    {
                        VDevTrib = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorTributoDevolvidoIbsMunicipio)),
                        VDif = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorDiferimentoIbsMunicipio)),
                        VIBSMun = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorIbsMunicipio))
                    },
                    GIBSUF = new GIBSUFTot
                    {
                        VDevTrib = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorTributoDevolvidoIbsUf)),
                        VDif = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorDiferimentoIbsUf)),
                        VIBSUF = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorIbsUf))
                    },
                    VCredPres = 0,
                    VCredPresCondSus = 0,
                    VIBS = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorIbsTotal))
                },
                GMono = new GMono
                {
                    VCBSMono = 0,
                    VCBSMonoRet = 0,
                    VCBSMonoReten = 0,
                    VIBSMono = 0,
                    VIBSMonoRet = 0,
                    VIBSMonoReten = 0
                },
                VBCIBSCBS = UtilitariosConversao.GetDBDouble(documento.Produtos.Sum(s => s.ValorBaseIbsCbs))
            };

            return tag;
        }


        /// <summary>
        /// Writes the returned-goods IPI group only when ValorIpiDevolvido is nonzero, with the
        /// returned percentage in PDevol.
        /// </summary>
        private ImpostoDevol GetTagImpostDevolv(NfeDocumentoFiscal documento, NfeProduto item)
        {
            if (item.ValorIpiDevolvido == 0)
                return null;

            var tag = new ImpostoDevol
            {
                IPI = new IPIDevol
                {
                    VIPIDevol = UtilitariosConversao.GetDBDouble(item.ValorIpiDevolvido)
                },
                PDevol = UtilitariosConversao.GetDBDouble(item.PercentualIpiDevolvido)
            };

            return tag;
        }

        /// <summary>
        /// Writes the import declaration group only for items with a NumeroDI. Additions are
        /// numbered from 1 in list order, so two additions get NSeqAdic 1 and 2 whatever their
        /// NumeroAdicao. AFRMM is sent only for maritime transport and is zero otherwise. The
        /// importer CNPJ and third-party state come from the emitter.
        /// </summary>
        private List<DI> GetTagDi(NfeDocumentoFiscal documento, NfeProduto item)
        {
            if (UtilitariosConversao.IsNullOrEmpty(item.NumeroDI))
                return null;

            var lista = new List<DI>();
            var listaAdicoes = new List<Adi>();

            int nSeqAdic = 0;
            foreach (var itemAdicao in item.Adicoes)
            {
                nSeqAdic++;
                listaAdicoes.Add(new Adi
                {
                    CFabricante = itemAdicao.CodigoFabricante,
                    NAdicao = UtilitariosConversao.GetDBInt32(itemAdicao.NumeroAdicao),
                    NSeqAdic = nSeqAdic
                });
            }

            lista.Add(new DI
            {
                NDI = item.NumeroDI,
                DDI = item.DataDI.Date,
                XLocDesemb = item.LocalDesembaraco,
                UFDesemb = UniNfeUtilitarios.GetUfByString(item.UfDesembaraco),
                DDesemb = item.DataDesembaraco, 
                TpViaTransp = (ViaTransporteInternacional)UtilitariosConversao.GetDBInt32(item.ViaTransporte),
                VAFRMM = item.ViaTransporte == ViaTransporteImportacaoNfe.Maritima ? UtilitariosConversao.GetDBDouble(item.ValorAfrmm) : 0, 
                TpIntermedio = (FormaImportacaoIntermediacao)UtilitariosConversao.GetDBInt32(item.TipoImportacao),
                CNPJ = documento.Emitente.Cnpj,
                UFTerceiro = UniNfeUtilitarios.GetUfByString(documento.Emitente.Endereco.Uf),
                CExportador = item.CodigoExportador,
                Adi = listaAdicoes
            });

            return lista;
        }

        /// <summary>
        /// Writes a fuel group for any item with a CodigoProdutoEspecifico. The description is a
        /// fixed text and the consumption state is the recipient's main address state.
        /// </summary>
        private List<Comb> GetTagComb(NfeDocumentoFiscal documento, NfeProduto item)
        {
            if (UtilitariosConversao.IsNullOrEmpty(item.CodigoProdutoEspecifico))
                return null;

            var lista = new List<Comb>();
            lista.Add(new Comb
            {
                CProdANP = item.CodigoProdutoEspecifico,
                DescANP = "OLEOS LUBRIFICANTES, PARAFINAS E GRAXAS",
                UFCons = UniNfeUtilitarios.GetUfByString(documento.Destinatario.Endereco.Uf)
            });

            return lista;
        } 

        /// <summary>
        /// Selects the ICMS group from CstIcm through independent ifs. At most one matches, since
        /// each tests different codes. The listed codes below 100 fill CST with width 2, and the
        /// Simples codes from 101 to 900 fill CSOSN with width 3. An unlisted code leaves every
        /// group empty.
        /// </summary>
        private ICMS GetTagIcms(NfeDocumentoFiscal documento, NfeProduto item)
        {
            //tag ICMS
            var ICMS = new ICMS();
            if (item.CstIcm == 0) ICMS.ICMS00 = new ICMS00 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2), ModBC = ModalidadeBaseCalculoICMS.MargemValorAgregado, VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm), PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm), VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm), PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp), VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp) };
            if (item.CstIcm == 2) ICMS.ICMS02 = new ICMS02 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2) };
            // For ST groups under the regular regime, the FCP share is taken out of the ST rate
            // and value. AliquotaIcmSt 20 with AliquotaIcmStFcp 2 gives PICMSST 18, and ValorIcmSt
            // 100 with 10 of FCP gives VICMSST 90. The Simples groups 201, 202 and 900 send the
            // full ST rate and value.
            if (item.CstIcm == 10) ICMS.ICMS10 = new ICMS10 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2), ModBC = ModalidadeBaseCalculoICMS.MargemValorAgregado, VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm), PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm), VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm), VBCFCP = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmFcp), PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp), VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp), ModBCST = ModalidadeBaseCalculoICMSST.MargemValorAgregado, PMVAST = UtilitariosConversao.GetDBDouble(item.PercentualMva), PRedBCST = UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt), VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt), PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt - item.AliquotaIcmStFcp), VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt - item.ValorIcmStFcp), VBCFCPST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmStFcp), PFCPST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmStFcp), VFCPST = UtilitariosConversao.GetDBDouble(item.ValorIcmStFcp) };
            if (item.CstIcm == 15) ICMS.ICMS15 = new ICMS15 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2) };
            if (item.CstIcm == 20) ICMS.ICMS20 = new ICMS20 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2), ModBC = ModalidadeBaseCalculoICMS.MargemValorAgregado, VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm), PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm), VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm), VBCFCP = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmFcp), PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp), VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp) };
            if (item.CstIcm == 30) ICMS.ICMS30 = new ICMS30 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2), ModBCST = ModalidadeBaseCalculoICMSST.MargemValorAgregado, PMVAST = UtilitariosConversao.GetDBDouble(item.PercentualMva), PRedBCST = UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt), VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt), PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt - item.AliquotaIcmStFcp), VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt - item.ValorIcmStFcp), VBCFCPST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmStFcp), PFCPST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmStFcp), VFCPST = UtilitariosConversao.GetDBDouble(item.ValorIcmStFcp) };
            // Codes 40, 41 and 50 share one group that carries only the origin and the CST.
            if (item.CstIcm == 40 || item.CstIcm == 41 || item.CstIcm == 50) ICMS.ICMS40 = new ICMS40 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2) };
            if (item.CstIcm == 51) ICMS.ICMS51 = new ICMS51 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2), ModBC = ModalidadeBaseCalculoICMS.MargemValorAgregado, VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm), PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm), VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm), VBCFCP = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmFcp), PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp), VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp) };
            if (item.CstIcm == 53) ICMS.ICMS53 = new ICMS53 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2) };
            if (item.CstIcm == 60) ICMS.ICMS60 = new ICMS60 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2), VBCSTRet = UtilitariosConversao.GetDBDouble(item.BaseCalculoIcmsStRetidoAnteriormente), PST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmsConsumidorFinal), VICMSSubstituto = UtilitariosConversao.GetDBDouble(item.ValorIcmsSubstituto), VICMSSTRet = UtilitariosConversao.GetDBDouble(item.ValorIcmsStSubstituto) };
            if (item.CstIcm == 61) ICMS.ICMS61 = new ICMS61 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2) };
            if (item.CstIcm == 70) ICMS.ICMS70 = new ICMS70 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2), ModBC = ModalidadeBaseCalculoICMS.MargemValorAgregado, VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm), PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm), VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm), VBCFCP = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmFcp), PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp), VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp), ModBCST = ModalidadeBaseCalculoICMSST.MargemValorAgregado, PMVAST = UtilitariosConversao.GetDBDouble(item.PercentualMva), PRedBCST = UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt), VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt), PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt - item.AliquotaIcmStFcp), VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt - item.ValorIcmStFcp), VBCFCPST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmStFcp), PFCPST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmStFcp), VFCPST = UtilitariosConversao.GetDBDouble(item.ValorIcmStFcp) };
            if (item.CstIcm == 90) ICMS.ICMS90 = new ICMS90 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CST = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 2), ModBC = ModalidadeBaseCalculoICMS.MargemValorAgregado, VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm), PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm), VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm), VBCFCP = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmFcp), PFCP = UtilitariosConversao.GetDBDouble(item.AliquotaIcmFcp), VFCP = UtilitariosConversao.GetDBDouble(item.ValorIcmFcp), ModBCST = ModalidadeBaseCalculoICMSST.MargemValorAgregado, PMVAST = UtilitariosConversao.GetDBDouble(item.PercentualMva), PRedBCST = UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt), VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt), PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt - item.AliquotaIcmStFcp), VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt - item.ValorIcmStFcp), VBCFCPST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmStFcp), PFCPST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmStFcp), VFCPST = UtilitariosConversao.GetDBDouble(item.ValorIcmStFcp) };
            if (item.CstIcm == 101) ICMS.ICMSSN101 = new ICMSSN101 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3), PCredSN = UtilitariosConversao.GetDBDouble(item.AliquotaSimplesNacional), VCredICMSSN = UtilitariosConversao.GetDBDouble(item.ValorCreditoSimplesNacional) };
            if (item.CstIcm == 102 || item.CstIcm == 103 || item.CstIcm == 300 || item.CstIcm == 400) ICMS.ICMSSN102 = new ICMSSN102 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3) };
            if (item.CstIcm == 201) ICMS.ICMSSN201 = new ICMSSN201 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3), ModBCST = ModalidadeBaseCalculoICMSST.MargemValorAgregado, PMVAST = UtilitariosConversao.GetDBDouble(item.PercentualMva), PRedBCST = UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt), VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt), PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt), VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt), PCredSN = UtilitariosConversao.GetDBDouble(item.AliquotaSimplesNacional), VCredICMSSN = UtilitariosConversao.GetDBDouble(item.ValorCreditoSimplesNacional) };
            if (item.CstIcm == 202 || item.CstIcm == 203) ICMS.ICMSSN202 = new ICMSSN202 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3), ModBCST = ModalidadeBaseCalculoICMSST.MargemValorAgregado, PMVAST = UtilitariosConversao.GetDBDouble(item.PercentualMva), PRedBCST = UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt), VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt), PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt), VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt) };
            // For CSOSN 500, the substitute's own ICMS is sent only when the sale is not to a
            // final consumer; otherwise it is zero.
            if (item.CstIcm == 500) ICMS.ICMSSN500 = new ICMSSN500 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3), VBCSTRet = UtilitariosConversao.GetDBDouble(item.BaseCalculoIcmsStRetidoAnteriormente), PST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmsConsumidorFinal), VICMSSubstituto = !documento.ConsumidorFinal ? UtilitariosConversao.GetDBDouble(item.ValorIcmsSubstituto) : 0, VICMSSTRet = UtilitariosConversao.GetDBDouble(item.ValorIcmsStSubstituto) };
            if (item.CstIcm == 900) ICMS.ICMSSN900 = new ICMSSN900 { Orig = (OrigemMercadoria)(int)item.OrigemMercadoria, CSOSN = UtilitariosConversao.GetSomenteNumero(item.CstIcm, 3), ModBC= ModalidadeBaseCalculoICMS.MargemValorAgregado, PRedBC = UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcm), VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIcm), PICMS = UtilitariosConversao.GetDBDouble(item.AliquotaIcm), VICMS = UtilitariosConversao.GetDBDouble(item.ValorIcm), ModBCST = ModalidadeBaseCalculoICMSST.MargemValorAgregado, PMVAST = UtilitariosConversao.GetDBDouble(item.PercentualMva), PRedBCST = UtilitariosConversao.GetDBDouble(item.PercentualReducaoBaseIcmSt), VBCST = UtilitariosConversao.GetDBDouble(item.ValorBaseIcmSt), PICMSST = UtilitariosConversao.GetDBDouble(item.AliquotaIcmSt), VICMSST = UtilitariosConversao.GetDBDouble(item.ValorIcmSt), PCredSN = UtilitariosConversao.GetDBDouble(item.AliquotaSimplesNacional), VCredICMSSN = UtilitariosConversao.GetDBDouble(item.ValorCreditoSimplesNacional) };
            return ICMS;
        }

        /// <summary>
        /// Writes the destination-sharing group only for non-export operations leaving the
        /// emitter's state, sold to a final consumer who is neither an ICMS contributor nor exempt.
        /// The export test reads the recipient's main address, while the state comparison uses the
        /// state chosen for the operation.
        /// </summary>
        private ICMSUFDest GetTagIcmsDest(NfeDocumentoFiscal documento, NfeProduto item, string ufDestino)
        {
            if (documento.Emitente.Endereco.Uf == ufDestino || documento.Destinatario.Endereco.Uf == "EX")
                return null;

            if (documento.Destinatario.TipoContribuinte == TipoContribuinteNfe.ContribuinteIcms || documento.Destinatario.TipoContribuinte == TipoContribuinteNfe.ContribuinteIsento)
                return null;

            if (!documento.ConsumidorFinal)
                return null;

            //tag ICMSUFDest
            var iCMSUFDest = new ICMSUFDest();
            {
                // Every field is an item value passed through GetDBDouble; nothing is computed
                // here, so the item must already hold the split between destination and origin.
                iCMSUFDest = new ICMSUFDest
                {
                    VBCUFDest = UtilitariosConversao.GetDBDouble(item.ValorBaseCalculoIcmDestino),
                    VBCFCPUFDest = UtilitariosConversao.GetDBDouble(item.ValorBaseCalculoFcpDestino),
                    PFCPUFDest = UtilitariosConversao.GetDBDouble(item.PercentualFcpDestino),
                    PICMSUFDest = UtilitariosConversao.GetDBDouble(item.AliquotaInternaDestinatario),
                    PICMSInter = UtilitariosConversao.GetDBDouble(item.AliquotaInterestadual),
                    PICMSInterPart = UtilitariosConversao.GetDBDouble(item.PercentualPartilha),
                    VFCPUFDest = UtilitariosConversao.GetDBDouble(item.ValorIcmsFcpDestino),
                    VICMSUFDest = UtilitariosConversao.GetDBDouble(item.ValorIcmPartilhaDestino),
                    VICMSUFRemet = UtilitariosConversao.GetDBDouble(item.ValorIcmPartilhaRemetente)
                };
            }

            return iCMSUFDest;
        }

        /// <summary>
        /// Chooses the PIS group by CST. Codes 1 and 2 are percentage-based. Code 3 is
        /// quantity-based, with Quantidade as the base and AliquotaPis as the per-unit value. Codes
        /// 4 to 9 carry only the CST. Any other code, such as 49 or 99, gets the generic group with
        /// base, rate and value.
        /// </summary>
        private PIS GetTagPis(NfeDocumentoFiscal documento, NfeProduto item)
        {
            //tag GRUPO PIS
            var PIS = new PIS();
            if (item.CstPis == 1 || item.CstPis == 2) PIS.PISAliq = new PISAliq { CST = UtilitariosConversao.GetSomenteNumero(item.CstPis, 2), VBC = UtilitariosConversao.GetDBDouble(item.ValorBasePis), PPIS = UtilitariosConversao.GetDBDouble(item.AliquotaPis), VPIS = UtilitariosConversao.GetDBDouble(item.ValorPis) };
            else if (item.CstPis == 3) PIS.PISQtde = new PISQtde { CST = UtilitariosConversao.GetSomenteNumero(item.CstPis, 2), QBCProd = UtilitariosConversao.GetDBDouble(item.Quantidade), VAliqProd = UtilitariosConversao.GetDBDouble(item.AliquotaPis), VPIS = UtilitariosConversao.GetDBDouble(item.ValorPis) };
            else if (item.CstPis == 4 || item.CstPis == 5 || item.CstPis == 6 || item.CstPis == 07 || item.CstPis == 08 || item.CstPis == 09) PIS.PISNT = new PISNT { CST = UtilitariosConversao.GetSomenteNumero(item.CstPis, 2) };
            else PIS.PISOutr = new PISOutr { CST = UtilitariosConversao.GetSomenteNumero(item.CstPis, 2), VBC = UtilitariosConversao.GetDBDouble(item.ValorBasePis), PPIS = UtilitariosConversao.GetDBDouble(item.AliquotaPis), VPIS = UtilitariosConversao.GetDBDouble(item.ValorPis) };

            return PIS;
        }

        /// <summary>
        /// COFINS follows the same CST split as PIS, using the COFINS fields.
        /// </summary>
        private COFINS GetTagCofins(NfeDocumentoFiscal documento, NfeProduto item)
        {
            //tag GRUPO COFINS
            var COFINS = new COFINS();
            if (item.CstCofins == 1 || item.CstCofins == 2) COFINS.COFINSAliq = new COFINSAliq { CST = UtilitariosConversao.GetSomenteNumero(item.CstCofins, 2), VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseCofins), PCOFINS = UtilitariosConversao.GetDBDouble(item.AliquotaCofins), VCOFINS = UtilitariosConversao.GetDBDouble(item.ValorCofins) };
            else if (item.CstCofins == 03) COFINS.COFINSQtde = new COFINSQtde { CST = UtilitariosConversao.GetSomenteNumero(item.CstCofins, 2), QBCProd = UtilitariosConversao.GetDBDouble(item.Quantidade), VAliqProd = UtilitariosConversao.GetDBDouble(item.AliquotaCofins), VCOFINS = UtilitariosConversao.GetDBDouble(item.ValorCofins) };
            else if (item.CstCofins == 4 || item.CstCofins == 5 || item.CstCofins == 6 || item.CstCofins == 7 || item.CstCofins == 8 || item.CstCofins == 9) COFINS.COFINSNT = new COFINSNT { CST = UtilitariosConversao.GetSomenteNumero(item.CstCofins, 2) };
            else COFINS.COFINSOutr = new COFINSOutr { CST = UtilitariosConversao.GetSomenteNumero(item.CstCofins, 2), VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseCofins), PCOFINS = UtilitariosConversao.GetDBDouble(item.AliquotaCofins), VCOFINS = UtilitariosConversao.GetDBDouble(item.ValorCofins) };

            return COFINS;
        }

        /// <summary>
        /// The enquadramento code is always "999". CST 00, 49, 50 and 99 produce the taxed group
        /// with rate, base and value; any other code gets the CST-only group.
        /// </summary>
        private IPI GetTagIpi(NfeDocumentoFiscal documento, NfeProduto item)
        {
            //informações do de IPI
            var iPI = new IPI { CEnq = "999" };
            if (item.CstIpi == 00 || item.CstIpi == 49 || item.CstIpi == 50 || item.CstIpi == 99)
            {
                iPI.IPITrib = new IPITrib { CST = UtilitariosConversao.GetSomenteNumero(item.CstIpi, 2), PIPI = UtilitariosConversao.GetDBDouble(item.AliquotaIpi), VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIpi), VIPI = UtilitariosConversao.GetDBDouble(item.ValorIpi) };
            }
            else
            {
                iPI.IPINT = new IPINT() { CST = UtilitariosConversao.GetSomenteNumero(item.CstIpi, 2) };
            }

            return iPI;
        }

        /// <summary>
        /// With the reform flag set, the item's CST must exist in the classification table;
        /// otherwise a ZenlaNixException naming the code aborts the build. The entry's flags decide
        /// which subgroups appear: IndIBSCBS for the whole amounts group, IndDif for deferral, and
        /// IndRedAliq or IndRedBC for reduction. A returned-tax subgroup appears for each tax only
        /// when its returned value is positive.
        /// </summary>
        private IBSCBS GetTagIbsCbs(NfeDocumentoFiscal documento, NfeProduto item)
        {
            if (!documento.EnviarDadosReformaTributaria)
                return null;

            // reforma tributaria
            var classificacaoTributaria = grupoClassificacaoTributaria.Find(f => f.CST == UtilitariosConversao.GetSomenteNumero(item.CstIbsCbs, 3));
            if (classificacaoTributaria == null)
                throw new ZenlaNixException("CST " + UtilitariosConversao.GetSomenteNumero(item.CstIbsCbs, 3) + " do IBS/CBS não consta na tabela de classificação tributária.");
            var grupoTributacao = classificacaoTributaria.classificacoesTributarias.Find(f => f.cClassTrib == item.ClassificacaoTributariaIbsCbs);

            // The counter is incremented before the group is built, so an item whose entry turns
            // IndIBSCBS off still switches on the totals group.
            qtdeItensCbsIbs++;

            var ibsCbs = new IBSCBS
            {
                CST = UtilitariosConversao.GetSomenteNumero(item.CstIbsCbs, 3),
                CClassTrib = item.ClassificacaoTributariaIbsCbs,
                GIBSCBS = !classificacaoTributaria.IndIBSCBS ? null : new GIBSCBS
                {
                    VBC = UtilitariosConversao.GetDBDouble(item.ValorBaseIbsCbs),
                    GIBSUF = new GIBSUF
                    {
                        PIBSUF = UtilitariosConversao.GetDBDouble(item.AliquotaIbsUf),
                        GDif = !classificacaoTributaria.IndDif ? null : new GDif
                        {
                            PDif = UtilitariosConversao.GetDBDouble(item.PercentualDiferimentoIbsUf),
                            VDif = UtilitariosConversao.GetDBDouble(item.ValorDiferimentoIbsUf)
                        },
                        GDevTrib = !(item.ValorTributoDevolvidoIbsUf > 0) ? null : new GDevTrib
                        {
                            VDevTrib = UtilitariosConversao.GetDBDouble(item.ValorTributoDevolvidoIbsUf)
                        },
                        GRed = !classificacaoTributaria.IndRedAliq && !classificacaoTributaria.IndRedBC ? null : new GRed
                        {
                            PRedAliq = UtilitariosConversao.GetDBDouble(item.PercentualReducaoAliquotaIbsUf),
                            PAliqEfet = UtilitariosConversao.GetDBDouble(item.AliquotaEfetivaIbsUf)
                        },
                        VIBSUF = UtilitariosConversao.GetDBDouble(item.ValorIbsUf)
                    },
                    GIBSMun = new GIBSMun
                    {
                        PIBSMun = UtilitariosConversao.GetDBDouble(item.AliquotaIbsMunicipio),
                        GDif = !classificacaoTributaria.IndDif ? null : new GDif
                        {
                            PDif = UtilitariosConversao.GetDBDouble(item.PercentualDiferimentoIbsMunicipio),
                            VDif = UtilitariosConversao.GetDBDouble(item.ValorDiferimentoIbsMunicipio)
                        },
                        GDevTrib = !(item.ValorTributoDevolvidoIbsMunicipio > 0) ? null : new GDevTrib
                        {
                            VDevTrib = UtilitariosConversao.GetDBDouble(item.ValorTributoDevolvidoIbsMunicipio)
                        },
                        GRed = !classificacaoTributaria.IndRedAliq && !classificacaoTributaria.IndRedBC ? null : new GRed
                        {
                            PRedAliq = UtilitariosConversao.GetDBDouble(item.PercentualReducaoAliquotaIbsMunicipio),
                            PAliqEfet = UtilitariosConversao.GetDBDouble(item.AliquotaEfetivaIbsMunicipio)
                        },
                        VIBSMun = UtilitariosConversao.GetDBDouble(item.ValorIbsMunicipio)
                    },
                    VIBS = UtilitariosConversao.GetDBDouble(item.ValorIbsTotal),
                    GCBS = new GCBS
                    {
                        PCBS = UtilitariosConversao.GetDBDouble(item.AliquotaCbs),
                        GDif = !classificacaoTributaria.IndDif ? null : new GDif
                        {
                            PDif = UtilitariosConversao.GetDBDouble(item.PercentualDiferimentoCbs),
                            VDif = UtilitariosConversao.GetDBDouble(item.ValorDiferimentoCbs)
                        },
                        GDevTrib = !(item.ValorTributoDevolvidoCbs > 0) ? null : new GDevTrib
                        {
                            VDevTrib = UtilitariosConversao.GetDBDouble(item.ValorTributoDevolvidoCbs)
                        },
                        GRed = !classificacaoTributaria.IndRedAliq && !classificacaoTributaria.IndRedBC ? null : new GRed
                        {
                            PRedAliq = UtilitariosConversao.GetDBDouble(item.PercentualReducaoAliquotaCbs),
                            PAliqEfet = UtilitariosConversao.GetDBDouble(item.AliquotaEfetivaCbs)
                        },
                        VCBS = UtilitariosConversao.GetDBDouble(item.ValorCbs)
                    }
                }
            };

            return ibsCbs;
        }
       
        /// <summary>
        /// Writes the IS group only when the flag is set and the item's ValorIs is positive. Each
        /// such item increments the counter that GetTotalIs reads.
        /// </summary>
        private IS GetTagIs(NfeDocumentoFiscal documento, NfeProduto item)
        {
            if (!documento.EnviarDadosReformaTributaria)
                return null;

            if (item.ValorIs <= 0)
                return null;

            qtdeItensIs++;

            var tag = new IS
            {
                CClassTribIS = item.ClassificacaoTributariaIs,
                CSTIS = UtilitariosConversao.GetSomenteNumero(item.CstIs, 3),
                VBCIS = UtilitariosConversao.GetDBDouble(item.ValorBaseIs),
                PIS = UtilitariosConversao.GetDBDouble(item.AliquotaIs),
                VIS = UtilitariosConversao.GetDBDouble(item.ValorIs)
            };

            return tag;
        }

        /// <summary>
        /// Writes the import tax group for the same items that get a DI group, those with a
        /// NumeroDI. The base, customs expenses, II and IOF come straight from the item.
        /// </summary>
        private II GetTagIi(NfeDocumentoFiscal documento, NfeProduto item)
        {
            if (UtilitariosConversao.IsNullOrEmpty(item.NumeroDI))
                return null;

            var ii = new II
            {
                VBC = UtilitariosConversao.GetDBDouble(item.BaseCalculoII),
                VDespAdu = UtilitariosConversao.GetDBDouble(item.ValorDespesasAduaneiras),
                VII = UtilitariosConversao.GetDBDouble(item.ValorII),
                VIOF = UtilitariosConversao.GetDBDouble(item.ValorIof)
            };

            return ii;
        }

        #endregion
    }
}
