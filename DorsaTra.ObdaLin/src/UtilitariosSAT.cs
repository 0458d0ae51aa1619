/*
 * Builds, stores, reads and prints the XML of SAT fiscal coupons (model 59); NF-e (55) and NFC-e
 * (65) keys are also accepted when storage paths are derived. GerarChaveAcessoSat and
 * GerarChaveAcessoNFCe produce a 43-digit key body plus a check digit. MontaFileNameXml later
 * reads the model code, yyMM and CNPJ back out of those same positions to choose a folder, and
 * both Salvar methods write through it. ExportaDadosVenda and ExportaDadosCancelamento turn sale
 * and cancellation models into XML files under C:\DorsaTra\Temp and return the text, while
 * ConverteParaNotaFiscal loads a SAT XML into a NotaFiscal. The printing methods copy XML text to
 * a temp file and start an external unidanfe.exe with switches for printer, logo and layout; every
 * member is static and no state is shared.
 */
namespace DorsaTra.ObdaLin.Sat
{
    using System;
    using System.Xml;
    using DorsaTra.SydeLix;
    using System.Linq;
    using System.Text;
    using DorsaTra.TorlaLor;
    using System.Diagnostics;
    using System.IO;

    public class UtilitariosSAT
    {
        /// <summary>
        /// Returns the full path for a stored XML and creates its folder as a side effect. The key
        /// is reduced to digits first, so a key with a letter prefix still parses. A key with fewer
        /// than 22 digits makes Substring throw before the model check is reached.
        /// </summary>
        public static string MontaFileNameXml(string pastaArmazenamento, string chaveAcesso, bool cancelamento)
        {
            string tipoDocumento = "";
            // Digits 20-21 of the key hold the model code that the key generators below write
            // ("59" for SAT, "65" for NFC-e). A model other than 55, 59 or 65 leaves tipoDocumento
            // empty and raises the error below.
            int tipo = ConversaoObjetos.GetDBInt32(ConversaoObjetos.GetSomenteNumero(chaveAcesso).Substring(20, 2));

            if (tipo == 65) tipoDocumento = "nfce";
            if (tipo == 55) tipoDocumento = "nfe";
            if (tipo == 59) tipoDocumento = "sat";

            if (tipoDocumento.IsNullOrEmpty(true))
                throw new TorlaLorError("Tipo de documento fiscal não identificado na chave de acesso.");
            

            // Digits 6-19 are the emitter CNPJ, so files of different companies go to separate
            // folders.
            string cnpj = ConversaoObjetos.GetSomenteNumero(chaveAcesso).Substring(6, 14);
            string chave = ConversaoObjetos.GetSomenteNumero(chaveAcesso);
            // Digits 2-5 are yyMM; prefixing "20" turns "2403" into the folder name "202403".
            string anoMes = "20" + chave.Substring(2, 4);
            string iniCFe = tipo == 59 ? "CFe" : "";
            string finCanc = cancelamento ? "-canc" : "-procnfe";
            // SAT files get the "CFe" prefix and no suffix. For a SAT key the sale and the
            // cancellation therefore map to the same path, and the later save replaces the earlier
            // file. NF-e and NFC-e files end in "-procnfe" or "-canc" instead.
            if (tipo == 59) finCanc = "";
            // Example for a SAT key: pasta\<cnpj>\sat\202403\CFe<key>.xml. The directories are
            // created here when missing (with the system's separator, as Mono writes the file).
            string pastaXml = pastaArmazenamento + "\\" + cnpj + "\\" + tipoDocumento + "\\" + anoMes;           
            Directory.CreateDirectory(pastaXml.Replace('\\', Path.DirectorySeparatorChar));

            // Example for an NF-e cancellation: pasta\<cnpj>\nfe\202403\<key digits>-canc.xml.
            return pastaXml + "\\" + iniCFe + chave + finCanc + ".xml";
        }

        /// <summary>
        /// Reads the whole file as text and hands it to ImprimirCupomUnidanfe, which writes the
        /// text again to a temp file; formato passes through unchanged.
        /// </summary>
        public static void ImprimirCupomUnidanfeXml(string fileNameXml, string impressora, string logotipo, string formato = "")
        {
            // StreamReader decodes as UTF-8 unless a byte order mark says otherwise; a missing
            // file throws FileNotFoundException here.
            StreamReader reader = new StreamReader(fileNameXml);
            string dadosXml = reader.ReadToEnd();
            reader.Close();
            reader.Dispose();
            ImprimirCupomUnidanfe(dadosXml, impressora, logotipo, formato);
        }
        /// <summary>
        /// Same reading step as ImprimirCupomUnidanfeXml, but it ends in the preview path, which
        /// uses the v=1 m=0 switches.
        /// </summary>
        public static void VisualizarCupomUnidandeXml(string fileNameXml, string impressora, string logotipo, string formato = "")
        {
            StreamReader reader = new StreamReader(fileNameXml);
            string dadosXml = reader.ReadToEnd();
            reader.Close();
            reader.Dispose();
            VisualizarCupomUnidanfe(dadosXml, impressora, logotipo, formato);
        }

        /// <summary>
        /// Sends the XML to unidanfe.exe in print mode. An empty printer name turns the call into a
        /// preview on the default printer instead.
        /// </summary>
        public static void ImprimirCupomUnidanfe(string dadosXml, string impressora, string logotipo, string formatoUnidanfe = "")
        {
            // The executable path is fixed, and its absence is reported before any temp file is
            // written.
            if (!File.Exists("c:\\unimake\\uninfe\\unidanfe.exe")) throw new TorlaLorError("Aplicação de impressão não existe");

            if (string.IsNullOrEmpty(impressora))
            {
                // With no printer given, the default printer is looked up and the request becomes
                // a preview; formatoUnidanfe is replaced by an empty string on this path.
                impressora = UtilitariosImpressora.GetImpressoraPadrao();
                VisualizarCupomUnidanfe(dadosXml, impressora, logotipo, "");
            }
            else
            {

                // A new GUID per call gives each print its own temp file.
                string fileName = string.Format("{0}\\{1}.xml", Path.GetTempPath(), Guid.NewGuid());
                StreamWriter writer = new StreamWriter(fileName);
                writer.Write(dadosXml);
                writer.Close();
                writer.Dispose();

                // Switches: a= is the XML path, L= the logo, i= the printer and c= the layout.
                // Each value is wrapped in quotes after its own quotes are stripped, so it cannot
                // end the quoting early. Example: a="...\x.xml" i="Caixa1" v=0 m=1.
                string xmSwitch = "a=\"" + fileName + "\" ";
                if (!string.IsNullOrEmpty(logotipo)) xmSwitch = xmSwitch + "L=\"" + logotipo.Replace("\"", "") + "\" ";
                // In this branch impressora is never empty, so v=0 m=1 is always appended.
                if (!string.IsNullOrEmpty(impressora)) xmSwitch = xmSwitch + "i=\"" + impressora.Replace("\"", "") + "\" v=0 m=1 ";
                if (!string.IsNullOrEmpty(formatoUnidanfe)) xmSwitch = xmSwitch + "c=\"" + formatoUnidanfe.Replace("\"", "") + "\" ";             
                // Process.Start returns without waiting for unidanfe to finish.
                Process.Start("c:\\unimake\\uninfe\\unidanfe.exe", xmSwitch);
            }
        }

