/*
 * Issues, cancels and fetches PDFs of national NFS-e documents through the Unimake DFe library.
 * Each public call builds a request object (DPS, PedRegEvento or ConsultarNfsePDFEnvio),
 * serializes it to a base XML file in the send folder, reloads that file as an XmlDocument and
 * hands it with a Configuracao to a Unimake service, whose Executar performs the exchange. Send
 * and cancel also save the signed request and the raw response, then parse the response file
 * twice, into an error model and a success model, to fill an NfeRetornoEnvio. The environment flag
 * and certificate held by the instance feed every Configuracao and request.
 */
using DevExpress.Utils;
using ZenlaNix.Nfe.ClassesGlobal.ClassTrib;
using ZenlaNix.Util;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.NFSe;
using Unimake.Business.DFe.Xml.NFSe.NACIONAL;
using Unimake.Business.Security;

namespace ZenlaNix.Nfe.NFSNe
{

    /*Artigo em que baseia a NFS-e Nacional de 2026
     https://dfeportal.fazenda.mg.gov.br/dfeportal/legislacao.jsp#annt_14*/
    public class NFSNeService
    {
        /// <summary>
        /// Set once per instance; selects Producao or Homologacao in every Configuracao and in
        /// every request object built here.
        /// </summary>
        private bool _ambienteProducao;
        /// <summary>
        /// Signing certificate passed to each Configuracao; set by the three-argument constructor
        /// or replaced later by either Carga method, and left null by the single-argument
        /// constructor.
        /// </summary>
        private System.Security.Cryptography.X509Certificates.X509Certificate2 _certificado;
        /// <summary>
        /// Classification groups read from Tabelas/ClassificacaoTributaria.json by Init; an empty
        /// list when that file is absent.
        /// </summary>
        private System.Collections.Generic.List<GrupoClassificacaoTributaria> grupoClassificacaoTributaria;

        /// <summary>
        /// Receives the base, signed and response XML files of every call, so the folder has to
        /// exist before any call; StreamWriter does not create missing folders.
        /// </summary>
        private string _pastaEnvio = @"C:\Temp\UniNfe\Envio";  // Alterar pasta de rede
        /// <summary>
        /// Only the downloaded PDF is written here; response XML files go to the send folder.
        /// </summary>
        private string _pastaRetorno = @"C:\Temp\UniNfe\Retorno"; // Alterar pasta de rede
        private int qtdeItensCbsIbs = 0;
        private int qtdeItensIs = 0;

        /// <summary>
        /// Leaves the certificate unset; a certificate reaches the service configuration only after
        /// CargaCertificado or CargaCertificadoBase64.
        /// </summary>
        public NFSNeService(bool ambienteProducao)
        {
            _ambienteProducao = ambienteProducao;
            Init();
        }

        public NFSNeService(bool ambienteProducao, string certificadoConteudo, string senhaCertificado)
        {
            _ambienteProducao = ambienteProducao;
            // Decoding happens before Init, so if it throws, the classification table is never
            // read.
            _certificado = new Unimake.Business.Security.CertificadoDigital().FromBase64(certificadoConteudo, senhaCertificado);

            Init();
        }

        /// <summary>
        /// Método generico para inicialização de variaveis
        /// </summary>
        private void Init()
        {
            // Resolved against the executable's folder rather than the working directory, so the
            // table has to sit beside the application.
            string FilenameGruposClassificacaoTributaria = System.IO.Path.Combine(Application.StartupPath, "Tabelas", "ClassificacaoTributaria.json");
            if (!System.IO.File.Exists(FilenameGruposClassificacaoTributaria))
            {
                // A missing file yields an empty list instead of null.
                grupoClassificacaoTributaria = new System.Collections.Generic.List<GrupoClassificacaoTributaria>();
            }
            else
            {
                // The whole JSON text is read into memory and the reader is disposed before the
                // text is deserialized in one step.
                System.IO.StreamReader file = new StreamReader(FilenameGruposClassificacaoTributaria);
                string text = file.ReadToEnd();
                file.Dispose();
                grupoClassificacaoTributaria = JsonConvert.DeserializeObject<System.Collections.Generic.List<GrupoClassificacaoTributaria>>(text);
            }
        }

