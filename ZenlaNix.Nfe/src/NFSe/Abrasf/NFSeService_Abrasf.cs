/*
 * Builds, signs, sends and reads NFSe issue and cancellation requests for a SOAP web service that
 * uses the ABRASF layout, and downloads the issued note as a PDF. Each operation is a chain of
 * file paths: CriarXml serializes a request model to a timestamped XML file, AssinarXml writes an
 * "_Assinado" copy with XML-DSig signatures, Enviar wraps that copy in a SOAP envelope with
 * credentials, posts it and writes "_Envio" and "_Retorno" files, and ValidarRetorno turns the
 * response into an NfeRetornoEnvio. The constructor fixes the certificate, credentials and
 * endpoint that these steps share. ValidarAssinatura and ValidarXmlComXsd are separate checks that
 * can run on any file.
 */
using ZenlaNix.Nfe.NFSe.Abrasf.Models.Request;
using ZenlaNix.Nfe.NFSe.Abrasf.Models.Response;
using ZenlaNix.Util;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.NFSe.Abrasf
{
    /// <summary>
    /// Each public step returns the path of the file it wrote, and the next step takes that path,
    /// so callers chain them in order: create, sign, send, then validate the returned file.
    /// </summary>
    public class NFSeService_Abrasf
    {
        /// <summary>
        /// Supplies the RSA private key for signing and the certificate embedded in each
        /// signature's KeyInfo.
        /// </summary>
        private readonly X509Certificate2 _certificadoDigital;
        private readonly bool _ambienteProducao;
        /// <summary>
        /// Sent as plain elements inside the SOAP body of every request, next to the signed XML.
        /// </summary>
        private readonly string _usuario;
        private readonly string _senha;

        /// <summary>
        /// Set once in the constructor to the production or homologation endpoint; both Enviar
        /// methods post to it.
        /// </summary>
        private readonly string _urlBase;
        private string _urlHomologacao = @"http://fi1.fiorilli.com.br:5663/IssWeb-ejb/IssWebWS/IssWebWS";
        private string _urlProducao = @"http://203.0.113.10:5656/IssWeb-ejb/IssWebWS/IssWebWS?wsdl";
        /// <summary>
        /// Used only by DownloadNFSe, with the same address whichever environment the constructor
        /// chose.
        /// </summary>
        private string _urlImpressao = @"http://203.0.113.10:5656//issweb/formGerarNF.jsf?";

        /// <summary>
        /// Leaves the certificate, credentials and _urlBase unset, while the signing and sending
        /// methods all rely on them.
        /// </summary>
        public NFSeService_Abrasf()
        {
        }

        public NFSeService_Abrasf(bool ambienteProducao, X509Certificate2 certificadoDigital,
            string usuario, string senha)
        {
            _ambienteProducao = ambienteProducao;
            _certificadoDigital = certificadoDigital;
            _usuario = usuario;
            _senha = senha;

            // Picks the endpoint once, so a single instance always talks to one environment.
            if (_ambienteProducao)
                _urlBase = _urlProducao;
            else
                _urlBase = _urlHomologacao;
        }

        /// <summary>
        /// Builds the print URL from the note data, downloads it, and saves the bytes as a PDF
        /// named after the CNPJ and note number; it returns the saved path or throws
        /// ZenlaNixException.
        /// </summary>
        public string DownloadNFSe(long notaFiscal, string protocolo, string chaveacesso, string cnpj)
        {
            // The argument order differs from the parameter order: protocolo fills codVerificacao
            // and chaveacesso fills hash. For example, note 123 with protocolo "ABC" gives
            // "nroNota=123&codVerificacao=ABC&cnpj=...&hash=...".
            string arquivoRemoto = _urlImpressao + string.Format("nroNota={0}&codVerificacao={1}&cnpj={2}&hash={3}", notaFiscal, protocolo, cnpj, chaveacesso);
            // The same CNPJ and note number always map to the same path, so downloading again
            // overwrites the earlier file.
            var fileNePdf = string.Format(@"C:\Temp\UniNfe\Retorno\NFSe_{0}_{1}.pdf", cnpj, notaFiscal);

            HttpClient httpClient = new HttpClient();

            // Fazer o download do arquivo PDF
            HttpResponseMessage response = httpClient.GetAsync(arquivoRemoto).Result;

            // A non-success status goes to the else branch and is reported through the exception
            // message with its status code.
            if (response.IsSuccessStatusCode)
            {
                var data = response.Content.ReadAsByteArrayAsync().Result;

                // A body under 1000 bytes counts as a failed download even with a success status,
                // and in that case nothing is written to disk.
                if (data.Length < 1000)
                    throw new ZenlaNixException("Erro no download do arquivo PDF da nota fiscal.");

                // Se o download for bem-sucedido, salvar o arquivo localmente
                File.WriteAllBytes(fileNePdf, data);

                return fileNePdf;
            }
            else
            {
                throw new ZenlaNixException(string.Format("Erro ao salvar o arquivo PDF da NFSe. Erro: {0}", response.StatusCode));
            }

        }

        /// <summary>
        /// Maps a fiscal document onto a GerarNfseEnvio model, serializes it to a timestamped file
        /// under the envio folder, adds an explicit namespace declaration on the first Rps element,
        /// and rewrites the file as one unindented line. The returned path is the input for
        /// EnvioNFSe_AssinarXml.
        /// </summary>
        public string EnvioNFSe_CriarXml(NfeDocumentoFiscal data)
        {
            // Only the first product is used, and only for the ISS rate; every monetary total
            // comes from the document itself.
            NfeProduto Item = data.Produtos.FirstOrDefault();
            // One timestamp serves as both the RPS issue date and the competence date, so the two
            // always match.
            var dataEmissao = DateTime.Now;
            
            GerarNfseEnvio file = new GerarNfseEnvio();

            ZenlaNix.Nfe.NFSe.Abrasf.Models.Request.InfDeclaracaoPrestacaoServico infDeclaracaoPrestacaoServico = file.Rps.InfDeclaracaoPrestacaoServico;
            // The signer later looks up this Id as "#" plus its value, so the RPS Id and the
            // signature reference must stay in step.
            infDeclaracaoPrestacaoServico.Id = "rps" + UtilitariosConversao.GetSomenteNumero(data.NumeroRps, 18);            
            infDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero = data.NumeroRps;            
            infDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Serie = data.Serie;
            // The RPS type is always written as 1 and the status as 1, so this method only ever
            // produces normal RPS records.
            infDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Tipo = 1;
            infDeclaracaoPrestacaoServico.Rps.DataEmissao = dataEmissao;
            infDeclaracaoPrestacaoServico.Rps.Status = 1; // 1 - normal, 2 - cancelada

            infDeclaracaoPrestacaoServico.Competencia = dataEmissao;
            // Deductions, other withholdings and both discounts are written as zero, so
            // ValorServicos carries the net item total unchanged.
            infDeclaracaoPrestacaoServico.Servico.Valores.ValorServicos = data.GetTotalLiquidoItens();
            infDeclaracaoPrestacaoServico.Servico.Valores.ValorDeducoes = 0;
            infDeclaracaoPrestacaoServico.Servico.Valores.ValorPis = data.RetencaoPis;
            infDeclaracaoPrestacaoServico.Servico.Valores.ValorCofins = data.RetencaoCofins;
            infDeclaracaoPrestacaoServico.Servico.Valores.ValorInss = data.RetencaoInss;
            infDeclaracaoPrestacaoServico.Servico.Valores.ValorIr = data.RetencaoIrrf;
            infDeclaracaoPrestacaoServico.Servico.Valores.ValorCsll = data.RetencaoCsll;
            infDeclaracaoPrestacaoServico.Servico.Valores.OutrasRetencoes = 0;
            infDeclaracaoPrestacaoServico.Servico.Valores.ValorIss = data.GetValorIss();
            infDeclaracaoPrestacaoServico.Servico.Valores.Aliquota = Item.AliquotaIss;
            infDeclaracaoPrestacaoServico.Servico.Valores.DescontoCondicionado = 0;
            infDeclaracaoPrestacaoServico.Servico.Valores.DescontoIncondicionado = 0;
            infDeclaracaoPrestacaoServico.Servico.CodigoCnae = data.Emitente.Cnae;
            // Only true is mapped to 1; false becomes 2.
            infDeclaracaoPrestacaoServico.Servico.IssRetido = data.IssRetido ? 1 : 2; // 1 = retido, 2 = não retido 
            // Only the Tomador value becomes 1; every other ResponsavelRetencaoIss value becomes
            // 2.
            infDeclaracaoPrestacaoServico.Servico.ResponsavelRetencao = data.ResponsavelRetencao == Ambiente.ResponsavelRetencaoIss.Tomador ? 1 : 2; // 1 = tomador, 2 = intermediário
            infDeclaracaoPrestacaoServico.Servico.ItemListaServico = data.CodigoServico;
            infDeclaracaoPrestacaoServico.Servico.CodigoTributacaoMunicipio = data.CodigoTributacaoMunicipio;
            // Windows line breaks become " \n", and the two texts are joined with " \n". For
            // example, "A\r\nB" and "C" give "A \nB \nC".
            infDeclaracaoPrestacaoServico.Servico.Discriminacao = data.DadosServico.Replace("\r\n", " \n") + " \n" + data.DadosAdicionais.Replace("\r\n", " \n");
            infDeclaracaoPrestacaoServico.Servico.CodigoMunicipio = data.Destinatario.Endereco.CodigoCidadeIbge;
            infDeclaracaoPrestacaoServico.Servico.CodigoPais = data.Destinatario.Endereco.CodigoPaisIbge;
            // The service's place is the buyer's IBGE city code, while the place where tax is due
            // is the issuer's city.
            infDeclaracaoPrestacaoServico.Servico.ExigibilidadeISS = data.ExigibilidadeIss.GetDBInt32();
            infDeclaracaoPrestacaoServico.Servico.MunicipioIncidencia = data.Emitente.Endereco.CodigoCidadeIbge;
            infDeclaracaoPrestacaoServico.Prestador.CpfCnpj.Cnpj = data.Emitente.Cnpj;
            infDeclaracaoPrestacaoServico.Prestador.InscricaoMunicipal = data.Emitente.InsMunicipal;
            infDeclaracaoPrestacaoServico.Tomador.IdentificacaoTomador.CpfCnpj.Cnpj = data.Destinatario.Documento;
            infDeclaracaoPrestacaoServico.Tomador.RazaoSocial = data.Destinatario.Nome;
            infDeclaracaoPrestacaoServico.Tomador.Endereco.Logradouro = data.Destinatario.Endereco.Logradouro;
            infDeclaracaoPrestacaoServico.Tomador.Endereco.Numero = data.Destinatario.Endereco.Numero;
            infDeclaracaoPrestacaoServico.Tomador.Endereco.Bairro = data.Destinatario.Endereco.Bairro;
            infDeclaracaoPrestacaoServico.Tomador.Endereco.CodigoMunicipio = data.Destinatario.Endereco.CodigoCidadeIbge;
            infDeclaracaoPrestacaoServico.Tomador.Endereco.Uf = data.Destinatario.Endereco.Uf;
            infDeclaracaoPrestacaoServico.Tomador.Endereco.Cep = data.Destinatario.Endereco.Cep;
            infDeclaracaoPrestacaoServico.Tomador.Contato.Telefone = data.Destinatario.Telefone;
            infDeclaracaoPrestacaoServico.Tomador.Contato.Email = data.Destinatario.Email;
            infDeclaracaoPrestacaoServico.RegimeEspecialTributacao = (int)data.Emitente.RegimeTributarioNFSe;
            // Only RegimeNormal maps to 2 (not optional); every other tax regime is reported as
            // Simples Nacional, 1.
            infDeclaracaoPrestacaoServico.OptanteSimplesNacional = data.Emitente.RegimeTributario == Ambiente.RegimeTributarioNfe.RegimeNormal ? 2 : 1; // 1 = sim, 2 = não
            infDeclaracaoPrestacaoServico.IncentivoFiscal = data.IncentivoFiscal ? 1 : 2; // 1 = sim, 2 = não

            // Sanitiza todo o objeto antes da serialização
            UtilitariosConversao.SanitizarStringsRecursivo(file);

            // The name has one-second resolution, so two calls within the same second write to the
            // same file.
            string fileName = @"c:\temp\uninfe\envio\NFSe_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".xml";

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // The NFSe namespace is registered under the empty prefix, so it is written as the
            // default namespace.
            ns.Add("", "http://www.abrasf.org.br/nfse.xsd");
            XmlSerializer xs = new XmlSerializer(file.GetType());

            // Passing false keeps a byte-order mark out of the file, so it begins directly with
            // the XML declaration.
            var utf8NoBom = new UTF8Encoding(false); // false = sem BOM
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            using (StreamWriter writer = new StreamWriter(fs, utf8NoBom)) // seta encoding UTF-8 no XML
            {
                xs.Serialize(writer, file, ns);
            }

            // 🔹 Agora vamos usar XmlDocument para adicionar o atributo ao Rps
            XmlDocument doc = new XmlDocument();
            // Reloading the serialized file lets the DOM change a single element, which
            // XmlSerializer cannot do for one element alone.
            doc.Load(fileName);

            // The request has an outer Rps and an inner InfDeclaracaoPrestacaoServico/Rps; index 0
            // in document order is the outer one, which also holds the signature later.
            XmlNode rpsNode = doc.GetElementsByTagName("Rps")[0];
            if (rpsNode is XmlElement rpsElement)
            {
                // Adds a literal xmlns attribute; the element's namespace URI in the DOM does not
                // change, but the declaration is written out when the file is saved.
                rpsElement.SetAttribute("xmlns", "http://www.abrasf.org.br/nfse.xsd");
            }
            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Encoding = new UTF8Encoding(false), // UTF-8 sem BOM
                Indent = false,                     // Não indenta (tudo na mesma linha)
                NewLineHandling = NewLineHandling.None // Sem quebra de linhas
            };

            // Overwrites the same file in compact form, so the path returned here is the one
            // passed in to the serializer.
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                doc.Save(writer);
            }

            return fileName;
        }

        /// <summary>
        /// Loads an XML file, signs each namespaced InfDeclaracaoPrestacaoServico that has an Id,
        /// appends each signature to that element's parent, and saves the result beside the input
        /// with "_Assinado" added to the name.
        /// </summary>
        public string EnvioNFSe_AssinarXml(string fileNameXml)
        {
            // Replace acts on every ".xml" in the path, so "NFSe_X.xml" becomes
            // "NFSe_X_Assinado.xml".
            string result = fileNameXml.Replace(".xml", "_Assinado.xml");

            XmlDocument doc = new XmlDocument();
            // Whitespace nodes are dropped on load, and the signature is computed over that DOM,
            // so the saved file must be compact as well.
            doc.PreserveWhitespace = false;
            doc.Load(fileNameXml);

            // Namespace do ABRASF
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("ns", "http://www.abrasf.org.br/nfse.xsd");

            // The match needs the element to be in the NFSe namespace; an element without that
            // namespace is not found and is left unsigned without an error.
            XmlNodeList nodes = doc.SelectNodes("//ns:InfDeclaracaoPrestacaoServico", nsmgr);
            foreach (XmlNode node in nodes)
            {
                SignedXml signedXml = new SignedXml((XmlElement)node);
                // A new SignedXml per node keeps each signature tied to one element and one
                // reference.
                signedXml.SigningKey = _certificadoDigital.GetRSAPrivateKey();

                // ID do elemento
                string id = ((XmlElement)node).GetAttribute("Id");
                // An element with no Id cannot be referenced by URI, so it is skipped and left
                // unsigned.
                if (string.IsNullOrEmpty(id))
                {
                    continue;
                }

                Reference reference = new Reference();
                reference.Uri = "#" + id;
                // The enveloped transform comes first so that any Signature inside the referenced
                // element is removed before C14N canonicalization and hashing.
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                reference.AddTransform(new XmlDsigC14NTransform());

                // SHA-1 (NFSe Abrasf)
                reference.DigestMethod = "http://www.w3.org/2000/09/xmldsig#sha1";
                signedXml.AddReference(reference);
                // The digest and signature algorithms are both SHA-1 based and are set before
                // ComputeSignature, which reads them.
                signedXml.SignedInfo.SignatureMethod = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";

                // KeyInfo
                KeyInfo keyInfo = new KeyInfo();
                // Embeds the certificate so that a receiver can check the signature without a
                // separate key; ValidarAssinatura relies on this.
                keyInfo.AddClause(new KeyInfoX509Data(_certificadoDigital));
                signedXml.KeyInfo = keyInfo;

                // Assinatura
                signedXml.ComputeSignature();

                XmlElement signature = signedXml.GetXml();

                // Inserir dentro do Rps
                XmlNode rpsNode = node.ParentNode;
                // The signature goes into the parent Rps after the signed element, not inside it,
                // so the signed element itself is not changed after hashing.
                rpsNode.AppendChild(signature);
            }

            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Encoding = new UTF8Encoding(false), // UTF-8 sem BOM
                Indent = false,                     // Não indenta (tudo na mesma linha)
                NewLineHandling = NewLineHandling.None // Sem quebra de linhas
            };

            // Written without indentation or newline changes, so a reader that keeps whitespace
            // sees the same content that was hashed.
            using (XmlWriter writer = XmlWriter.Create(result, settings))
            {
                doc.Save(writer);
            }

            return result;
        }

        /// <summary>
        /// Wraps a signed file in a gerarNfse SOAP call with credentials, writes a copy with the
        /// password masked to "_Envio", posts it to _urlBase, and writes the raw response to
        /// "_Retorno", whose path it returns.
        /// </summary>
        public string EnvioNFSe_Enviar(string fileNameXml)
        {
            // Taking the signed file's name, "NFSe_X_Assinado.xml" gives
            // "NFSe_X_Assinado_Envio.xml" and "NFSe_X_Assinado_Retorno.xml".
            string fileNameXmlEnvio = fileNameXml.Replace(".xml", "_Envio.xml");
            string fileNameXmlRetorno = fileNameXml.Replace(".xml", "_Retorno.xml");

            // LER O XML
            string bodyXml = "";
            using (var reader = new StreamReader(fileNameXml, Encoding.UTF8))
            {
                bodyXml = reader.ReadToEnd();

                // 🔹 Remover qualquer declaração de encoding/versão antiga
                if (bodyXml.StartsWith("<?xml"))
                {
                    // The XML declaration cannot appear inside the SOAP body. For example, '<?xml
                    // version="1.0" encoding="utf-8"?>' has "?>" at index 36, so Substring(38)
                    // keeps only the root element.
                    int index = bodyXml.IndexOf("?>");
                    if (index != -1)
                        bodyXml = bodyXml.Substring(index + 2).Trim();
                }
            }

            // MONTAR O XML DE ENVIO
            var xmlSend =
$@"
<soapenv:Envelope xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:ws=""http://ws.issweb.fiorilli.com.br/"" xmlns:nfse=""http://www.abrasf.org.br/nfse.xsd"" xmlns:xd=""http://www.w3.org/2000/09/xmldsig#"">
<soapenv:Header/>
<soapenv:Body>
<ws:gerarNfse>
{bodyXml}
<username>{System.Security.SecurityElement.Escape(_usuario)}</username>
<password>{System.Security.SecurityElement.Escape(_senha)}</password>
</ws:gerarNfse>
</soapenv:Body>
</soapenv:Envelope>
";

            // ARQUIVO DE ENVIO
            StreamWriter sw = new StreamWriter(fileNameXmlEnvio);
            // The replaced text is built with the same escaping as the envelope, so the match is
            // exact and only the copy written to disk is masked; the full password is still sent.
            sw.Write(xmlSend.Replace("<password>" + System.Security.SecurityElement.Escape(_senha) + "</password>", "<password>****</password>"));
            sw.Close();

            HttpClient httpClient = new HttpClient();
            // The request is sent as text/xml with an explicit utf-8 charset.
            var content = new StringContent(xmlSend.ToString(), Encoding.UTF8, "text/xml");
            content.Headers.ContentType.CharSet = "utf-8";
            HttpResponseMessage response = httpClient.PostAsync(_urlBase, content).Result;
            // The body is read whatever the status code, so SOAP faults with an error status are
            // also saved for ValidarRetorno to parse.
            string responseContent = response.Content.ReadAsStringAsync().Result;

            // ARQUIVO DE RETORNO
            sw = new StreamWriter(fileNameXmlRetorno)  ;
            sw.Write(responseContent.ToString());
            sw.Close();

            return fileNameXmlRetorno;
        }

        /// <summary>
        /// Deserializes a saved SOAP response and maps it to NfeRetornoEnvio, checking a fault,
        /// then the error message list, then the issued NFSe. A response that matches none of them
        /// returns an empty result.
        /// </summary>
        public NfeRetornoEnvio EnvioNFSe_ValidarRetorno(string fileNameXml)
        {
            NfeRetornoEnvio semResultado = new NfeRetornoEnvio();

            // The raw text is kept and copied into ConteudoXml on every branch that fills the
            // result.
            string fileContent = File.ReadAllText(fileNameXml);

            XmlSerializer serializer = new XmlSerializer(typeof(Envelope));
            var reader = new StringReader(fileContent);
            Envelope result = (Envelope)serializer.Deserialize(reader);

            // A SOAP fault has no correction text, so Correcao is set to an empty string.
            if (result.Body.Fault != null)
            {
                Fault modelFault = result.Body.Fault;

                semResultado.Autorizada = false;
                semResultado.Motivo = modelFault.Faultstring;
                semResultado.Codigo = modelFault.Faultcode;
                semResultado.Correcao = "";
                semResultado.ConteudoXml = fileContent;
                semResultado.FileNameXml = fileNameXml;

                return semResultado;
            }
            else if (result.Body.GerarNfseResponse.GerarNfseResposta.ListaMensagemRetorno != null)
            {
                // When the message list is present, the note is reported as not authorized even if
                // a ListaNfse is also present, because this branch is checked first.
                ZenlaNix.Nfe.NFSe.Abrasf.Models.Response.MensagemRetorno modelMensagemRetorno = result.Body.GerarNfseResponse.GerarNfseResposta.ListaMensagemRetorno.MensagemRetorno;

                semResultado.Autorizada = false;
                semResultado.Motivo = modelMensagemRetorno.Mensagem;
                semResultado.Codigo = modelMensagemRetorno.Codigo;
                semResultado.Correcao = modelMensagemRetorno.Correcao;
                semResultado.ConteudoXml = fileContent;
                semResultado.FileNameXml = fileNameXml;

                return semResultado;
            }
            else if (result.Body.GerarNfseResponse.GerarNfseResposta.ListaNfse != null)
            {
                // The verification code, number, Id and RPS number of the issued note are the
                // values DownloadNFSe later takes as protocolo, notaFiscal and chaveacesso.
                ZenlaNix.Nfe.NFSe.Abrasf.Models.Response.Nfse nfse = result.Body.GerarNfseResponse.GerarNfseResposta.ListaNfse.CompNfse.Nfse;

                semResultado.Autorizada = true;
                semResultado.ProtocoloAutorizacao = nfse.InfNfse.CodigoVerificacao;
                semResultado.DataAutorizacao = nfse.InfNfse.DataEmissao;
                semResultado.NumeroNotaFiscal = nfse.InfNfse.Numero;
                semResultado.ChaveDeAcesso = nfse.InfNfse.Id;
                semResultado.NumeroRps = nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero;
                semResultado.ConteudoXml = fileContent;
                semResultado.FileNameXml = fileNameXml;

                return semResultado;
            }
            else
            {
                // Autorizada keeps its default value, and ConteudoXml and FileNameXml are not
                // filled in.
                return semResultado;
            }

        }

        /// <summary>
        /// Builds a CancelarNfseEnvio for one note, sanitizes it, serializes it to a timestamped
        /// file and rewrites it compactly. No Rps namespace step is needed here, unlike issuing.
        /// </summary>
        public string CancelarNFSe_CriarXml(long notaFiscal, string cnpjEmitente, string insMunicipal, long codigoCidadeIbge)
        {
            string fileName = string.Format(@"c:\temp\uninfe\envio\NFSe_Cancelamento_{0}_{1}.xml", notaFiscal, DateTime.Now.ToString("yyyyMMdd-HHmmss"));

            CancelarNfseEnvio file = new CancelarNfseEnvio();
            // CancelarNFSe_AssinarXml signs this element through "#" plus this Id, which is built
            // only from the CNPJ, so cancellations from the same issuer share it.
            file.Pedido.InfPedidoCancelamento.Id = "Cancelamento_" + cnpjEmitente;
            file.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero = notaFiscal;
            file.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CpfCnpj.Cnpj = cnpjEmitente;
            file.Pedido.InfPedidoCancelamento.IdentificacaoNfse.InscricaoMunicipal = insMunicipal;
            file.Pedido.InfPedidoCancelamento.IdentificacaoNfse.CodigoMunicipio = codigoCidadeIbge;
            // Every cancellation is sent with the ServicoNaoPrestado reason; no other code can be
            // chosen through this method.
            file.Pedido.InfPedidoCancelamento.CodigoCancelamento = Ambiente.TipoCancelamentoNFSe.ServicoNaoPrestado.GetDBInt32();
            UtilitariosConversao.SanitizarStringsRecursivo(file);

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "http://www.abrasf.org.br/nfse.xsd");
            XmlSerializer xs = new XmlSerializer(file.GetType());
            var utf8NoBom = new UTF8Encoding(false);
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            using (StreamWriter writer = new StreamWriter(fs, utf8NoBom))
            {
                xs.Serialize(writer, file, ns);
            }

            XmlDocument doc = new XmlDocument();

            // The load and save only compact the serialized output; the DOM content is not
            // changed.
            doc.Load(fileName);

            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Encoding = new UTF8Encoding(false), // UTF-8 sem BOM
                Indent = false,                     // Não indenta (tudo na mesma linha)
                NewLineHandling = NewLineHandling.None // Sem quebra de linhas
            };

            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                doc.Save(writer);
            }

            return fileName;
        }

        /// <summary>
        /// Same signing flow as EnvioNFSe_AssinarXml, but it targets InfPedidoCancelamento and
        /// appends each signature to the enclosing Pedido.
        /// </summary>
        public string CancelarNFSe_AssinarXml(string fileNameXml)
        {
            string result = fileNameXml.Replace(".xml", "_Assinado.xml");

            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = false;
            doc.Load(fileNameXml);

            // Namespace do ABRASF
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("ns", "http://www.abrasf.org.br/nfse.xsd");

            XmlNodeList nodes = doc.SelectNodes("//ns:InfPedidoCancelamento", nsmgr);
            foreach (XmlNode node in nodes)
            {
                SignedXml signedXml = new SignedXml((XmlElement)node);
                signedXml.SigningKey = _certificadoDigital.GetRSAPrivateKey();

                // ID do elemento
                string id = ((XmlElement)node).GetAttribute("Id");
                // An InfPedidoCancelamento without an Id is skipped and left unsigned.
                if (string.IsNullOrEmpty(id))
                {
                    continue;
                }

                Reference reference = new Reference();
                reference.Uri = "#" + id;
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                reference.AddTransform(new XmlDsigC14NTransform());

                // SHA-1 (NFSe Abrasf)
                reference.DigestMethod = "http://www.w3.org/2000/09/xmldsig#sha1";
                signedXml.AddReference(reference);
                signedXml.SignedInfo.SignatureMethod = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";

                // KeyInfo
                KeyInfo keyInfo = new KeyInfo();
                keyInfo.AddClause(new KeyInfoX509Data(_certificadoDigital));
                signedXml.KeyInfo = keyInfo;

                // Assinatura
                signedXml.ComputeSignature();

                XmlElement signature = signedXml.GetXml();

                // Inserir dentro do Pedido
                XmlNode rpsNode = node.ParentNode;
                // The signature becomes a sibling of InfPedidoCancelamento inside Pedido.
                rpsNode.AppendChild(signature);
            }

            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Encoding = new UTF8Encoding(false), // UTF-8 sem BOM
                Indent = false,                     // Não indenta (tudo na mesma linha)
                NewLineHandling = NewLineHandling.None // Sem quebra de linhas
            };

            using (XmlWriter writer = XmlWriter.Create(result, settings))
            {
                doc.Save(writer);
            }

            return result;
        }

        /// <summary>
        /// Same flow as EnvioNFSe_Enviar, but the body goes inside a cancelarNfse element, and the
        /// envelope does not declare the nfse prefix.
        /// </summary>
        public string CancelarNFSe_Enviar(string fileNameXml)
        {
            string fileNameXmlEnvio = fileNameXml.Replace(".xml", "_Envio.xml");
            string fileNameXmlRetorno = fileNameXml.Replace(".xml", "_Retorno.xml");

            // LER O XML
            string bodyXml = "";
            using (var reader = new StreamReader(fileNameXml, Encoding.UTF8))
            {
                bodyXml = reader.ReadToEnd();

                // 🔹 Remover qualquer declaração de encoding/versão antiga
                if (bodyXml.StartsWith("<?xml"))
                {
                    // Same declaration stripping as in EnvioNFSe_Enviar.
                    int index = bodyXml.IndexOf("?>");
                    if (index != -1)
                        bodyXml = bodyXml.Substring(index + 2).Trim();
                }
            }

            // MONTAR O XML DE ENVIO
            var xmlSend =
$@"
<soapenv:Envelope xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:ws=""http://ws.issweb.fiorilli.com.br/"" xmlns:xd=""http://www.w3.org/2000/09/xmldsig#"">
<soapenv:Header/>
<soapenv:Body>
<ws:cancelarNfse>
{bodyXml}
<username>{System.Security.SecurityElement.Escape(_usuario)}</username>
<password>{System.Security.SecurityElement.Escape(_senha)}</password>
</ws:cancelarNfse>
</soapenv:Body>
</soapenv:Envelope>
";

            // ARQUIVO DE ENVIO
            StreamWriter sw = new StreamWriter(fileNameXmlEnvio);
            // Only the saved copy is masked; the request that is posted carries the real password.
            sw.Write(xmlSend.Replace("<password>" + System.Security.SecurityElement.Escape(_senha) + "</password>", "<password>****</password>"));
            sw.Close();

            HttpClient httpClient = new HttpClient();
            var content = new StringContent(xmlSend.ToString(), Encoding.UTF8, "text/xml");
            content.Headers.ContentType.CharSet = "utf-8";
            HttpResponseMessage response = httpClient.PostAsync(_urlBase, content).Result;
            string responseContent = response.Content.ReadAsStringAsync().Result;

            // ARQUIVO DE RETORNO
            sw = new StreamWriter(fileNameXmlRetorno);
            sw.Write(responseContent.ToString());
            sw.Close();

            return fileNameXmlRetorno;
        }

        /// <summary>
        /// Reads a cancellation response. It handles a fault first, then any GerarNfseResponse
        /// shape, then CancelarNfseResponse, and returns an empty result when none match.
        /// </summary>
        public NfeRetornoEnvio CancelarNFSe_ValidarRetorno(string fileNameXml)
        {
            NfeRetornoEnvio semResultado = new NfeRetornoEnvio();

            string fileContent = File.ReadAllText(fileNameXml);

            XmlSerializer serializer = new XmlSerializer(typeof(Envelope));
            var reader = new StringReader(fileContent);
            Envelope result = (Envelope)serializer.Deserialize(reader);

            if (result.Body.Fault != null)
            {
                Fault modelFault = result.Body.Fault;

                semResultado.Autorizada = false;
                semResultado.Motivo = modelFault.Faultstring;
                semResultado.Codigo = modelFault.Faultcode;
                semResultado.Correcao = "";
                semResultado.ConteudoXml = fileContent;
                semResultado.FileNameXml = fileNameXml;

                return semResultado;
            }
            else
            {
                // Each response type is null-checked here before its inner lists are read.
                if (result.Body.GerarNfseResponse != null)
                {
                    if (result.Body.GerarNfseResponse.GerarNfseResposta.ListaMensagemRetorno != null)
                    {
                        ZenlaNix.Nfe.NFSe.Abrasf.Models.Response.MensagemRetorno modelMensagemRetorno = result.Body.GerarNfseResponse.GerarNfseResposta.ListaMensagemRetorno.MensagemRetorno;

                        semResultado.Autorizada = false;
                        semResultado.Motivo = modelMensagemRetorno.Mensagem;
                        semResultado.Codigo = modelMensagemRetorno.Codigo;
                        semResultado.Correcao = modelMensagemRetorno.Correcao;
                        semResultado.ConteudoXml = fileContent;
                        semResultado.FileNameXml = fileNameXml;

                        return semResultado;
                    }
                    else if (result.Body.GerarNfseResponse.GerarNfseResposta.ListaNfse != null)
                    {
                        ZenlaNix.Nfe.NFSe.Abrasf.Models.Response.Nfse nfse = result.Body.GerarNfseResponse.GerarNfseResposta.ListaNfse.CompNfse.Nfse;

                        semResultado.Autorizada = true;
                        semResultado.ProtocoloAutorizacao = nfse.InfNfse.CodigoVerificacao;
                        semResultado.DataAutorizacao = nfse.InfNfse.DataEmissao;
                        semResultado.NumeroNotaFiscal = nfse.InfNfse.Numero;
                        semResultado.ChaveDeAcesso = nfse.InfNfse.Id;
                        semResultado.NumeroRps = nfse.InfNfse.DeclaracaoPrestacaoServico.InfDeclaracaoPrestacaoServico.Rps.IdentificacaoRps.Numero;
                        // This branch marks the note as cancelled even though the content has the
                        // shape of an issue response.
                        semResultado.Motivo = "NFSe Cancelada com Sucesso";
                        semResultado.ConteudoXml = fileContent;
                        semResultado.FileNameXml = fileNameXml;

                        return semResultado;
                    }
                }

                if (result.Body.CancelarNfseResponse != null)
                {
                    if (result.Body.CancelarNfseResponse.CancelarNfseResposta.ListaMensagemRetorno != null)
                    {
                        ZenlaNix.Nfe.NFSe.Abrasf.Models.Response.MensagemRetorno modelMensagemRetorno = result.Body.CancelarNfseResponse.CancelarNfseResposta.ListaMensagemRetorno.MensagemRetorno;

                        semResultado.Autorizada = false;
                        semResultado.Motivo = modelMensagemRetorno.Mensagem;
                        semResultado.Codigo = modelMensagemRetorno.Codigo;
                        semResultado.Correcao = modelMensagemRetorno.Correcao;
                        semResultado.ConteudoXml = fileContent;
                        semResultado.FileNameXml = fileNameXml;

                        return semResultado;
                    }
                    else if (result.Body.CancelarNfseResponse.CancelarNfseResposta.RetCancelamento != null)
                    {
                        // A confirmed cancellation sets Autorizada to true, so for this method
                        // true means the cancellation was accepted.
                        ZenlaNix.Nfe.NFSe.Abrasf.Models.Response.Confirmacao modelMensagemRetorno = result.Body.CancelarNfseResponse.CancelarNfseResposta.RetCancelamento.NfseCancelamento.Confirmacao;

                        semResultado.Autorizada = true;
                        semResultado.NumeroNotaFiscal = modelMensagemRetorno.Pedido.InfPedidoCancelamento.IdentificacaoNfse.Numero;
                        semResultado.DataAutorizacao = modelMensagemRetorno.DataHora;
                        // The protocol is built from the note number passed through
                        // GetSomenteNumero(8), "_", and the confirmation time as yyyyMMddHHmmss.
                        semResultado.ProtocoloAutorizacao = semResultado.NumeroNotaFiscal.GetSomenteNumero(8) + "_" + semResultado.DataAutorizacao.ToString("yyyyMMddHHmmss");
                        semResultado.ConteudoXml = fileContent;
                        semResultado.FileNameXml = fileNameXml;

                        return semResultado;
                    }
                }


                // Reached when the response has none of the expected lists; Autorizada stays at
                // its default value.
                return semResultado;
            }

        }

        /// <summary>
        /// Checks every XML-DSig Signature in a file against its parent element and returns one
        /// line per signature, numbered from 1, or an empty string when there are none.
        /// </summary>
        public string ValidarAssinatura(string fileNameXml)
        {
            string resultadoReton = "";

            XmlDocument doc = new XmlDocument();
            // Whitespace is preserved here, which only matches the signing result because the
            // signed file was saved without indentation.
            doc.PreserveWhitespace = true;
            doc.Load(fileNameXml);

            XmlNodeList xmlNodeList = doc.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#");

            int i = 1;
            foreach (XmlElement xmlElement in xmlNodeList)
            {
                // The parent element gives the SignedXml the document context it needs to resolve
                // the "#Id" reference.
                SignedXml signedXml = new SignedXml(xmlElement.ParentNode as XmlElement);
                signedXml.LoadXml(xmlElement);
                // With no key argument, the check uses the key from the certificate embedded in
                // KeyInfo, so the result shows the content is intact but not who issued the
                // certificate.
                bool result = signedXml.CheckSignature();

                // For example, two signatures where the second fails give "Assinatura 1: VÁLIDA ✅"
                // and "Assinatura 2: INVÁLIDA ❌", each followed by CRLF.
                resultadoReton += $"Assinatura {i}: {(result ? "VÁLIDA ✅" : "INVÁLIDA ❌")}\r\n";

                i++;
            }

            return resultadoReton;
        }

        /// <summary>
        /// Validates an XML file against an XSD and throws on the first problem; it returns without
        /// checking anything if either file is missing.
        /// </summary>
        public void ValidarXmlComXsd(string caminhoXml, string caminhoXsd)
        {
            if (!System.IO.File.Exists(caminhoXml))
            {
                return;
            }

            if (!System.IO.File.Exists(caminhoXsd))
            {
                return;
            }

            // Cria o schema set com o XSD
            XmlSchemaSet schemaSet = new XmlSchemaSet();
            // A null target namespace makes the schema set take the namespace declared in the XSD.
            schemaSet.Add(null, caminhoXsd);

            // Configura o validador
            XmlReaderSettings settings = new XmlReaderSettings
            {
                ValidationType = ValidationType.Schema,
                Schemas = schemaSet,
                ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessIdentityConstraints
            };

            // Warnings are reported too because of ReportValidationWarnings, so a warning also
            // stops validation with an exception.
            settings.ValidationEventHandler += (sender, args) =>
            {
                throw new Exception($"Erro de validação: {args.Message}");
            };

            // Cria o leitor XML
            XmlReader reader = XmlReader.Create(caminhoXml, settings);

            // Executa a leitura e valida
            try
            {
                // Validation happens while the reader moves forward, so the whole document has to
                // be read through.
                while (reader.Read()) { }
            }
            catch (XmlException ex)
            {
                // Only parse errors are wrapped here; exceptions thrown by the validation handler
                // pass through unchanged.
                throw new Exception($"Erro de leitura XML: {ex.Message}");
            }
        }
    }
}