        /// <summary>
        /// Preview variant: it always writes the temp file. When a printer is named it adds v=1 m=0
        /// in place of print mode's v=0 m=1; with no printer name, neither flag is passed.
        /// </summary>
        public static void VisualizarCupomUnidanfe(string dadosXml, string impressora, string logotipo, string formatoUnidanfe = "")
        {
            if (!File.Exists("c:\\unimake\\uninfe\\unidanfe.exe")) throw new TorlaLorError("Aplicação de impressão não existe");

            // Each call writes a new GUID-named file in the user temp folder.
            string fileName = string.Format("{0}\\{1}.xml", Path.GetTempPath(), Guid.NewGuid());
            StreamWriter writer = new StreamWriter(fileName);
            writer.Write(dadosXml);
            writer.Close();
            writer.Dispose();

            string xmSwitch = "a=\"" + fileName + "\" ";
            if (!string.IsNullOrEmpty(logotipo)) xmSwitch = xmSwitch + "L=\"" + logotipo.Replace("\"", "") + "\" ";
            if (!string.IsNullOrEmpty(impressora)) xmSwitch = xmSwitch + "i=\"" + impressora.Replace("\"", "") + "\" v=1 m=0 ";
            if (!string.IsNullOrEmpty(formatoUnidanfe)) xmSwitch = xmSwitch + "c=\"" + formatoUnidanfe.Replace("\"", "") + "\" ";
            Process.Start("c:\\unimake\\uninfe\\unidanfe.exe", xmSwitch);
        }

        /// <summary>
        /// Loads a SAT CFe XML from disk into a NotaFiscal after checking that the emitter CNPJ in
        /// the file matches cnpjEmissor. The path CFe/infCFe/... is walked with indexers, so a
        /// missing element anywhere along it throws NullReferenceException rather than a
        /// TorlaLorError.
        /// </summary>
        public static NotaFiscal ConverteParaNotaFiscal(string fileNameXml, string cnpjEmissor)
        {
            NotaFiscal objNotaFiscal = new NotaFiscal();

            XmlDocument doc = new XmlDocument();
            doc.Load(fileNameXml);

            string cnpj = UtilitariosXml.GetDadosNode_String(doc["CFe"]["infCFe"]["emit"]["CNPJ"]);
            // Both sides go through the same GetSomenteNumero call with width 14 before being
            // compared, so they are judged in the same form.
            if (ConversaoObjetos.GetSomenteNumero(cnpj, 14) != ConversaoObjetos.GetSomenteNumero(cnpjEmissor, 14))
                throw new TorlaLorError("ARQUIVO SAT NÃO PERTENCE A EMPRESA");

            // The substrings below read dEmi as yyyyMMdd and hEmi as HHmmss.
            string dataDocumento = UtilitariosXml.GetDadosNode_String(doc["CFe"]["infCFe"]["ide"]["dEmi"]);
            string horaDocumento = UtilitariosXml.GetDadosNode_String(doc["CFe"]["infCFe"]["ide"]["hEmi"]);
           
            string cnf = UtilitariosXml.GetDadosNode_String(doc["CFe"]["infCFe"]["ide"]["cNF"]);
            string numeroDoc = UtilitariosXml.GetDadosNode_String(doc["CFe"]["infCFe"]["ide"]["nCFe"]);

            string tipoDocTomador = string.Empty;
            string docTomador = string.Empty;
            // dest must be present, even when empty. A CPF takes precedence over a CNPJ; with
            // neither, both tomador fields stay empty strings.
            if (doc["CFe"]["infCFe"]["dest"]["CPF"] != null)
            {
                tipoDocTomador = "F";
                docTomador = UtilitariosXml.GetDadosNode_String(doc["CFe"]["infCFe"]["dest"]["CPF"]);
            }
            else if (doc["CFe"]["infCFe"]["dest"]["CNPJ"] != null)
            {
                tipoDocTomador = "J";
                docTomador = UtilitariosXml.GetDadosNode_String(doc["CFe"]["infCFe"]["dest"]["CNPJ"]);            
            }

            // Example: dEmi "20240315" and hEmi "143005" give 2024-03-15 14:30:05. Values shorter
            // than 8 and 6 characters throw in Substring, and out-of-range parts throw in the
            // DateTime constructor.
            DateTime dtEmissao = new DateTime(
                ConversaoObjetos.GetDBInt32(dataDocumento.Substring(0, 4)),
                ConversaoObjetos.GetDBInt32(dataDocumento.Substring(4, 2)),
                ConversaoObjetos.GetDBInt32(dataDocumento.Substring(6, 2)),
                ConversaoObjetos.GetDBInt32(horaDocumento.Substring(0, 2)),
                ConversaoObjetos.GetDBInt32(horaDocumento.Substring(2, 2)),
                ConversaoObjetos.GetDBInt32(horaDocumento.Substring(4, 2))
                );

            // ChaveAcesso keeps the Id attribute exactly as written, including the "CFe" prefix
            // that the Substring further down accounts for.
            objNotaFiscal.ChaveAcesso = UtilitariosXml.GetDadosNodeAtribute_String(doc["CFe"]["infCFe"], "Id");
            objNotaFiscal.QrCode = UtilitariosXml.GetDadosNode_String(doc["CFe"]["infCFe"]["ide"]["assinaturaQRCODE"]);           
            // vCFe ("3.06") is read with the dot as the decimal separator, whatever the culture.
            objNotaFiscal.Valor = UtilitariosXml.GetDadosNode_Decimal(doc["CFe"]["infCFe"]["total"]["vCFe"]);
            // The emission date and time are stored as the authorization date.
            objNotaFiscal.DataAutorizacao = dtEmissao;
            objNotaFiscal.Documento = ConversaoObjetos.GetDBInt64(numeroDoc);
            objNotaFiscal.DocumentoEmpresa = docTomador;
            // TipoDocumento is fixed to "SAT" because this method reads only the CFe layout.
            objNotaFiscal.TipoDocumento = "SAT";
            objNotaFiscal.TipoDocumentoEmpresa = tipoDocTomador;
            // Takes the six-digit cNF: index 37 of the 44-digit key, 40 of the Id attribute with its
            // "CFe" prefix. An Id shorter than 46 characters throws here.
            objNotaFiscal.IdentificacaoRegistro = objNotaFiscal.ChaveAcesso.Substring(40, 6);

            return objNotaFiscal;
        }