        /// <summary>
        /// Carrega o certificado a partir de um arquivo físico
        /// </summary>
        /// <param name="filenameCertificado"></param>
        /// <param name="senha"></param>
        public void CargaCertificado(string filenameCertificado, string senha)
        {
            // Loads an A1 certificate file with its password and replaces the certificate used by
            // every later send, cancel or PDF call.
            _certificado = new CertificadoDigital().CarregarCertificadoDigitalA1(filenameCertificado, senha);
        }

        /// <summary>
        /// Carrega o certificado a partir de um arquivo em base64
        /// </summary>
        /// <param name="base64"></param>
        /// <param name="senha"></param>
        public void CargaCertificadoBase64(string base64, string senha)
        {
            // Same replacement as CargaCertificado, but decoded from base64 text the same way the
            // three-argument constructor does it.
            _certificado = new CertificadoDigital().FromBase64(base64, senha);
        }

        /// <summary>
        /// Método que enviar um documento para a SEFAZ
        /// </summary>
        /// <param name="documento"></param>
        public NfeRetornoEnvio EnviarDocumento(NfeDocumentoFiscal documento)
        {
            // The outer try only rethrows, so any failure, including the wrapped serialization
            // error below, reaches the caller with its original stack trace.
            try
            {
                // Filled in one of three ways below: schema error, authorized, or rejected status.
                NfeRetornoEnvio retornoEnvio = new NfeRetornoEnvio();
                //Criar a instancia do objeto
                DPS dpsBase = CriarXml_Envio(documento);
                //Salvar o XML de envio em uma pasta de forma temporaria
                var fileEnvioBase = System.IO.Path.Combine(_pastaEnvio, "NFSNe-" + UtilitariosConversao.GetSomenteNumero(documento.NotaFiscal, 8) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-base.xml");
                // XmlSerializer reports the cause in the inner exception of its
                // InvalidOperationException, so only that inner message is passed on; when the
                // failure has no inner exception, such as a missing folder when opening the file,
                // the new exception gets a null message.
                try
                {
                    System.Xml.Serialization.XmlSerializer writer = new XmlSerializer(typeof(DPS));
                    using (System.IO.StreamWriter file = new StreamWriter(fileEnvioBase))
                    {
                        writer.Serialize(file, dpsBase);
                    }
                }
                catch (Exception e)
                {
                    throw new ZenlaNixException(e.InnerException?.Message);
                }
                // The base file is loaded back from disk so the Unimake service receives exactly
                // the XML that was serialized.
                var xmlDocumento = new System.Xml.XmlDocument();
                xmlDocumento.Load(fileEnvioBase);

                //Configurando a forma de comunicação com a SEFAZ
                var configuracao = new Configuracao
                {
                    TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFSe,
                    TipoAmbiente = _ambienteProducao == true ? TipoAmbiente.Producao : TipoAmbiente.Homologacao,
                    CertificadoDigital = _certificado,
                    Servico = Servico.NFSeEnviar,
                    SchemaVersao = "1.01",
                    CodigoMunicipio = 1001058,
                    PadraoNFSe = Unimake.Business.DFe.Servicos.PadraoNFSe.NACIONAL
                };

                //Faz a comunicação com a SEFAZ, parte de envio e recepção
                var servicoNFSe = new GerarNfse(xmlDocumento, configuracao);

                // The signed XML is saved before Executar so it is on disk even when the exchange
                // throws. Each file name calls DateTime.Now again, so the base, envio and retorno
                // files of one send can carry different timestamps and are matched by number and
                // suffix.
                string fileEnvio = System.IO.Path.Combine(_pastaEnvio, "NFSNe-" + UtilitariosConversao.GetSomenteNumero(documento.NotaFiscal, 8) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-envio.xml");
                var write = new System.IO.StreamWriter(fileEnvio);
                write.Write(servicoNFSe.ConteudoXMLAssinado.InnerXml.ToString());
                write.Close();
                write.Dispose();

                // Performs the web exchange; RetornoWSXML is read only after this returns.
                servicoNFSe.Executar();

                // The response is saved to the send folder and then parsed from that file, not
                // from memory.
                string fileRetorno = System.IO.Path.Combine(_pastaEnvio, "NFSNe-" + UtilitariosConversao.GetSomenteNumero(documento.NotaFiscal, 8) + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-retorno.xml");
                write = new StreamWriter(fileRetorno);
                write.Write(servicoNFSe.RetornoWSXML.InnerXml.ToString());
                write.Close();
                write.Dispose();

                // The same response file is read into two models, one for the error layout and one
                // for the success layout; which one carries data decides the branch below.
                var erro = UtilitariosXml.ConverterArquivoXmlEmClasse<ZenlaNix.Nfe.MDFeServices.NFSeNacional.Models.Envio.Erro.NFSNeEnvioErro>(fileRetorno);
                var retorno = UtilitariosXml.ConverterArquivoXmlEmClasse<ZenlaNix.Nfe.MDFeServices.NFSeNacional.Models.Envio.Retorno.NFSNeEnvioRetorno>(fileRetorno);


                // A non-empty IdDPS in the error model marks a rejection. Motivo joins description
                // and code, so Descricao "Falha" with Codigo "E1" gives "Falha (E1)".
                if (!UtilitariosConversao.IsNullOrEmpty(erro.IdDPS))
                {
                    retornoEnvio.Autorizada = false;
                    retornoEnvio.Motivo = erro.Erros.Descricao + " (" + erro.Erros.Codigo + ")";
                    retornoEnvio.Codigo = erro.Erros.Codigo;
                }
                else
                {
                    // Only status 100 counts as authorized; any other value is reported as not
                    // authorized, with that value as Codigo.
                    if (retorno.InfNFSe.CStat == 100)
                    {
                        retornoEnvio.Autorizada = true;
                        retornoEnvio.CodigoAutorizacao = retorno.InfNFSe.CStat;
                        retornoEnvio.MotivoAutorizacao = "Nota Fiscal Autorizada (" + UtilitariosConversao.GetDBString(retorno.InfNFSe.CStat) + ")";
                        retornoEnvio.Motivo = "Nota Fiscal Autorizada (" + UtilitariosConversao.GetDBString(retorno.InfNFSe.CStat) + ")";
                        retornoEnvio.Codigo = UtilitariosConversao.GetDBString(retorno.InfNFSe.CStat);
                        retornoEnvio.ChaveDeAcesso = UtilitariosConversao.GetSomenteNumero(retorno.InfNFSe.Id);
                        retornoEnvio.DataAutorizacao = retorno.InfNFSe.DhProc;
                        // The protocol is assembled locally as "DPS", the DPS number, "NFSe" and
                        // the NFS-e number, each passed through GetSomenteNumero with 8; it is not
                        // a single value returned by the service.
                        retornoEnvio.ProtocoloAutorizacao = "DPS" + UtilitariosConversao.GetSomenteNumero(retorno.InfNFSe.DPS.InfDPS.NDPS, 8) + "NFSe" + UtilitariosConversao.GetSomenteNumero(retorno.InfNFSe.NNFSe, 8);
                        // File name and raw XML are filled only on authorization; both other
                        // branches leave them unset.
                        retornoEnvio.FileNameXml = fileRetorno;
                        retornoEnvio.ConteudoXml = servicoNFSe.RetornoWSXML.InnerXml.ToString();
                    }
                    else
                    {
                        retornoEnvio.Autorizada = false;
                        retornoEnvio.Motivo = "Nota fiscal não foi autorizada (" + UtilitariosConversao.GetDBString(retorno.InfNFSe.CStat) + ")";
                        retornoEnvio.Codigo = UtilitariosConversao.GetDBString(retorno.InfNFSe.CStat);
                    }
                }

                return retornoEnvio;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Método para cancelar um documento para a SEFAZ
        /// </summary>
        /// <param name="cnpjEmitente"></param>
        /// <param name="chaveAcesso"></param>
        /// <param name="justificativa"></param>
        public NfeRetornoEnvio CancelarDocumento(string cnpjEmitente, string chaveAcesso, string justificativa)
        {
            // Mirrors EnviarDocumento step by step with PedRegEvento, CancelarNfse and
            // Servico.NFSeCancelar, and its file names embed chaveAcesso exactly as given.
            try
            {
                NfeRetornoEnvio retornoEnvio = new NfeRetornoEnvio();

                //Criar a instancia do objeto
                PedRegEvento pedRegEvento = CriarXml_Cancelamento(cnpjEmitente, "", chaveAcesso, justificativa);

                //Salvar o XML de envio em uma pasta de forma temporaria
                var fileEnvioBase = System.IO.Path.Combine(_pastaEnvio, "NFSNe-" + chaveAcesso + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-base.xml");
                // Serialization failures surface as ZenlaNixException carrying the inner message,
                // as in EnviarDocumento.
                try
                {
                    System.Xml.Serialization.XmlSerializer writer = new XmlSerializer(typeof(PedRegEvento));
                    using (System.IO.StreamWriter file = new StreamWriter(fileEnvioBase))
                    {
                        writer.Serialize(file, pedRegEvento);
                    }
                }
                catch (Exception e)
                {
                    throw new ZenlaNixException(e.InnerException?.Message);
                }
                // Reloaded from disk so CancelarNfse signs the XML that was written.
                var xmlDocumento = new System.Xml.XmlDocument();
                xmlDocumento.Load(fileEnvioBase);

                //Configurando a forma de comunicação com a SEFAZ
                var configuracao = new Configuracao
                {
                    TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFSe,
                    TipoAmbiente = _ambienteProducao == true ? TipoAmbiente.Producao : TipoAmbiente.Homologacao,
                    CertificadoDigital = _certificado,
                    Servico = Servico.NFSeCancelar,
                    SchemaVersao = "1.01",
                    CodigoMunicipio = 1001058,
                    PadraoNFSe = Unimake.Business.DFe.Servicos.PadraoNFSe.NACIONAL
                };

                //Faz a comunicação com a SEFAZ, parte de envio e recepção
                var servicoNFSe = new CancelarNfse(xmlDocumento, configuracao);

                // The signed event is saved before the exchange, as on the send path.
                string fileEnvio = System.IO.Path.Combine(_pastaEnvio, "NFSNe-" + chaveAcesso + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-envio.xml");
                var write = new System.IO.StreamWriter(fileEnvio);
                write.Write(servicoNFSe.ConteudoXMLAssinado.InnerXml.ToString());
                write.Close();
                write.Dispose();

                servicoNFSe.Executar();

                // The response also lands in the send folder.
                string fileRetorno = System.IO.Path.Combine(_pastaEnvio, "NFSNe-" + chaveAcesso + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-retorno.xml");
                write = new StreamWriter(fileRetorno);
                write.Write(servicoNFSe.RetornoWSXML.InnerXml.ToString());
                write.Close();
                write.Dispose();

                // Cancellation responses use different models from issuing: the error side is
                // detected by a non-null Erro element rather than by an id.
                var erro = UtilitariosXml.ConverterArquivoXmlEmClasse<ZenlaNix.Nfe.MDFeServices.NFSeNacional.Models.Cancelamento.Erro.NFSNeCancelamentoErro>(fileRetorno);
                var retorno = UtilitariosXml.ConverterArquivoXmlEmClasse<ZenlaNix.Nfe.MDFeServices.NFSeNacional.Models.Cancelamento.Retorno.NFSNeCancelamentoRetorno>(fileRetorno);

                if (erro.Erro != null)
                {
                    retornoEnvio.Autorizada = false;
                    // Motivo here also includes Complemento, so Descricao "D", Complemento "C" and
                    // Codigo "E1" give "D - C (E1)".
                    retornoEnvio.Motivo = erro.Erro.Descricao + " - " + erro.Erro.Complemento + " (" + erro.Erro.Codigo + ")";
                    retornoEnvio.Codigo = erro.Erro.Codigo;
                }
                else
                {
                    // Success is recognised by a non-empty event Id; no status code is read, so
                    // 100 is set as a fixed code to match the issuing result.
                    if (!UtilitariosConversao.IsNullOrEmpty(retorno.InfEvento.Id))
                    {
                        retornoEnvio.Autorizada = true;
                        retornoEnvio.CodigoAutorizacao = 100;
                        // Both texts come from the E101101 block echoed in the response; when it
                        // mirrors the request built by CriarXml_Cancelamento, this reads
                        // "Cancelamento de NFS-e (" plus the justification plus ")".
                        retornoEnvio.MotivoAutorizacao = retorno.InfEvento.PedRegEvento.InfPedReg.E101101.XDesc + " (" + retorno.InfEvento.PedRegEvento.InfPedReg.E101101.XMotivo + ")";
                        retornoEnvio.Motivo = retorno.InfEvento.PedRegEvento.InfPedReg.E101101.XDesc + " (" + retorno.InfEvento.PedRegEvento.InfPedReg.E101101.XMotivo + ")";
                        retornoEnvio.Codigo = "100";
                        // The key is taken from the response, not from the chaveAcesso argument.
                        retornoEnvio.ChaveDeAcesso = retorno.InfEvento.PedRegEvento.InfPedReg.ChNFSe;
                        retornoEnvio.DataAutorizacao = retorno.InfEvento.DhProc;
                        // The event Id doubles as the protocol.
                        retornoEnvio.ProtocoloAutorizacao = retorno.InfEvento.Id;
                        retornoEnvio.FileNameXml = fileRetorno;
                        retornoEnvio.ConteudoXml = servicoNFSe.RetornoWSXML.InnerXml.ToString();
                    }
                    else
                    {
                        retornoEnvio.Autorizada = false;
                        // There is no Erro element here, so no return code is available.
                        retornoEnvio.Motivo = "Nota fiscal não foi cancelada";
                        retornoEnvio.Codigo = "";
                    }
                }

                return retornoEnvio;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Requests the PDF of an NFS-e by key, writes it to the return folder and returns its
        /// path. The request Id is "NFS" followed by the key, so key "K" gives "NFSK". There is no
        /// outer try here, and failures of the exchange propagate directly.
        /// </summary>
        public string DownloadPdf(string chaveAcesso)
        {
            // Reused: first for the base XML path, later for the PDF path that is returned.
            string fileName = "";

            //Criar a instancia do objeto
            ConsultarNfsePDFEnvio consultarNfsePDF = new Unimake.Business.DFe.Xml.NFSe.NACIONAL.ConsultarNfsePDFEnvio
            {
                InfNFSe = new Unimake.Business.DFe.Xml.NFSe.NACIONAL.InfNFSeConsulta
                {
                    Id = "NFS" + chaveAcesso
                }
            };
                //Salvar o XML de envio em uma pasta de forma temporaria
            fileName = System.IO.Path.Combine(_pastaEnvio, "NFSNe-" + chaveAcesso + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmssfff") + "-base.xml");
            // Same serialization and exception wrapping as the other calls.
            try
            {
                System.Xml.Serialization.XmlSerializer writer = new XmlSerializer(typeof(ConsultarNfsePDFEnvio));
                using (StreamWriter file = new StreamWriter(fileName))
                {
                    writer.Serialize(file, consultarNfsePDF);
                }
            }
            catch (Exception e)
            {
                throw new ZenlaNixException(e.InnerException?.Message);
            }
            var xmlDocumento = new System.Xml.XmlDocument();
            xmlDocumento.Load(fileName);

            //Configurando a forma de comunicação com a SEFAZ
            var configuracao = new Configuracao
            {
                TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFSe,
                TipoAmbiente = _ambienteProducao == true ? TipoAmbiente.Producao : TipoAmbiente.Homologacao,
                CertificadoDigital = _certificado,
                Servico = Servico.NFSeConsultaPDF,
                SchemaVersao = "1.01",
                CodigoMunicipio = 1001058,
                PadraoNFSe = Unimake.Business.DFe.Servicos.PadraoNFSe.NACIONAL
            };

            // Executar performs the query; the PDF is extracted afterwards from the service
            // response.
            var jsonPdf = new ConsultarNfsePDF(xmlDocumento, configuracao);
            jsonPdf.Executar();
            
            // The PDF name has no timestamp, so a later download of the same key writes to the
            // same path.
            fileName = System.IO.Path.Combine(_pastaRetorno, "NFSNe-" + chaveAcesso + ".pdf");
            
            // Folder and name match the path computed above, which keeps the returned path
            // pointing at the extracted file.
            jsonPdf.ExtrairPDF(_pastaRetorno, "NFSNe-" + chaveAcesso + ".pdf", "Base64Pdf");
            
            return fileName;
        }

        /// <summary>
        /// Criar a instacia do objeto de envio de uma nota fiscal
        /// </summary>
        /// <param name="documentoFiscal"></param>
        /// <returns></returns>
        private DPS CriarXml_Envio(NfeDocumentoFiscal documentoFiscal)
        {
            // Only the first product supplies the IBS/CBS classification and CST for the whole
            // document; an empty list leaves produto null, and building GIBSCBS then throws
            // NullReferenceException. The tax totals below still sum across all products.
            var produto = documentoFiscal.Produtos.FirstOrDefault();

            // The Simples Nacional option maps RegimeNormal to Nao, SimplesNacionalMei to MEI and
            // every other regime to ME, while RegApTribSN stays SN. The taker gets CNPJ or CPF by
            // TipoDocumento, and any other type leaves both null. The issue place uses the
            // emitter's IBGE city code, but the place of service uses the recipient's. DhEmi is
            // the current time, while DCompet comes from DataEmissao. The description joins
            // DadosServico and DadosAdicionais with a newline before SanitizarTexto.
            var dps = new DPS
            {
                Versao = "1.01",
                InfDPS = new InfDPS
                {
                    TpAmb = _ambienteProducao == true ? TipoAmbiente.Producao : TipoAmbiente.Homologacao,
                    DhEmi = DateTime.Now,
                    VerAplic = "ZenlaNix_" + Application.ProductVersion,
                    Serie = documentoFiscal.Serie, //"1",
                    NDPS = UtilitariosConversao.GetSomenteNumero(documentoFiscal.NumeroRps), //"21",
                    DCompet = documentoFiscal.DataEmissao, // new DateTime(2025, 09, 02),
                    TpEmit = TipoEmitenteNFSe.Prestador,
                    CLocEmi = UtilitariosConversao.GetDBInt32(documentoFiscal.Emitente.Endereco.CodigoCidadeIbge), //1234567,
                    Prest = new Prest
                    {
                        CNPJ = documentoFiscal.Emitente.Cnpj, // "12345678000189",
                        IM = documentoFiscal.Emitente.InsMunicipal, //"12345678",
                        RegTrib = new RegTrib
                        {
                            OpSimpNac = documentoFiscal.Emitente.RegimeTributario == Ambiente.RegimeTributarioNfe.RegimeNormal ? OptSimplesNacional.Nao : documentoFiscal.Emitente.RegimeTributario == Ambiente.RegimeTributarioNfe.SimplesNacionalMei ? OptSimplesNacional.MEI : OptSimplesNacional.ME,
                            RegApTribSN = RegApTribSN.SN,
                            RegEspTrib = RegEspTrib.Nenhum
                        }
                    },
                    Toma = new Toma
                    {
                        CNPJ = documentoFiscal.Destinatario.TipoDocumento == Ambiente.TipoDocumentoEmpresaNfe.Cnpj ? UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Documento, 14) : null,
                        CPF = documentoFiscal.Destinatario.TipoDocumento == Ambiente.TipoDocumentoEmpresaNfe.Cpf ? UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Documento, 11) : null,
                        XNome = documentoFiscal.Destinatario.Nome,
                        End = new End
                        {
                            EndNac = new EndNac
                            {
                                CEP = UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Endereco.Cep, 8), //"87123456",
                                CMun = UtilitariosConversao.GetDBInt32(documentoFiscal.Destinatario.Endereco.CodigoCidadeIbge)
                            },
                            XLgr = documentoFiscal.Destinatario.Endereco.Logradouro, //"Rua São João",
                            Nro = documentoFiscal.Destinatario.Endereco.Numero, //"123",
                            XCpl = documentoFiscal.Destinatario.Endereco.Complemento, //"Apto 123 Bloco 2",
                            XBairro = documentoFiscal.Destinatario.Endereco.Bairro, //"Centro",
                            EndExt = null
                        }
                    },
                    Serv = new Serv
                    {
                        LocPrest = new LocPrest
                        {
                            CLocPrestacao = UtilitariosConversao.GetDBInt32(documentoFiscal.Destinatario.Endereco.CodigoCidadeIbge) //1234567
                        },
                        CServ = new CServ
                        {
                            CTribNac = UtilitariosConversao.GetSomenteNumero(documentoFiscal.CodigoTributacaoNacional), //"010101",
                            CNBS = UtilitariosConversao.GetSomenteNumero(documentoFiscal.CodigoNBS), //"010101",
                            XDescServ = UtilitariosConversao.SanitizarTexto(documentoFiscal.DadosServico + Environment.NewLine + documentoFiscal.DadosAdicionais) //"Descrição do serviço prestado"
                        }
                    },
                    Valores = new Valores
                    {
                        VServPrest = new VServPrest
                        {
                            VServ = UtilitariosConversao.GetDBDouble(documentoFiscal.GetTotalDocumento(false))
                        },
                        Trib = new Trib
                        {
                            TribMun = new TribMun
                            {
                                TribISSQN = documentoFiscal.ExigibilidadeIss == Ambiente.ExigibilidadeIss.NaoIncidencia ? TribISSQN.NaoIncidencia : TribISSQN.OperacaoTributavel,
                                TpRetISSQN = !documentoFiscal.IssRetido ? TipoRetencaoISSQN.NaoRetido : documentoFiscal.ResponsavelRetencao == Ambiente.ResponsavelRetencaoIss.Tomador ? TipoRetencaoISSQN.RetidoPeloTomador : TipoRetencaoISSQN.RetidoPeloIntermediario //TipoRetencaoISSQN.NaoRetido
                            },
                            TribFed = null,
                            TotTrib = new TotTrib
                            {
                                VTotTrib = new VTotTrib
                                {
                                    VTotTribMun = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s=> s.ValorTributoMunicipal)),
                                    VTotTribEst = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s=> s.ValorTributoEstadual)),
                                    VTotTribFed = UtilitariosConversao.GetDBDouble(documentoFiscal.Produtos.Sum(s=> s.ValorTributoFederal))
                                }
                            }
                        }
                    },
                    IBSCBS = new IBSCBS
                    {
                        FinNFSe = TipoFinalidadeNFSe.Normal,
                        CIndOp = "050101",
                        IndDest = TipoIndicadorDestino.Outros,
                        Valores = new ValoresValores
                        {
                            Trib = new ValoresValoresTrib
                            {
                                GIBSCBS = new GIBSCBS
                                {
                                    CClassTrib = produto.ClassificacaoTributariaIbsCbs, //"000001",
                                    CST = UtilitariosConversao.GetSomenteNumero(produto.CstIbsCbs,3) //"000"
                                }
                            }
                        }
                    }
                }
            };

            // ISSQN is NaoIncidencia only for that exigibility and a taxable operation otherwise;
            // retention is NaoRetido unless IssRetido is set, then RetidoPeloTomador when the
            // taker is responsible and the intermediary for any other responsible party. Federal
            // taxes are null, and the IBS/CBS operation indicator is a fixed value.
            return dps;
        }

        /// <summary>
        /// Criar a instacia do objeto de cancelamento de uma nota fiscal
        /// </summary>
        /// <param name="cnpjEmitente"></param>
        /// <param name="protocolo"></param>
        /// <param name="chaveAcesso"></param>
        /// <param name="justificativa"></param>
        /// <returns></returns>
        private PedRegEvento CriarXml_Cancelamento(string cnpjEmitente, string protocolo, string chaveAcesso, string justificativa)
        {
            // The event Id is "PRE", the access key and "101101", the same code as the E101101
            // element, so key "K" gives "PREK101101". The reason code is always ErroNaEmissao
            // whatever the justification text, and DhEvento is the current time.
            PedRegEvento pedRegEvento = new PedRegEvento
            {
                Versao = "1.01",
                InfPedReg = new Unimake.Business.DFe.Xml.NFSe.NACIONAL.InfPedReg
                {
                    Id = "PRE" + chaveAcesso + "101101",
                    ChNFSe = chaveAcesso, //"43250112345678000189000090000000021250016839",
                    CNPJAutor = cnpjEmitente,// "12345678000189",
                    TpAmb = _ambienteProducao == true ? TipoAmbiente.Producao : TipoAmbiente.Homologacao,
                    DhEvento = DateTime.Now,
                    VerAplic = "ZenlaNix_" + Application.ProductVersion,// "FW_1.0.0",
                    E101101 = new Unimake.Business.DFe.Xml.NFSe.NACIONAL.Eventos.E101101
                    {
                        CMotivo = CodigoJustificativaCancelamento.ErroNaEmissao,
                        XDesc = "Cancelamento de NFS-e",
                        XMotivo = justificativa
                    }
                }
            };

            return pedRegEvento;

        }
    }
}