        /// <summary>
        /// Writes the sale XML to the path derived from the key, overwriting any existing file.
        /// MontaFileNameXml creates the target folders.
        /// </summary>
        public static void SalvarXmlVenda(string dadosVenda, string chaveAcesso, string pastaArmazenamento)
        {
            // The arguments are checked before MontaFileNameXml runs, so no folder is created for
            // an empty payload.
            if (string.IsNullOrEmpty(dadosVenda)) throw new TorlaLorError("Dados da venda invalidos para armazenamento do xml.");
            if (string.IsNullOrEmpty(chaveAcesso)) throw new TorlaLorError("Chave de acesso invalida para armazenamento do xml.");
            if (string.IsNullOrEmpty(pastaArmazenamento)) throw new TorlaLorError("Pasta de armazenamento dos xml invalida.");

            string fileName = MontaFileNameXml(pastaArmazenamento, chaveAcesso, false);

            // StreamWriter with no encoding argument writes UTF-8 without a byte order mark.
            StreamWriter writer = new StreamWriter(fileName);
            writer.Write(dadosVenda);
            writer.Close();
            writer.Dispose();
        }
        /// <summary>
        /// Same as SalvarXmlVenda but with the cancellation flag set, which selects the "-canc"
        /// suffix for NF-e and NFC-e keys. For SAT keys this gives the path the sale used, so that
        /// file is replaced.
        /// </summary>
        public static void SalvarXmlCancelamento(string dadosCancelamento, string chaveAcesso, string pastaArmazenamento)
        {
            if (string.IsNullOrEmpty(dadosCancelamento)) throw new TorlaLorError("Dados do cancelamento invalidos para armazenamento do xml.");
            if (string.IsNullOrEmpty(chaveAcesso)) throw new TorlaLorError("Chave de acesso invalida para armazenamento do xml.");
            if (string.IsNullOrEmpty(pastaArmazenamento)) throw new TorlaLorError("Pasta de armazenamento dos xml invalida.");

            string fileName = MontaFileNameXml(pastaArmazenamento, chaveAcesso, true);

            StreamWriter writer = new StreamWriter(fileName);
            writer.Write(dadosCancelamento);
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Returns the field at index posicao after splitting on separador; for example ('|', 1,
        /// "a|b|c") gives "b". Null input gives an empty string, and a position past the last field
        /// throws IndexOutOfRangeException. Empty fields are kept, so "a||c" has three fields.
        /// </summary>
        public static string SepararDelimitador(char separador, int posicao, string dados)
        {
            if (dados == null) return "";
            string[] str = dados.Split(separador);
            
            return str[posicao];
        }

        /// <summary>
        /// Returns a pseudo-random value from 0 to 999998, because the bound passed to Next is
        /// exclusive; a new Random is created on every call.
        /// </summary>
        public static int GetNumeroSessao()
        {
            Random r = new Random();
            return r.Next(999999);
        }

        /// <summary>
        /// Decodes as UTF-8, so accented characters are kept. Invalid base64 throws
        /// FormatException.
        /// </summary>
        public static string Base64ToString(string base64)
        {
            byte[] b;
            UTF8Encoding enc = new UTF8Encoding();
            b = Convert.FromBase64String(base64);
            base64 = enc.GetString(b);

            return base64;
        }

        /// <summary>
        /// Re-encodes the text as UTF-8 bytes and then decodes those bytes with Encoding.Default.
        /// Where Default is a single-byte ANSI page, ASCII text comes back unchanged but each
        /// non-ASCII character becomes one character per UTF-8 byte, so "ç" (C3 A7) becomes "Ã§".
        /// Where Default is UTF-8, the input comes back as it was.
        /// </summary>
        public static string ConverterToUTF8(string dados)
        {
            Encoding targetEncoding = Encoding.UTF8;
            byte[] myBytes1 = Encoding.Unicode.GetBytes(dados);
            byte[] mybytes2 = Encoding.Convert(Encoding.Unicode, targetEncoding, myBytes1);
            return Encoding.Default.GetString(mybytes2);
        }

        /// <summary>
        /// Builds the SAT key body from UF (2), yyMM (4), emitter CNPJ (14), model "59" (2), SAT
        /// serial (9), coupon number (6) and identification code (6), 43 digits in all, then
        /// appends the digit returned by DigitoModulo11. The model sits at digits 20-21 and the
        /// code at 37-42, the positions that MontaFileNameXml and ConverteParaNotaFiscal read back.
        /// </summary>
        public static string GerarChaveAcessoSat(DateTime dataEmissao, int codigoUf, string cnpjEmitente, long numeroSerie, long numeroCupom, long codigoIdenficacao)
        {
            string chaveTemp = 
                ConversaoObjetos.GetSomenteNumero(codigoUf, 2) +
                dataEmissao.ToString("yyMM") +
                ConversaoObjetos.GetSomenteNumero(cnpjEmitente, 14) +
                "59" +
                ConversaoObjetos.GetSomenteNumero(numeroSerie, 9) +
                ConversaoObjetos.GetSomenteNumero(numeroCupom, 6) +
                ConversaoObjetos.GetSomenteNumero(codigoIdenficacao, 6);

            int digito = ConversaoObjetos.DigitoModulo11(chaveTemp);

            return chaveTemp + digito.ToString();
        }

        /// <summary>
        /// NFC-e key body: UF (2), yyMM (4), CNPJ (14), model "65", series (3), number (9), a fixed
        /// "1" and an 8-digit code, 43 digits before the check digit. MontaFileNameXml recognizes
        /// the "65" and files the XML under nfce.
        /// </summary>
        public static string GerarChaveAcessoNFCe(DateTime dataEmissao, int codigoUf, string cnpjEmitente, long serie, long numeroNf, long codigoAletatorio)
        {
            string chaveTemp =
                ConversaoObjetos.GetSomenteNumero(codigoUf, 2) +
                dataEmissao.ToString("yyMM") +
                ConversaoObjetos.GetSomenteNumero(cnpjEmitente, 14) +
                "65" +
                ConversaoObjetos.GetSomenteNumero(serie, 3) +
                ConversaoObjetos.GetSomenteNumero(numeroNf, 9) +
                "1" + ConversaoObjetos.GetSomenteNumero(codigoAletatorio, 8);

            int digito = ConversaoObjetos.DigitoModulo11(chaveTemp);

            return chaveTemp + digito.ToString();
        }

        /// <summary>
        /// Turns a sale into the CFe input XML, writes it to a timestamped file under
        /// C:\DorsaTra\Temp, returns the file's text and reports its path through fileName. Errors
        /// raised while building the XML reach the caller unchanged.
        /// </summary>
        public static string ExportaDadosVenda(Model.DadosVendaSAT documentoFiscal, out string fileName)
        {
            string retorno = string.Empty;
            try
            {
                // A sale without the signAC value stops here, before any folder or file is
                // touched.
                if (string.IsNullOrEmpty(documentoFiscal.Certificado)) throw new TorlaLorError("Certificado SAT do emitente não cadastrado.");

                if (!Directory.Exists(@"C:\DorsaTra\Temp"))
                    Directory.CreateDirectory(@"C:\DorsaTra\Temp");

                // The name has one-second resolution, for example 20240315T143005.xml.
                fileName = @"C:\DorsaTra\Temp\" + DateTime.Now.ToString("yyyyMMddTHHmmss") + ".xml";
                // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute
                // out of the XML declaration.
                XmlTextWriter writer = new XmlTextWriter(fileName, null);
                writer.WriteStartDocument();
                writer.Formatting = Formatting.Indented;

                //INICIA GRUPO DE DOCUMENTO
                writer.WriteStartElement("CFe");

                writer.WriteStartElement("infCFe");
                writer.WriteAttributeString("versaoDadosEnt", "0.07");

                //DADOS DE IDENTIFICAÇÃO DO FISCAL
                writer.WriteStartElement("ide");             
                // In ide the CNPJ is the technical responsible's, not the emitter's. numeroCaixa
                // is fixed at "001" here, while cancellations take it from their model.
                writer.WriteElementString("CNPJ", ConversaoObjetos.GetSomenteNumero(documentoFiscal.CnpjResponsavelTecnico, 14));
                writer.WriteElementString("signAC", documentoFiscal.Certificado);
                writer.WriteElementString("numeroCaixa", "001");          
                writer.WriteEndElement();

                //DADOS DE EMISSÃO DO FISCAL
                writer.WriteStartElement("emit");               
                writer.WriteElementString("CNPJ", ConversaoObjetos.GetSomenteNumero(documentoFiscal.Emitente.Cnpj, 14));
                // IE goes through SetEspaco(12) instead of the digit filter used for the CNPJ.
                writer.WriteElementString("IE", ConversaoObjetos.GetDBString(documentoFiscal.Emitente.InsEstadual).SetEspaco(12));
                writer.WriteElementString("indRatISSQN", "N");
                writer.WriteEndElement();

                //DADOS DO DESTINATARIO
                writer.WriteStartElement("dest");
                // dest is always written, and is empty for an anonymous sale; Destinatario itself
                // must not be null. TipoDocumento "F" writes an 11-digit CPF taken from the Cnpj
                // field, and any other value writes a 14-digit CNPJ. The name is written only
                // together with a document.
                if (!string.IsNullOrEmpty(documentoFiscal.Destinatario.Cnpj))
                {
                    if (documentoFiscal.Destinatario.TipoDocumento == "F")
                        writer.WriteElementString("CPF", ConversaoObjetos.GetSomenteNumero(documentoFiscal.Destinatario.Cnpj, 11));
                    else
                        writer.WriteElementString("CNPJ", ConversaoObjetos.GetSomenteNumero(documentoFiscal.Destinatario.Cnpj, 14));
                    
                    writer.WriteElementString("xNome", documentoFiscal.Destinatario.Nome.RemoveCaracteresNFe());
                }
                writer.WriteEndElement();

                // entrega is written only when a delivery address is set. Its text fields pass
                // through RemoveCaracteresNFe, except nro and UF.
                if(documentoFiscal.Destinatario.EnderecoEntrega != null)
                {
                    writer.WriteStartElement("entrega");
                    writer.WriteElementString("xLgr", documentoFiscal.Destinatario.EnderecoEntrega.Logradouro.RemoveCaracteresNFe());
                    writer.WriteElementString("nro", documentoFiscal.Destinatario.EnderecoEntrega.Numero);
                    writer.WriteElementString("xCpl", documentoFiscal.Destinatario.EnderecoEntrega.Complemento.RemoveCaracteresNFe());
                    writer.WriteElementString("xBairro", documentoFiscal.Destinatario.EnderecoEntrega.Bairro.RemoveCaracteresNFe());
                    writer.WriteElementString("xMun", documentoFiscal.Destinatario.EnderecoEntrega.Cidade.RemoveCaracteresNFe());
                    writer.WriteElementString("UF", documentoFiscal.Destinatario.EnderecoEntrega.Uf);
                    writer.WriteEndElement();
                }

                //DADOS DOS PRODUTOS
                int contaProduto = 0;
                // Although declared outside the loop, vlrTotalProduto and vlrTotalTributo are
                // reassigned for each item and hold only the current item's values.
                decimal vlrTotalProduto = 0;
                decimal vlrTotalTributo = 0;
                // Combined federal and state rate in percent, used for the approximate tax of each
                // item and of the whole document.
                decimal atributoEmpresa = documentoFiscal.Emitente.AliquotaTributosFederais + documentoFiscal.Emitente.AliquotaTributosEstaduais;
                foreach (Model.ProdutoSAT item in documentoFiscal.Produtos)
                {
                    contaProduto++;
                    // The item value is quantity times unit price, rounded; discounts and other
                    // additions are not applied here. Example: 3 × 1.99 = 5.97, and with a
                    // combined rate of 10 the tax is 5.97 × 10 / 100 = 0.597 before rounding.
                    vlrTotalProduto = (item.Quantidade * item.PrecoUnitario).Arredondar();
                    vlrTotalTributo = (vlrTotalProduto * atributoEmpresa / 100).Arredondar();

                    writer.WriteStartElement("det");
                    // nItem counts from 1 in the order of Produtos.
                    writer.WriteAttributeString("nItem", contaProduto.ToString());
                    writer.WriteStartElement("prod");
                    writer.WriteElementString("cProd", item.Codigo);
                    writer.WriteElementString("xProd", item.Nome.RemoveCaracteresNFe());
                    writer.WriteElementString("CFOP", item.Cfop.ToString());
                    writer.WriteElementString("uCom", item.Unidade);
                    writer.WriteElementString("qCom", item.Quantidade.FormataValorNFe(4, true));
                    writer.WriteElementString("vUnCom", item.PrecoUnitario.FormataValorNFe(2, true));
                    writer.WriteElementString("indRegra", "A");
                    // vDesc and vOutro appear only for positive values; zero or negative amounts
                    // are left out.
                    if (item.Desconto > 0)
                        writer.WriteElementString("vDesc", item.Desconto.FormataValorNFe(2, true));
                    if(item.OutrosAcrescimos > 0)
                        writer.WriteElementString("vOutro", item.OutrosAcrescimos.FormataValorNFe(2, true));                                       
                    writer.WriteEndElement();

                    writer.WriteStartElement("imposto");
                    // The item's approximate tax is written only when positive, so a zero rate
                    // leaves vItem12741 out.
                    if(vlrTotalTributo > 0) writer.WriteElementString("vItem12741", vlrTotalTributo.FormataValorNFe(2, true));
                    writer.WriteStartElement("ICMS");
                    // CstIcm is parsed as an integer, so "00" and "0" both select case 0. Codes 0,
                    // 20 and 90 map to ICMS00 with the rate, and 40, 41 and 60 to ICMS40 without a
                    // rate. Codes 102, 300, 400 and 500 map to ICMSSN102, and 900 to ICMSSN900
                    // with the rate. Any other code ends the export.
                    switch (ConversaoObjetos.GetDBInt32(item.CstIcm))
                    {
                        //TRIBUTADO INTEGRALMENTE
                        case 0:
                            writer.WriteStartElement("ICMS00");
                            writer.WriteElementString("Orig", item.OrigemMercadoria.ToString());
                            writer.WriteElementString("CST", item.CstIcm.GetSomenteNumero(2)); //00 - TRIBUTADA INTEGRALMENTE
                            writer.WriteElementString("pICMS", item.AliquotaIcm.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        //TRIBUTADO COM REDUÇÃO DE BC
                        case 20:
                            // CST 20 writes the same ICMS00 group as CST 00; only the CST value
                            // differs.
                            writer.WriteStartElement("ICMS00");
                            writer.WriteElementString("Orig", item.OrigemMercadoria.ToString());
                            writer.WriteElementString("CST", item.CstIcm.GetSomenteNumero(2));
                            writer.WriteElementString("pICMS", item.AliquotaIcm.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        //OUTROS
                        case 90:
                            // CST 90 also writes the ICMS00 group, with its own CST value.
                            writer.WriteStartElement("ICMS00");
                            writer.WriteElementString("Orig", item.OrigemMercadoria.ToString());
                            writer.WriteElementString("CST", item.CstIcm.GetSomenteNumero(2));
                            writer.WriteElementString("pICMS", item.AliquotaIcm.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        //ISENTA
                        case 40:
                            writer.WriteStartElement("ICMS40");
                            writer.WriteElementString("Orig", item.OrigemMercadoria.ToString());
                            writer.WriteElementString("CST", item.CstIcm.GetSomenteNumero(2)); //40 - ISENTA
                            writer.WriteEndElement();
                            break;

                        //NÃO TRIBUTADA
                        case 41:
                            writer.WriteStartElement("ICMS40");
                            writer.WriteElementString("Orig", item.OrigemMercadoria.ToString());
                            writer.WriteElementString("CST", item.CstIcm.GetSomenteNumero(2)); //41 - NÃO TRIBUTADA
                            writer.WriteEndElement();
                            break;

                        //SUBSTITUIDA
                        case 60:
                            writer.WriteStartElement("ICMS40");
                            writer.WriteElementString("Orig", item.OrigemMercadoria.ToString());
                            writer.WriteElementString("CST", item.CstIcm.GetSomenteNumero(2)); //60 - SUBSTITUÍDA
                            writer.WriteEndElement();
                            break;

                        //TRIBUTADA PELO SIMPLES NAQUELA FAIXA DE RECEITA BRUTA 
                        case 102:
                            // CSOSN codes are written with three digits, CST codes with two.
                            writer.WriteStartElement("ICMSSN102");
                            writer.WriteElementString("Orig", item.OrigemMercadoria.ToString());
                            writer.WriteElementString("CSOSN", item.CstIcm.GetSomenteNumero(3)); //102 - TRIBUTADA PELO SIMPLES NAQUELA FAIXA DE RECEITA BRUTA 
                            writer.WriteEndElement();
                            break;

                        //ISENTA DE ICMS PELO SIMPLES NAQUELA FAIXA DE RECEITA BRUTA
                        case 300:
                            writer.WriteStartElement("ICMSSN102");
                            writer.WriteElementString("Orig", item.OrigemMercadoria.ToString());
                            writer.WriteElementString("CSOSN", item.CstIcm.GetSomenteNumero(3)); //300 - ISENTA DE ICMS PELO SIMPLES NAQUELA FAIXA DE RECEITA BRUTA 
                            writer.WriteEndElement();
                            break;

                        //IMUNE
                        case 400:
                            writer.WriteStartElement("ICMSSN102");
                            writer.WriteElementString("Orig", item.OrigemMercadoria.ToString());
                            writer.WriteElementString("CSOSN", item.CstIcm.GetSomenteNumero(3)); //400 - IMUNE
                            writer.WriteEndElement();
                            break;

                        //ICMS COBRADO ANTERIORMENTE POR SUBSTITUIÇÃO
                        case 500:
                            writer.WriteStartElement("ICMSSN102");
                            writer.WriteElementString("Orig", item.OrigemMercadoria.ToString());
                            writer.WriteElementString("CSOSN", item.CstIcm.GetSomenteNumero(3)); //500 - ICMS COBRADO ANTERIORMENTE POR SUBSTITUIÇÃO
                            writer.WriteEndElement();
                            break;

                        //OUTROS
                        case 900:
                            writer.WriteStartElement("ICMSSN900");
                            writer.WriteElementString("Orig", item.OrigemMercadoria.ToString());
                            writer.WriteElementString("CSOSN", item.CstIcm.GetSomenteNumero(3)); //900 - OUTROS
                            writer.WriteElementString("pICMS", item.AliquotaIcm.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        default:
                            // A plain Exception, not TorlaLorError, carries the unknown code to
                            // the caller.
                            throw new Exception("CODIGO CST/CSOSN DO ICMS INFORMADO NÃO IDENTIFICADO: " + item.CstIcm);

                    }
                    writer.WriteEndElement();

                    decimal rPis, rCofins;

                    // The PIS value is computed from the rounded item total before the switch.
                    // Case 3 replaces it with quantity × rate. AliquotaPis/AliquotaCofins are
                    // percentages (0.65 = 0,65%); pPIS/pCOFINS go to the SAT as fractions (0.0065).
                    rPis = (vlrTotalProduto * documentoFiscal.Emitente.AliquotaPis / 100).Arredondar();
                    writer.WriteStartElement("PIS");
                    // CstPis selects the group. Codes 1, 2 and 5 give PISAliq on the item value,
                    // and 3 gives PISQtde on the quantity. Codes 4 and 6-9 give PISNT with only
                    // the CST, 49 gives PISSN and 99 gives PISOutr; any other code ends the
                    // export.
                    switch (ConversaoObjetos.GetDBInt32(item.CstPis))
                    {
                        //OPERAÇÃO TRIBUTAVEL BASE CALCULO = VALOR OPERAÇÃO ALIQUOTA NORMAL (CUMULATIVO/NAO CUMULATIVO)
                        case 1:
                            writer.WriteStartElement("PISAliq");
                            writer.WriteElementString("CST", item.CstPis.GetSomenteNumero(2));//Operação Tributável - Base de Cálculo = Valor da Operação Alíquota Normal (Cumulativo/Não Cumulativo)
                            writer.WriteElementString("vBC", ConversaoObjetos.Arredondar(vlrTotalProduto).FormataValorNFe(2, true));
                            writer.WriteElementString("pPIS", (documentoFiscal.Emitente.AliquotaPis / 100).FormataValorNFe(4, true));
                            writer.WriteElementString("vPIS", rPis.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        //OPERAÇÃO TRUBUTAVEL BASE DE CALCULO = VALOR OPERAÇÃO ALIQUOTA DIFERENCIADA
                        case 2:
                            writer.WriteStartElement("PISAliq");
                            writer.WriteElementString("CST", item.CstPis.GetSomenteNumero(2)); //Operação Tributável - Base de Cálculo = Valor da Operação Alíquota Diferenciada
                            writer.WriteElementString("vBC", ConversaoObjetos.Arredondar(vlrTotalProduto).FormataValorNFe(2, true));
                            writer.WriteElementString("pPIS", (documentoFiscal.Emitente.AliquotaPis / 100).FormataValorNFe(4, true));
                            writer.WriteElementString("vPIS", rPis.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        //OPERAÇÃO TRUBUTAVEL BASE CALCULO = VALOR OPERAÇÃO (SUBSTITUIÇÃO TRIBUTARIA)
                        case 5:
                            writer.WriteStartElement("PISAliq");
                            writer.WriteElementString("CST", item.CstPis.GetSomenteNumero(2));
                            writer.WriteElementString("vBC", ConversaoObjetos.Arredondar(vlrTotalProduto).FormataValorNFe(2, true));
                            writer.WriteElementString("pPIS", (documentoFiscal.Emitente.AliquotaPis / 100).FormataValorNFe(4, true));
                            writer.WriteElementString("vPIS", rPis.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        //OPERAÇÃO TRIBUTAVEL  BASE DE CALCULO = QUANTIDADE VENDIDA x ALIQUOTA
                        case 3:
                            // In this branch AliquotaPis acts as an amount per unit, not a
                            // percentage: quantity 2 with 0.65 gives 1.30.
                            rPis = (item.Quantidade * documentoFiscal.Emitente.AliquotaPis).Arredondar();

                            writer.WriteStartElement("PISQtde");
                            writer.WriteElementString("CST", item.CstPis.GetSomenteNumero(2)); //Operação Tributável (Base de Cálculo = Quantidade Vendida x Alíquota
                            writer.WriteElementString("qBCProd", item.Quantidade.FormataValorNFe(4, true));//Quantidade Vendida
                            writer.WriteElementString("vAliqProd", documentoFiscal.Emitente.AliquotaPis.FormataValorNFe(4, true));//Alíquota do PIS (em reais)                           
                            writer.WriteElementString("vPIS", rPis.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        //OPERAÇÃO ISENTO 04 - OPERAÇÃO ISENTA DA CONTRIBUIÇÃO 06 - OPERAÇÃO TRIBUTÁVEL ( ALÍQUOTA ZERO) 07 - OPERAÇÃO ISENTA DA CONTRIBUIÇÃO 08 - OPERAÇÃO SEM INCIDÊNCIA DA CONTRIBUIÇÃO 09 - OPERAÇÃO COM SUSPENSÃO DA CONTRIBUIÇÃO
                        case 4:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            writer.WriteStartElement("PISNT");
                            writer.WriteElementString("CST", item.CstPis.GetSomenteNumero(2));                                                 
                            writer.WriteEndElement();
                            break;
                        //PIS
                        case 49:
                            writer.WriteStartElement("PISSN");
                            writer.WriteElementString("CST", item.CstPis.GetSomenteNumero(2)); //49 - OUTRAS OPERAÇÕES DE SAIDA
                            writer.WriteEndElement();
                            break;
                        //PIS
                        case 99:
                            writer.WriteStartElement("PISOutr");
                            writer.WriteElementString("CST", item.CstPis.GetSomenteNumero(2)); //99 - Outras Operações
                            writer.WriteElementString("vBC", ConversaoObjetos.Arredondar(vlrTotalProduto).FormataValorNFe(2, true));
                            writer.WriteElementString("pPIS", (documentoFiscal.Emitente.AliquotaPis / 100).FormataValorNFe(4, true));
                            // vPIS is omitted when the computed value is zero, leaving only the
                            // base and the rate.
                            if (rPis > 0) writer.WriteElementString("vPIS", rPis.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        default:
                            throw new Exception("CODIGO CST/CSOSN DO PIS INFORMADO NÃO IDENTIFICADO: " + item.CstPis);
                    }
                    writer.WriteEndElement();

                    // rCofins follows the same pattern as rPis: a percentage of the rounded item
                    // value, replaced in case 3.
                    rCofins = (vlrTotalProduto * documentoFiscal.Emitente.AliquotaCofins / 100).Arredondar();
                    writer.WriteStartElement("COFINS");
                    // The COFINS switch mirrors the PIS switch code for code, using the COFINS
                    // groups and AliquotaCofins.
                    switch (ConversaoObjetos.GetDBInt32(item.CstCofins))
                    {
                        //OPERAÇÃO TRUBUTAVEL BASE DE CALCULO = VALOR OPERAÇÃO (CUMULATIVO/NAO CUMULATIVO)
                        case 1:
                            writer.WriteStartElement("COFINSAliq");
                            writer.WriteElementString("CST", item.CstCofins.GetSomenteNumero(2)); //Operação Tributável - Base de Cálculo = Valor da Operação Alíquota Normal (Cumulativo/Não Cumulativo)
                            writer.WriteElementString("vBC", vlrTotalProduto.Arredondar().FormataValorNFe(2, true));
                            writer.WriteElementString("pCOFINS", (documentoFiscal.Emitente.AliquotaCofins / 100).FormataValorNFe(4, true));
                            writer.WriteElementString("vCOFINS", rCofins.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        case 2:
                            writer.WriteStartElement("COFINSAliq");
                            writer.WriteElementString("CST", item.CstCofins.GetSomenteNumero(2));//Operação Tributável - Base de Cálculo = Valor da Operação Alíquota Diferenciada
                            writer.WriteElementString("vBC", vlrTotalProduto.Arredondar().FormataValorNFe(2, true));
                            writer.WriteElementString("pCOFINS", (documentoFiscal.Emitente.AliquotaCofins / 100).FormataValorNFe(4, true));
                            writer.WriteElementString("vCOFINS", rCofins.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        //OPERAÇÃO TRIBUTAVEL BASE CALCULO = VALOR OPERAÇÃO (SUBSTITUIÇÃO TRIBUTARIA)
                        case 5:
                            writer.WriteStartElement("COFINSAliq");
                            writer.WriteElementString("CST", item.CstCofins.GetSomenteNumero(2));
                            writer.WriteElementString("vBC", vlrTotalProduto.Arredondar().FormataValorNFe(2, true));
                            writer.WriteElementString("pCOFINS", (documentoFiscal.Emitente.AliquotaCofins / 100).FormataValorNFe(4, true));
                            writer.WriteElementString("vCOFINS", rCofins.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;
                        //OPERAÇÃO TRIBUTAVEL  BASE DE CALCULO = QUANTIDADE VENDIDA x ALIQUOTA
                        case 3:
                            // Quantity 2 with AliquotaCofins 3.00 gives 6.00, the rate acting as
                            // an amount per unit.
                            rCofins = (item.Quantidade * documentoFiscal.Emitente.AliquotaCofins).Arredondar();

                            writer.WriteStartElement("COFINSQtde");
                            writer.WriteElementString("CST", item.CstCofins.GetSomenteNumero(2)); //Operação Tributável (Base de Cálculo = Quantidade Vendida x Alíquota
                            writer.WriteElementString("qBCProd", item.Quantidade.FormataValorNFe(4, true));//Quantidade Vendida
                            writer.WriteElementString("vAliqProd", documentoFiscal.Emitente.AliquotaCofins.FormataValorNFe(4, true));//Alíquota do COFINS (em reais)
                            writer.WriteElementString("vCOFINS", rCofins.FormataValorNFe(2, true));
                            writer.WriteEndElement();
                            break;

                        //OPERAÇÃO ISENTO 04 - OPERAÇÃO ISENTA DA CONTRIBUIÇÃO 06 - OPERAÇÃO TRIBUTÁVEL ( ALÍQUOTA ZERO) 07 - OPERAÇÃO ISENTA DA CONTRIBUIÇÃO 08 - OPERAÇÃO SEM INCIDÊNCIA DA CONTRIBUIÇÃO 09 - OPERAÇÃO COM SUSPENSÃO DA CONTRIBUIÇÃO
                        case 4:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            writer.WriteStartElement("COFINSNT");
                            writer.WriteElementString("CST", item.CstCofins.GetSomenteNumero(2));                            
                            writer.WriteEndElement();
                            break;

                        case 49:
                            writer.WriteStartElement("COFINSSN");
                            writer.WriteElementString("CST", item.CstCofins.GetSomenteNumero(2)); //49 - OUTRAS OPERAÇÕES DE SAIDA
                            writer.WriteEndElement();
                            break;

                        case 99:
                            writer.WriteStartElement("COFINSOutr");
                            writer.WriteElementString("CST", item.CstCofins.GetSomenteNumero(2)); //99 - Outras Operações
                            writer.WriteElementString("vBC", vlrTotalProduto.Arredondar().FormataValorNFe(2, true));
                            writer.WriteElementString("pCOFINS", (documentoFiscal.Emitente.AliquotaCofins / 100).FormataValorNFe(4, true));
                            // vCOFINS is omitted when zero.
                            if(rCofins > 0) writer.WriteElementString("vCOFINS", rCofins.FormataValorNFe(2, false));
                            writer.WriteEndElement();
                            break;
                        default:
                            throw new Exception("CODIGO CST/CSOSN DO COFINS INFORMADO NÃO IDENTIFICADO: " + item.CstCofins);
                    }
                    // Closes COFINS; the next end closes imposto.
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                    // infAdProd follows imposto inside det and is skipped for empty or null text.
                    if(!string.IsNullOrEmpty(item.DadosAdicionais)) 
                          writer.WriteElementString("infAdProd", item.DadosAdicionais.RemoveCaracteresNFe());
                
                    // Closes det for this item.
                    writer.WriteEndElement();
                }

                //TOTALIZAÇÃO
                writer.WriteStartElement("total");

                //VALOR DO DESCONTO E ACRESCIMO
                Model.DuplicataSAT descontoVenda = documentoFiscal.Duplicatas.Find(w => w.FormaPagamento == Ambiente.FormaPagamentoSat.JalvaZa_Desconto);
                Model.DuplicataSAT vlrAcrescimo = documentoFiscal.Duplicatas.Find(w => w.FormaPagamento == Ambiente.FormaPagamentoSat.JalvaZa_Acrescimo);

                // DescAcrEntr is written only if at least one of the two amounts is positive, and
                // each child element only for its own positive value.
                if((descontoVenda != null && descontoVenda.Valor > 0) || (vlrAcrescimo != null && vlrAcrescimo.Valor > 0))
                {
                    writer.WriteStartElement("DescAcrEntr");
                    if (descontoVenda != null && descontoVenda.Valor > 0) 
                        writer.WriteElementString("vDescSubtot", descontoVenda.Valor.FormataValorNFe(2, true));
                    if(vlrAcrescimo != null && vlrAcrescimo.Valor > 0)
                        writer.WriteElementString("vAcresSubtot", vlrAcrescimo.Valor.FormataValorNFe(2, true));
                    writer.WriteEndElement();
                }

                //TOTAL DO TRIBUTO APROXIMADO DA NOTA
                if(atributoEmpresa > 0)
                {
                    // The total is taken on the unrounded sum of quantity × price and rounded
                    // once, so it can differ by rounding from the sum of the items' vItem12741
                    // values.
                    decimal totalTributo = (documentoFiscal.Produtos.Sum(s => s.Quantidade * s.PrecoUnitario) * atributoEmpresa / 100).Arredondar();
                    writer.WriteElementString("vCFeLei12741", totalTributo.FormataValorNFe(2, true));
                }
                writer.WriteEndElement();

                //FORMAS DE PAGAMENTO
                writer.WriteStartElement("pgto");
                // Every duplicata except the discount and addition entries becomes one MP element.
                foreach (Model.DuplicataSAT fatura in documentoFiscal.Duplicatas)
                {
                    if (fatura.FormaPagamento == Ambiente.FormaPagamentoSat.JalvaZa_Acrescimo)
                        continue;

                    if (fatura.FormaPagamento == Ambiente.FormaPagamentoSat.JalvaZa_Desconto)
                        continue;
                    
                    writer.WriteStartElement("MP");
                    // The enum is cast to int and then to long, so GetSomenteNumero receives its
                    // numeric value rather than its name, with width 2.
                    writer.WriteElementString("cMP", ConversaoObjetos.GetSomenteNumero((long)(int)fatura.FormaPagamento, 2));
                    writer.WriteElementString("vMP", fatura.Valor.FormataValorNFe(2, true));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                // Both values are computed from ValorTotal, not from the product sum. rEstadual
                // uses the federal rate and rSemana the state rate, which matches the text order
                // of Federal followed by Estadual.
                decimal rEstadual = (documentoFiscal.ValorTotal * documentoFiscal.Emitente.AliquotaTributosFederais / 100).Arredondar();
                decimal rSemana = (documentoFiscal.ValorTotal * documentoFiscal.Emitente.AliquotaTributosEstaduais / 100).Arredondar();

                writer.WriteStartElement("infAdic");
                // "c2" formats with the current culture's currency symbol and separators.
                writer.WriteElementString("infCpl", "Tributos aproximados " + rEstadual.ToString("c2") + " Federal e " + rSemana.ToString("c2") + " Estadual");
                writer.WriteEndElement();
                // Closes infCFe; the following end closes CFe.
                writer.WriteEndElement();

                //FINALIZA GRUPO DO DOCUMENTO FISCAL
                writer.WriteEndElement();

                //GERA O ARQUIVO
                writer.Close();
                // The writer must be closed first so the buffered XML is flushed to disk. The file
                // stays on disk, and its path goes back to the caller through fileName.
                retorno = File.ReadAllText(fileName);
                
                return retorno;
            }
            catch (Exception)
            {                
                throw;
            }
            
        }
        /// <summary>
        /// Builds the CFeCanc request for a key already issued: chCanc carries the key, ide carries
        /// the technical CNPJ, signAC and cash register number, and emit and dest are empty. File
        /// naming and the return value work as in ExportaDadosVenda.
        /// </summary>
        public static string ExportaDadosCancelamento(Model.DadosCancelamentoSAT dadosCancelamento, out string fileName)
        {
            try
            {
                string retorno = string.Empty;

                if (!Directory.Exists(@"C:\DorsaTra\Temp"))
                    Directory.CreateDirectory(@"C:\DorsaTra\Temp");

                fileName = @"C:\DorsaTra\Temp\" + DateTime.Now.ToString("yyyyMMddTHHmmss") + ".xml";
                XmlTextWriter writer = new XmlTextWriter(fileName, null);
                writer.WriteStartDocument();
                writer.Formatting = Formatting.Indented;

                //INICIA GRUPO DE DOCUMENTO
                writer.WriteStartElement("CFeCanc");

                writer.WriteStartElement("infCFe");
                // chCanc takes ChaveAcesso as given, with no digit filtering.
                writer.WriteAttributeString("chCanc", dadosCancelamento.ChaveAcesso);

                //DADOS DE IDENTIFICAÇÃO DO FISCAL
                writer.WriteStartElement("ide");
                writer.WriteElementString("CNPJ", ConversaoObjetos.GetSomenteNumero(dadosCancelamento.CnpjEmitente, 14));
                // Only CR LF pairs are removed from signAC; a lone CR or LF stays.
                writer.WriteElementString("signAC", dadosCancelamento.Certificado.Replace("\r\n", ""));
                // The cash register number comes from the model and is passed with width 3, unlike
                // the fixed "001" of a sale.
                writer.WriteElementString("numeroCaixa", ConversaoObjetos.GetSomenteNumero(dadosCancelamento.NumeroCaixa, 3)); 
                writer.WriteEndElement();
               
                // emit and dest are written as empty elements.
                writer.WriteStartElement("emit");
                writer.WriteEndElement();

                writer.WriteStartElement("dest");
                writer.WriteEndElement();

                // Closes infCFe; the next end closes CFeCanc.
                writer.WriteEndElement();
               
                writer.WriteEndElement();

                //GERA O ARQUIVO
                writer.Close();
                // Same read-back as the sale export, after Close has flushed the file.
                retorno = File.ReadAllText(fileName);

                return retorno;
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
