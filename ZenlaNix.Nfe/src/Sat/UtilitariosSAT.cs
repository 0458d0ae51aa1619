/*
 * Builds storage paths for CFe XML files from their access keys, saves sale and cancellation XML
 * there, reads CFe XML back into a NotaFiscalSAT, generates SAT and NFC-e access keys, writes the
 * SAT sale and cancellation input XML, and hands XML to an external print program. The access key
 * ties these together: GerarChaveAcessoSat lays out its digits, and MontaFileNameXml,
 * MontaPastaS3Amazon and the converters read fixed digit offsets back from it. SalvarXmlVenda and
 * SalvarXmlCancelamento depend on MontaFileNameXml to create the target folder before they write.
 * The print methods first write the XML to a temporary file, and the external program reads it
 * from that path.
 */
using System;
using System.Xml;
using System.Text;
using System.Linq;
using ZenlaNix.Util;
using ZenlaNix.Nfe.Sat.Models;

namespace ZenlaNix.Nfe.Sat
{
    public class UtilitariosSAT
    {
        #region AREA PARA MONTAR DADOS E ACESSO A PASTAS DE XML

        /// <summary>
        /// Returns a forward-slash folder prefix of the form cnpj/xml/sat/ano/. Non-digits are
        /// stripped from the key first. The cnpj part is 14 digits from offset 6, and the ano part
        /// is a literal "20" followed by 4 digits from offset 2. For a key whose digits start
        /// 352403 followed by the 14 digits N, the result is N/xml/sat/202403/, so the last segment
        /// holds year and month. A key with fewer than 20 digits makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static String MontaPastaS3Amazon(String chaveAcesso)
        {
            String cnpj = UtilitariosConversao.GetSomenteNumero(chaveAcesso).Substring(6, 14);
            String nota = UtilitariosConversao.GetSomenteNumero(chaveAcesso);
            String ano = "20" + nota.Substring(2, 4);
            return cnpj + "/xml/sat/" + ano + "/";
        }

        /// <summary>
        /// Builds the local path for a CFe XML with the same digit offsets as MontaPastaS3Amazon.
        /// It creates the folder if missing, so callers can write to the returned path straight
        /// away. The file name is CFe plus all key digits, with -canc added for cancellations, so a
        /// sale and its cancellation sit side by side. Example: folder pasta, key digits 352403
        /// then N then the rest, cancelamento true gives
        /// pasta\Xml\N\sat\202403\CFe352403...-canc.xml. Letters in the key Id are dropped by the
        /// digit filter, and the literal CFe is added back.
        /// </summary>
        public static String MontaFileNameXml(String pastaArmazenamento, String chaveAcesso, Boolean cancelamento)
        {
            String cnpj = UtilitariosConversao.GetSomenteNumero(chaveAcesso).Substring(6, 14);
            String nota = UtilitariosConversao.GetSomenteNumero(chaveAcesso);
            String ano = "20" + nota.Substring(2, 4);
            String complemento = ((cancelamento) ? "-canc" : "");
            // Joined with literal backslashes. Directory.CreateDirectory makes all missing levels
            // in one call, and the Exists check only skips that call when the folder is already
            // there.
            String caminho = pastaArmazenamento + "\\Xml\\" + cnpj + "\\sat\\" + ano;
            if (!System.IO.Directory.Exists(caminho))
                System.IO.Directory.CreateDirectory(caminho);
            return caminho + "\\CFe" + nota + complemento + ".xml";
        }

        #endregion

        #region MÉTODOS PARA IMPRESSÃO DO CUPOM NFE

        /// <summary>
        /// Reads the whole file as text and passes it to ImprimirCupomUnidanfe, which writes the
        /// text to a new temporary file; the file given here is only read. A missing file throws
        /// from the StreamReader constructor.
        /// </summary>
        public static String ImprimirCupomUnidanfeXml(String fileNameXml, String impressora, String logotipo)
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(fileNameXml);
            String dados = reader.ReadToEnd();

            reader.Close();
            reader.Dispose();

            return ImprimirCupomUnidanfe(dados, impressora, logotipo);
        }

        /// <summary>
        /// Same as ImprimirCupomUnidanfeXml, but hands the text to VisualizarCupomUnidanfe, so the
        /// program starts with the preview flags instead of the print flags.
        /// </summary>
        public static String VisualizarCupomUnidandeXml(String fileNameXml, String impressora, String logotipo)
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(fileNameXml);
            String dados = reader.ReadToEnd();

            reader.Close();
            reader.Dispose();

            return VisualizarCupomUnidanfe(dados, impressora, logotipo);
        }

        /// <summary>
        /// Starts the external print program for XML text and returns the command line it used. The
        /// program's fixed path is checked first, and a ZenlaNixException is thrown if it is
        /// absent. An empty or null printer name does not print: the method looks up the default
        /// printer and returns the result of VisualizarCupomUnidanfe with that name. Process.Start
        /// does not wait, so the method returns while the program may still be running.
        /// </summary>
        public static String ImprimirCupomUnidanfe(String dadosXml, String impressora, String logotipo)
        {
            if (!System.IO.File.Exists(@"c:\unimake\uninfe\unidanfe.exe"))
                throw new ZenlaNixException("Aplicação de impressão não existe");

            if (String.IsNullOrEmpty(impressora))
            {
                impressora = UtilitariosImpressora.GetImpressoraPadrao();
                return VisualizarCupomUnidanfe(dadosXml, impressora, logotipo);
            }
            else
            {
                // Each call writes the XML to its own file, named by a new Guid in the user's temp
                // folder. The program receives only that path, through the a= argument.
                String arquivodadosXml = string.Format(@"{0}\{1}.xml", System.IO.Path.GetTempPath(), Guid.NewGuid());
                System.IO.StreamWriter sw = new System.IO.StreamWriter(arquivodadosXml);
                sw.Write(dadosXml);
                sw.Close();
                sw.Dispose();

                // Values are wrapped in double quotes, and any quotes inside the logo path or
                // printer name are removed, so a name with spaces stays one argument and cannot
                // close the quoting early. Example: printer Caixa 1 and no logo give a="...\x.xml"
                // i="Caixa 1" v=0 m=1 p=1.
                String arquivoLaudo = "a=\"" + arquivodadosXml + "\" ";
                if (!String.IsNullOrEmpty(logotipo))
                    arquivoLaudo = arquivoLaudo + "L=\"" + logotipo.Replace("\"", "") + "\" ";
                // The print flags v=0 m=1 p=1 differ from the preview flags v=1 m=0 p=1 in
                // VisualizarCupomUnidanfe; the rest of the argument string is built the same way
                // in both.
                if (!String.IsNullOrEmpty(impressora))
                    arquivoLaudo = arquivoLaudo + "i=\"" + impressora.Replace("\"", "") + "\" " + "v=0 m=1 p=1";
                else
                    arquivoLaudo += " v=0 m=1 p=1";

                System.Diagnostics.Process.Start(@"c:\unimake\uninfe\unidanfe.exe", arquivoLaudo);

                // The returned text is the program path and the arguments joined by a space, so a
                // caller can log it; it is not run a second time.
                return @"c:\unimake\uninfe\unidanfe.exe " + arquivoLaudo;
            }
        }

        /// <summary>
        /// Same flow as the printing branch of ImprimirCupomUnidanfe, including the existence check
        /// and the temporary file. Here the printer name is optional: without it, only a=, the
        /// optional L= and the flags are passed.
        /// </summary>
        public static String VisualizarCupomUnidanfe(String dadosXml, String impressora, String logotipo)
        {
            if (!System.IO.File.Exists(@"c:\unimake\uninfe\unidanfe.exe"))
                throw new ZenlaNixException("Aplicação de impressão não existe");

            String arquivodadosXml = string.Format(@"{0}\{1}.xml", System.IO.Path.GetTempPath(), Guid.NewGuid());
            System.IO.StreamWriter sw = new System.IO.StreamWriter(arquivodadosXml);
            sw.Write(dadosXml);
            sw.Close();
            sw.Dispose();

            String arquivoLaudo = "a=\"" + arquivodadosXml + "\" ";
            if (!String.IsNullOrEmpty(logotipo))
                arquivoLaudo = arquivoLaudo + "L=\"" + logotipo.Replace("\"", "") + "\" ";
            // Passes v=1 m=0 p=1. When no printer is given, the flags are still added, after the
            // trailing space left by the previous argument.
            if (!String.IsNullOrEmpty(impressora))
                arquivoLaudo = arquivoLaudo + "i=\"" + impressora.Replace("\"", "") + "\" " + "v=1 m=0 p=1";
            else
                arquivoLaudo += " v=1 m=0 p=1";

            System.Diagnostics.Process.Start(@"c:\unimake\uninfe\unidanfe.exe", arquivoLaudo);

            return @"c:\unimake\uninfe\unidanfe.exe " + arquivoLaudo;
        }

        #endregion

        #region METODOS PARA CONVERTER XML EM NOTA SAT

        /// <summary>
        /// Loads a CFe file and maps it onto a NotaFiscalSAT. It first refuses files whose
        /// emit/CNPJ differs from cnpjEmissor, both normalised to 14 digits. A missing element
        /// along any CFe/infCFe/... path gives a NullReferenceException, not a ZenlaNixException.
        /// </summary>
        public static NotaFiscalSAT ConverteParaNotaFiscal(String fileNameXml, String cnpjEmissor)
        {
            NotaFiscalSAT nf = new NotaFiscalSAT();
            XmlDocument xmlNotaFiscal = new XmlDocument();
            xmlNotaFiscal.Load(fileNameXml);

            String cnpj = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["emit"]["CNPJ"]);
            if (UtilitariosConversao.GetSomenteNumero(cnpj, 14) != UtilitariosConversao.GetSomenteNumero(cnpjEmissor, 14))
                throw new ZenlaNixException("ARQUIVO SAT NÃO PERTENCE A EMPRESA");

            // dEmi is read as yyyyMMdd and hEmi as HHmmss through the fixed Substring offsets
            // below; shorter values make Substring throw ArgumentOutOfRangeException.
            String DataEmissao = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["ide"]["dEmi"]);
            String HoraEmissao = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["ide"]["hEmi"]);
            String CodigoAleatorio = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["ide"]["cNF"]);
            string Documento = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["ide"]["nCFe"]);

            // tipo and doc stay empty when dest has neither CPF nor CNPJ, which is what
            // ExportaDadosVenda writes for a sale without a customer. CPF is checked first, so if
            // both were present the CPF would be used.
            String tipo = String.Empty;
            String doc = String.Empty;
            if (xmlNotaFiscal["CFe"]["infCFe"]["dest"]["CPF"] != null)
            {
                tipo = "F";
                doc = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["dest"]["CPF"]);
            }
            else if (xmlNotaFiscal["CFe"]["infCFe"]["dest"]["CNPJ"] != null)
            {
                tipo = "J";
                doc = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["dest"]["CNPJ"]);
            }

            // Example: dEmi 20240315 and hEmi 143005 give 15 March 2024 14:30:05, with
            // DateTimeKind.Unspecified. An out-of-range part such as month 13 makes the DateTime
            // constructor throw ArgumentOutOfRangeException.
            DateTime dataAutorizacao = new DateTime(
                UtilitariosConversao.GetDBInt32(DataEmissao.Substring(0, 4)),
                UtilitariosConversao.GetDBInt32(DataEmissao.Substring(4, 2)),
                UtilitariosConversao.GetDBInt32(DataEmissao.Substring(6, 2)),
                UtilitariosConversao.GetDBInt32(HoraEmissao.Substring(0, 2)),
                UtilitariosConversao.GetDBInt32(HoraEmissao.Substring(2, 2)),
                UtilitariosConversao.GetDBInt32(HoraEmissao.Substring(4, 2))
                );

            // The Id attribute is copied as it is, so ChaveAcesso keeps whatever prefix the
            // attribute carries; in this method only IdentificacaoRegistro reduces it to digits.
            nf.ChaveAcesso = UtilitariosXml.GetDadosNodeAtribute_String(xmlNotaFiscal["CFe"]["infCFe"], "Id");
            nf.QrCode = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["ide"]["assinaturaQRCODE"]);
            nf.Valor = UtilitariosXml.GetDadosNode_Decimal(xmlNotaFiscal["CFe"]["infCFe"]["total"]["vCFe"]) / 100;
            nf.DataAutorizacao = dataAutorizacao;
            // nCFe becomes a 64-bit number, so any leading zeros in the XML text are not kept in
            // Documento.
            nf.Documento = UtilitariosConversao.GetDBInt64(Documento);
            nf.DocumentoEmpresa = doc;
            nf.TipoDocumento = "CFe";
            nf.TipoDocumentoEmpresa = tipo;
            // Takes six characters starting at offset 37 of the key digits, ignoring any prefix of
            // the Id. A key with fewer than 43 digits throws.
            nf.IdentificacaoRegistro = UtilitariosConversao.GetSomenteNumero(nf.ChaveAcesso).Substring(37, 6);

            return nf;
        }

        /// <summary>
        /// Same mapping as ConverteParaNotaFiscal, but it parses XML text with LoadXml and also
        /// copies nserieSAT into NumeroSerieTerminal. The same rules apply for missing elements,
        /// the emitter check, the date format and the key length.
        /// </summary>
        public static NotaFiscalSAT ConverteParaNotaFiscalString(String dadosXml, String cnpjEmissor)
        {
            NotaFiscalSAT nf = new NotaFiscalSAT();
            XmlDocument xmlNotaFiscal = new XmlDocument();
            xmlNotaFiscal.LoadXml(dadosXml);

            nf.NumeroSerieTerminal = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["ide"]["nserieSAT"]);

            String cnpj = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["emit"]["CNPJ"]);
            if (UtilitariosConversao.GetSomenteNumero(cnpj, 14) != UtilitariosConversao.GetSomenteNumero(cnpjEmissor, 14))
                throw new ZenlaNixException("ARQUIVO SAT NÃO PERTENCE A EMPRESA");

            String DataEmissao = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["ide"]["dEmi"]);
            String HoraEmissao = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["ide"]["hEmi"]);
            String CodigoAleatorio = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["ide"]["cNF"]);
            string Documento = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["ide"]["nCFe"]);

            String tipo = String.Empty;
            String doc = String.Empty;
            if (xmlNotaFiscal["CFe"]["infCFe"]["dest"]["CPF"] != null)
            {
                tipo = "F";
                doc = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["dest"]["CPF"]);
            }
            else if (xmlNotaFiscal["CFe"]["infCFe"]["dest"]["CNPJ"] != null)
            {
                tipo = "J";
                doc = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["dest"]["CNPJ"]);
            }

            DateTime dataAutorizacao = new DateTime(
                UtilitariosConversao.GetDBInt32(DataEmissao.Substring(0, 4)),
                UtilitariosConversao.GetDBInt32(DataEmissao.Substring(4, 2)),
                UtilitariosConversao.GetDBInt32(DataEmissao.Substring(6, 2)),
                UtilitariosConversao.GetDBInt32(HoraEmissao.Substring(0, 2)),
                UtilitariosConversao.GetDBInt32(HoraEmissao.Substring(2, 2)),
                UtilitariosConversao.GetDBInt32(HoraEmissao.Substring(4, 2))
                );

            nf.ChaveAcesso = UtilitariosXml.GetDadosNodeAtribute_String(xmlNotaFiscal["CFe"]["infCFe"], "Id");
            nf.QrCode = UtilitariosXml.GetDadosNode_String(xmlNotaFiscal["CFe"]["infCFe"]["ide"]["assinaturaQRCODE"]);
            nf.Valor = UtilitariosXml.GetDadosNode_Decimal(xmlNotaFiscal["CFe"]["infCFe"]["total"]["vCFe"]) / 100;
            nf.DataAutorizacao = dataAutorizacao;
            nf.Documento = UtilitariosConversao.GetDBInt64(Documento);
            nf.DocumentoEmpresa = doc;
            nf.TipoDocumento = "CFe";
            nf.TipoDocumentoEmpresa = tipo;
            // For a key built by GerarChaveAcessoSat, 2+4+14+2+9+6 = 37 digits come before offset
            // 37, so this takes the six-digit codigoIdenficacao part and stops just before the
            // check digit.
            nf.IdentificacaoRegistro = UtilitariosConversao.GetSomenteNumero(nf.ChaveAcesso).Substring(37, 6);

            return nf;
        }

        /// <summary>
        /// Checks all three arguments before touching the disk, and each failure raises its own
        /// ZenlaNixException message. MontaFileNameXml then supplies the path and creates its
        /// folder. StreamWriter replaces any existing file of the same name, so saving a sale twice
        /// keeps only the last content.
        /// </summary>
        public static void SalvarXmlVenda(String dadosVenda, String chaveAcesso, String pastaArmazenamento)
        {
            if (String.IsNullOrEmpty(dadosVenda))
                throw new ZenlaNixException("Dados da venda invalidos para armazenamento do xml.");
            if (String.IsNullOrEmpty(chaveAcesso))
                throw new ZenlaNixException("Chave de acesso invalida para armazenamento do xml.");
            if (String.IsNullOrEmpty(pastaArmazenamento))
                throw new ZenlaNixException("Pasta de armazenamento dos xml invalida.");

            String fileNameXml = MontaFileNameXml(pastaArmazenamento, chaveAcesso, false);

            System.IO.StreamWriter sw = new System.IO.StreamWriter(fileNameXml);
            sw.Write(dadosVenda);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Mirror of SalvarXmlVenda for cancellation XML. The only path difference is the -canc
        /// suffix, so it does not overwrite the sale file for the same key.
        /// </summary>
        public static void SalvarXmlCancelamento(String dadosCancelamento, String chaveAcesso, String pastaArmazenamento)
        {
            if (String.IsNullOrEmpty(dadosCancelamento))
                throw new ZenlaNixException("Dados do cancelamento invalidos para armazenamento do xml.");
            if (String.IsNullOrEmpty(chaveAcesso))
                throw new ZenlaNixException("Chave de acesso invalida para armazenamento do xml.");
            if (String.IsNullOrEmpty(pastaArmazenamento))
                throw new ZenlaNixException("Pasta de armazenamento dos xml invalida.");

            String fileNameXml = MontaFileNameXml(pastaArmazenamento, chaveAcesso, true);

            System.IO.StreamWriter sw = new System.IO.StreamWriter(fileNameXml);
            sw.Write(dadosCancelamento);
            sw.Close();
            sw.Dispose();
        }

        #endregion

        #region OUTROS MÉTODOS

        /// <summary>
        /// Splits dados on separador and returns the field at posicao, counting from zero. Example:
        /// ('|', 1, "a|b|c") returns "b". Null input returns an empty string. An empty string has
        /// exactly one empty field, and a posicao outside the field range throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static String SepararDelimitador(char separador, int posicao, String dados)
        {
            if (dados == null)
                return "";

            String[] resultado = dados.Split(separador);
            return resultado[posicao];
        }

        /// <summary>
        /// Returns a value from 0 to 999998, because Random.Next excludes its upper bound; a new
        /// Random is created on every call.
        /// </summary>
        public static int GetNumeroSessao()
        {
            Random random = new Random();
            return random.Next(999999);
        }

        /// <summary>
        /// Decodes base64 and reads the bytes as UTF-8, so accented characters are kept. Invalid
        /// base64 throws FormatException.
        /// </summary>
        public static String Base64ToString(String base64)
        {
            byte[] byteBase64;
            UTF8Encoding utf8Encoding = new UTF8Encoding();

            byteBase64 = Convert.FromBase64String(base64);
            base64 = utf8Encoding.GetString(byteBase64);
            return base64;
        }

        /// <summary>
        /// Round-trips the text through UTF-16 and UTF-8 bytes, then decodes those UTF-8 bytes with
        /// Encoding.Default. ASCII text comes back unchanged. For other characters the result
        /// depends on Encoding.Default. Where it is UTF-8, the input comes back as it was. Where it
        /// is a single-byte code page, each such character comes back as one character per UTF-8
        /// byte; é, for example, becomes two characters.
        /// </summary>
        public static String ConverterToUTF8(String dados)
        {
            byte[] unicodeBytes = Encoding.Unicode.GetBytes(dados);
            byte[] Bytes = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, unicodeBytes);
            return Encoding.Default.GetString(Bytes);
        }

        /// <summary>
        /// Builds a SAT access key from the UF code, the emission year and month, the emitter CNPJ,
        /// the literal model 59, the series, the coupon number and the identification code. The
        /// requested widths are 2, 4, 14, 2, 9, 6 and 6, which add up to 43 digits, followed by the
        /// DigitoModulo11 check digit. MontaFileNameXml and the converters read these fixed
        /// positions back, so changing a width or the order shifts every offset they use.
        /// </summary>
        public static String GerarChaveAcessoSat(
            DateTime dataEmissao,
            int codigoUf,
            String cnpjEmitente,
            long numeroSerie,
            long numeroCupom,
            long codigoIdenficacao)
        {
            string chave = UtilitariosConversao.GetSomenteNumero(codigoUf, 2) +
                            dataEmissao.ToString("yyMM") +
                            UtilitariosConversao.GetSomenteNumero(cnpjEmitente, 14) +
                            "59" +
                            UtilitariosConversao.GetSomenteNumero(numeroSerie, 9) +
                            UtilitariosConversao.GetSomenteNumero(numeroCupom, 6) +
                            UtilitariosConversao.GetSomenteNumero(codigoIdenficacao, 6);

            // The check digit is computed over the 43 digits only and appended as its decimal
            // text.
            int digVerificador = UtilitariosConversao.DigitoModulo11(chave);

            return chave + digVerificador.ToString();
        }

        /// <summary>
        /// NFC-e key with model "65". A literal "1" sits between the number and the code, so with
        /// the 3-digit series, 9-digit number and 8-digit code the total length is again 43 digits
        /// plus the check digit.
        /// </summary>
        public static String GerarChaveAcessoNFCe(
            DateTime dataEmissao,
            int codigoUf,
            String cnpjEmitente,
            long serie,
            long numeroNf,
            long codigoAletatorio)
        {
            string chave = UtilitariosConversao.GetSomenteNumero(codigoUf, 2) +
                            dataEmissao.ToString("yyMM") +
                            UtilitariosConversao.GetSomenteNumero(cnpjEmitente, 14) +
                            "65" +
                            UtilitariosConversao.GetSomenteNumero(serie, 3) +
                            UtilitariosConversao.GetSomenteNumero(numeroNf, 9) +
                            "1" +
                            UtilitariosConversao.GetSomenteNumero(codigoAletatorio, 8);

            int digVerificador = UtilitariosConversao.DigitoModulo11(chave);

            return chave + digVerificador.ToString();
        }
        #endregion

        #region CONTEXTO PARA A FUNÇÃO DE USO DO MODULO FISCAL DO SAT
        /// <summary>
        /// FUNÇÃO PARA EXPORTAR OS DADOS PARA O XML LAYOUT 0.07 DE VENDA DO FISCAL DO SAT
        /// </summary>
        public static String ExportaDadosVenda(DadosVendaSAT documentoFiscal, out String fileName)
        {
            // The catch only rethrows with throw;, which keeps the original stack trace. Every
            // exception, including the CST checks below, reaches the caller as it was raised.
            try
            {
                String xmlTexto = String.Empty;

                // signAC is required, so this check runs before any folder or file is created.
                if (String.IsNullOrEmpty(documentoFiscal.Certificado))
                    throw new ZenlaNixException("Certificado SAT do emitente não cadastrado.");

                if (!System.IO.Directory.Exists(@"C:\DorsaTra\Temp"))
                    System.IO.Directory.CreateDirectory(@"C:\DorsaTra\Temp");

                // The name comes from the local time to the second. The path goes back through
                // fileName so the caller can find the file afterwards; this method does not delete
                // it.
                fileName = @"C:\DorsaTra\Temp\" + DateTime.Now.ToString("yyyyMMddTHHmmss") + ".xml";
                // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute
                // out of the XML declaration.
                System.Xml.XmlTextWriter xml = new System.Xml.XmlTextWriter(fileName, null);
                xml.WriteStartDocument();
                xml.Formatting = System.Xml.Formatting.Indented;

                //----- etiqueta nivel 1 -----

                xml.WriteStartElement("CFe");

                #region Etiqueta nivel 2 <infCFe>

                xml.WriteStartElement("infCFe");
                // XmlTextWriter emits elements exactly in call order, so moving a block below
                // moves that element in the output.
                xml.WriteAttributeString("versaoDadosEnt", "0.07");

                #region Etiqueta nivel 3 <ide>

                xml.WriteStartElement("ide");
                // In ide, CNPJ is the technical responsible's number, not the emitter's.
                // numeroCaixa is always 001 for sales, while the cancellation export takes
                // NumeroCaixa from its input.
                xml.WriteElementString("CNPJ", UtilitariosConversao.GetSomenteNumero(documentoFiscal.CnpjResponsavelTecnico, 14));
                xml.WriteElementString("signAC", documentoFiscal.Certificado);
                xml.WriteElementString("numeroCaixa", "001");
                xml.WriteEndElement();

                #endregion

                #region Etiqueta nivel 3 <emit>

                xml.WriteStartElement("emit");
                xml.WriteElementString("CNPJ", UtilitariosConversao.GetSomenteNumero(documentoFiscal.Emitente.Cnpj, 14));
                xml.WriteElementString("IE", Formatacoes.SetEspaco(UtilitariosConversao.GetDBString(documentoFiscal.Emitente.InsEstadual), 12));
                xml.WriteElementString("indRatISSQN", "N");
                xml.WriteEndElement();

                #endregion

                #region etiqueta nivel 3 <dest> - INICIO

                // dest is always written but stays empty when Destinatario.Cnpj is empty;
                // ConverteParaNotaFiscal reads that case as an empty TipoDocumentoEmpresa.
                // TipoDocumento F writes an 11-digit CPF, and any other value writes a 14-digit
                // CNPJ, matching the F and J codes the converters assign.
                xml.WriteStartElement("dest");
                if (!String.IsNullOrEmpty(documentoFiscal.Destinatario.Cnpj))
                {
                    if (documentoFiscal.Destinatario.TipoDocumento == "F")
                        xml.WriteElementString("CPF", UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Cnpj, 11));
                    else
                        xml.WriteElementString("CNPJ", UtilitariosConversao.GetSomenteNumero(documentoFiscal.Destinatario.Cnpj, 14));

                    xml.WriteElementString("xNome", UtilitariosConversao.RemoveCaracteresNFe(documentoFiscal.Destinatario.Nome));
                    
                }
                xml.WriteEndElement();

                #endregion

                #region <entrega>
                // The delivery block is optional and written only when EnderecoEntrega is set. The
                // text fields pass through RemoveCaracteresNFe, while nro and UF are written as
                // they are.
                if (documentoFiscal.Destinatario.EnderecoEntrega != null)
                {
                    EnderecoSAT enderecoentrega = documentoFiscal.Destinatario.EnderecoEntrega;
                    xml.WriteStartElement("entrega");
                    xml.WriteElementString("xLgr", UtilitariosConversao.RemoveCaracteresNFe(enderecoentrega.Logradouro));
                    xml.WriteElementString("nro", enderecoentrega.Numero);
                    xml.WriteElementString("xCpl", UtilitariosConversao.RemoveCaracteresNFe(enderecoentrega.Complemento));
                    xml.WriteElementString("xBairro", UtilitariosConversao.RemoveCaracteresNFe(enderecoentrega.Bairro));
                    xml.WriteElementString("xMun", UtilitariosConversao.RemoveCaracteresNFe(enderecoentrega.Cidade));
                    xml.WriteElementString("UF", enderecoentrega.Uf);
                    xml.WriteEndElement();
                }
                #endregion

                Int32 item = 0;
                Decimal valor;
                Decimal valorTributos;

                // Federal and state rates are summed once and applied to each item and to the
                // total below. Example: rates 13.45 and 18.00 give 31.45, so an item of 2 × 10.50
                // has valor 21.00 and valorTributos 6.6045 before ArredondarValor.
                Decimal aliquotaTributos = documentoFiscal.Emitente.AliquotaTributosFederais + documentoFiscal.Emitente.AliquotaTributosEstaduais;

                // nItem counts from 1 in the order of Produtos; an empty list writes no det
                // element.
                foreach (ProdutoSAT itemNota in documentoFiscal.Produtos)
                {
                    item += 1;
                    valor = UtilitariosConversao.ArredondarValor(itemNota.Quantidade * itemNota.PrecoUnitario);
                    valorTributos = UtilitariosConversao.ArredondarValor(((valor * aliquotaTributos) / 100));

                    #region etiqueta nivel 3 <det> - INICIO

                    xml.WriteStartElement("det");
                    xml.WriteAttributeString("nItem", item.ToString());

                    #region etiqueta nivel 4 <prod> - INICIO

                    xml.WriteStartElement("prod");
                    xml.WriteElementString("cProd", itemNota.Codigo);
                    xml.WriteElementString("xProd", UtilitariosConversao.RemoveCaracteresNFe(itemNota.Nome));
                    xml.WriteElementString("CFOP", itemNota.Cfop.ToString());
                    xml.WriteElementString("uCom", itemNota.Unidade);
                    xml.WriteElementString("qCom", Formatacoes.FormataValorNFe(itemNota.Quantidade, 4, true));
                    xml.WriteElementString("vUnCom", Formatacoes.FormataValorNFe(itemNota.PrecoUnitario, 2, true));
                    xml.WriteElementString("indRegra", "A");

                    // vDesc and vOutro are written only for positive amounts; zero or negative
                    // values produce no element.
                    if (itemNota.Desconto > 0)
                        xml.WriteElementString("vDesc", Formatacoes.FormataValorNFe(itemNota.Desconto, 2, true));

                    if (itemNota.OutrosAcrescimos > 0)
                        xml.WriteElementString("vOutro", Formatacoes.FormataValorNFe(itemNota.OutrosAcrescimos, 2, true));

                    xml.WriteEndElement();

                    #endregion etiqueta nivel 4 <prod> - FINAL

                    #region etiqueta nivel 4 <imposto> - INICIO

                    xml.WriteStartElement("imposto");
                    // vItem12741 is left out when the rounded tax is not positive, for example
                    // when both rates are zero.
                    if (valorTributos > 0)
                        xml.WriteElementString("vItem12741", Formatacoes.FormataValorNFe(valorTributos, 2, true));

                    // The ICMS element opened here is closed after the switch, and each case
                    // closes its own inner group, so every non-throwing path leaves the nesting
                    // balanced before PIS starts.
                    xml.WriteStartElement("ICMS");

                    // The CST/CSOSN string is converted with GetDBInt32 to choose the group, while
                    // the written CST or CSOSN comes from the original string. Codes 0, 20 and 90
                    // give ICMS00 with pICMS. Codes 40, 41 and 60 give ICMS40 without a rate.
                    // Codes 102, 300, 400 and 500 give ICMSSN102, and 900 gives ICMSSN900 with
                    // pICMS. Any other code throws a plain Exception, not a ZenlaNixException.
                    switch (UtilitariosConversao.GetDBInt32(itemNota.CstIcm))
                    {
                        case 0:
                            xml.WriteStartElement("ICMS00");
                            xml.WriteElementString("Orig", itemNota.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstIcm, 2));
                            xml.WriteElementString("pICMS", Formatacoes.FormataValorNFe(itemNota.AliquotaIcm, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 20:
                            xml.WriteStartElement("ICMS00");
                            xml.WriteElementString("Orig", itemNota.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstIcm, 2));
                            xml.WriteElementString("pICMS", Formatacoes.FormataValorNFe(itemNota.AliquotaIcm, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 90:
                            xml.WriteStartElement("ICMS00");
                            xml.WriteElementString("Orig", itemNota.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstIcm, 2));
                            xml.WriteElementString("pICMS", Formatacoes.FormataValorNFe(itemNota.AliquotaIcm, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 40:
                            xml.WriteStartElement("ICMS40");
                            xml.WriteElementString("Orig", itemNota.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstIcm, 2));
                            xml.WriteEndElement();
                            break;
                        case 41:
                            xml.WriteStartElement("ICMS40");
                            xml.WriteElementString("Orig", itemNota.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstIcm, 2));
                            xml.WriteEndElement();
                            break;
                        case 60:
                            xml.WriteStartElement("ICMS40");
                            xml.WriteElementString("Orig", itemNota.OrigemMercadoria.ToString());
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstIcm, 2));
                            xml.WriteEndElement();
                            break;
                        case 102:
                            xml.WriteStartElement("ICMSSN102");
                            xml.WriteElementString("Orig", itemNota.OrigemMercadoria.ToString());
                            xml.WriteElementString("CSOSN", UtilitariosConversao.GetSomenteNumero(itemNota.CstIcm, 3));
                            xml.WriteEndElement();
                            break;
                        case 300:
                            xml.WriteStartElement("ICMSSN102");
                            xml.WriteElementString("Orig", itemNota.OrigemMercadoria.ToString());
                            xml.WriteElementString("CSOSN", UtilitariosConversao.GetSomenteNumero(itemNota.CstIcm, 3));
                            xml.WriteEndElement();
                            break;
                        case 400:
                            xml.WriteStartElement("ICMSSN102");
                            xml.WriteElementString("Orig", itemNota.OrigemMercadoria.ToString());
                            xml.WriteElementString("CSOSN", UtilitariosConversao.GetSomenteNumero(itemNota.CstIcm, 3));
                            xml.WriteEndElement();
                            break;
                        case 500:
                            xml.WriteStartElement("ICMSSN102");
                            xml.WriteElementString("Orig", itemNota.OrigemMercadoria.ToString());
                            xml.WriteElementString("CSOSN", UtilitariosConversao.GetSomenteNumero(itemNota.CstIcm, 3));
                            xml.WriteEndElement();
                            break;
                        case 900:
                            xml.WriteStartElement("ICMSSN900");
                            xml.WriteElementString("Orig", itemNota.OrigemMercadoria.ToString());
                            xml.WriteElementString("CSOSN", UtilitariosConversao.GetSomenteNumero(itemNota.CstIcm, 3));
                            xml.WriteElementString("pICMS", Formatacoes.FormataValorNFe(itemNota.AliquotaIcm, 2, true));
                            xml.WriteEndElement();
                            break;
                        default:
                            throw new Exception("CODIGO CST/CSOSN DO ICMS INFORMADO NÃO IDENTIFICADO: " + itemNota.CstIcm);
                           
                    }
                    xml.WriteEndElement();
                    

                    #region <PIS>
                    // valorPis is computed from the rounded item value before the switch. The Aliq
                    // cases write it, case 3 replaces it, and case 99 writes it only when
                    // positive. Example: valor 21.00 and AliquotaPis 0.65 give 0.1365 before
                    // rounding.
                    Decimal valorPis = UtilitariosConversao.ArredondarValor((valor * documentoFiscal.Emitente.AliquotaPis) / 100);
                    xml.WriteStartElement("PIS");
                    // Codes 1, 2 and 5 write PISAliq; 4, 6, 7, 8 and 9 write PISNT with only CST;
                    // 49 writes PISSN; 99 writes PISOutr. Any other code throws. As with ICMS, the
                    // written CST comes from the CstPis string.
                    switch (UtilitariosConversao.GetDBInt32(itemNota.CstPis))
                    {
                        case 1:
                            xml.WriteStartElement("PISAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstPis, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valor), 2, true));
                            xml.WriteElementString("pPIS", Formatacoes.FormataValorNFe(documentoFiscal.Emitente.AliquotaPis, 4, true));
                            xml.WriteElementString("vPIS", Formatacoes.FormataValorNFe(valorPis, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 2:
                            xml.WriteStartElement("PISAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstPis, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valor), 2, true));
                            xml.WriteElementString("pPIS", Formatacoes.FormataValorNFe(documentoFiscal.Emitente.AliquotaPis, 4, true));
                            xml.WriteElementString("vPIS", Formatacoes.FormataValorNFe(valorPis, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 5:
                            xml.WriteStartElement("PISAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstPis, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valor), 2, true));
                            xml.WriteElementString("pPIS", Formatacoes.FormataValorNFe(documentoFiscal.Emitente.AliquotaPis, 4, true));
                            xml.WriteElementString("vPIS", Formatacoes.FormataValorNFe(valorPis, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 3:
                            // For code 3, AliquotaPis is multiplied by the quantity rather than
                            // applied as a percentage of valor, and the base and rate elements are
                            // written as a literal 0.00. Example: quantity 3 and AliquotaPis 0.65
                            // give vPIS from 1.95.
                            valorPis = UtilitariosConversao.ArredondarValor((itemNota.Quantidade * documentoFiscal.Emitente.AliquotaPis));
                            xml.WriteStartElement("PISQtde");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstPis, 2));
                            xml.WriteElementString("qBCProd", "0.00");
                            xml.WriteElementString("vAliqProd", "0.00");
                            xml.WriteElementString("vPIS", Formatacoes.FormataValorNFe(valorPis, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 4:
                            xml.WriteStartElement("PISNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        case 6:
                            xml.WriteStartElement("PISNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        case 7:
                            xml.WriteStartElement("PISNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        case 8:
                            xml.WriteStartElement("PISNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        case 9:
                            xml.WriteStartElement("PISNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        case 49:
                            xml.WriteStartElement("PISSN");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstPis, 2));
                            xml.WriteEndElement();
                            break;
                        case 99:
                            xml.WriteStartElement("PISOutr");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstPis, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valor), 2, true));
                            xml.WriteElementString("pPIS", Formatacoes.FormataValorNFe(documentoFiscal.Emitente.AliquotaPis, 4, true));
                            if (valorPis > 0)
                                xml.WriteElementString("vPIS", Formatacoes.FormataValorNFe(valorPis, 2, true));
                            xml.WriteEndElement();
                            break;
                        default:
                            throw new Exception("CODIGO CST/CSOSN DO PIS INFORMADO NÃO IDENTIFICADO: " + itemNota.CstPis);
                    }
                    xml.WriteEndElement();



                    #endregion

                    #region <COFINS>
                    // COFINS follows the PIS layout case for case, using AliquotaCofins and the
                    // COFINS element names. Example: valor 21.00 and AliquotaCofins 3.00 give
                    // 0.63.
                    Decimal valerCofins = UtilitariosConversao.ArredondarValor((valor * documentoFiscal.Emitente.AliquotaCofins) / 100);
                    xml.WriteStartElement("COFINS");
                    switch (UtilitariosConversao.GetDBInt32(itemNota.CstCofins))
                    {
                        case 1:
                            xml.WriteStartElement("COFINSAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstCofins, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valor), 2, true));
                            xml.WriteElementString("pCOFINS", Formatacoes.FormataValorNFe(documentoFiscal.Emitente.AliquotaCofins, 4, true));
                            xml.WriteElementString("vCOFINS", Formatacoes.FormataValorNFe(valerCofins, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 2:
                            xml.WriteStartElement("COFINSAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstCofins, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valor), 2, true));
                            xml.WriteElementString("pCOFINS", Formatacoes.FormataValorNFe(documentoFiscal.Emitente.AliquotaCofins, 4, true));
                            xml.WriteElementString("vCOFINS", Formatacoes.FormataValorNFe(valerCofins, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 5:
                            xml.WriteStartElement("COFINSAliq");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstCofins, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valor), 2, true));
                            xml.WriteElementString("pCOFINS", Formatacoes.FormataValorNFe(documentoFiscal.Emitente.AliquotaCofins, 4, true));
                            xml.WriteElementString("vCOFINS", Formatacoes.FormataValorNFe(valerCofins, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 3:
                            // Same per-quantity rule as PIS code 3: quantity times AliquotaCofins,
                            // with 0.00 written for the base and the rate.
                            valerCofins = UtilitariosConversao.ArredondarValor((itemNota.Quantidade * documentoFiscal.Emitente.AliquotaCofins));
                            xml.WriteStartElement("COFINSQtde");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstCofins, 2));
                            xml.WriteElementString("qBCProd", "0.00");
                            xml.WriteElementString("vAliqProd", "0.00");
                            xml.WriteElementString("vCOFINS", Formatacoes.FormataValorNFe(valerCofins, 2, true));
                            xml.WriteEndElement();
                            break;
                        case 4:
                            xml.WriteStartElement("COFINSNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        case 6:
                            xml.WriteStartElement("COFINSNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        case 7:
                            xml.WriteStartElement("COFINSNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        case 8:
                            xml.WriteStartElement("COFINSNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        case 9:
                            xml.WriteStartElement("COFINSNT");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        case 49:
                            xml.WriteStartElement("COFINSSN");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstCofins, 2));
                            xml.WriteEndElement();
                            break;
                        case 99 :
                            xml.WriteStartElement("COFINSOutr");
                            xml.WriteElementString("CST", UtilitariosConversao.GetSomenteNumero(itemNota.CstCofins, 2));
                            xml.WriteElementString("vBC", Formatacoes.FormataValorNFe(UtilitariosConversao.ArredondarValor(valor), 2, true));
                            xml.WriteElementString("pCOFINS", Formatacoes.FormataValorNFe(documentoFiscal.Emitente.AliquotaCofins, 4, true));
                            // vCOFINS here passes false as the last FormataValorNFe argument,
                            // while every other value in this method passes true.
                            if (valerCofins > 0)
                                xml.WriteElementString("vCOFINS", Formatacoes.FormataValorNFe(valerCofins, 2, false));
                            xml.WriteEndElement();
                            break;
                        default:
                            throw new Exception("CODIGO CST/CSOSN DO COFINS INFORMADO NÃO IDENTIFICADO: " + itemNota.CstCofins);
                    }
                    xml.WriteEndElement();
                    #endregion


                    

                    // Closes imposto; infAdProd is then written as the last child of det, after
                    // the tax groups.
                    xml.WriteEndElement();
                    #endregion etiqueta nivel 4 <imposto> - FINAL

                    #region etiqueta nivel 3 <infAdProd> opcional

                    if (!String.IsNullOrEmpty(itemNota.DadosAdicionais))
                        xml.WriteElementString("infAdProd", UtilitariosConversao.RemoveCaracteresNFe(itemNota.DadosAdicionais));

                    #endregion etiqueta nivel 3 <infAdProd> - FINAL

                    xml.WriteEndElement();

                    #endregion etiqueta nivel 3 <det> - FINAL

                }

                #region Etiqueta nivel 3 <total>

                xml.WriteStartElement("total");

                // Discount and addition arrive as pseudo payment entries with the JalvaZa_Desconto
                // and JalvaZa_Acrescimo forms. List.Find takes only the first of each, and
                // DescAcrEntr is written only when at least one of them has a positive value.
                DuplicataSAT desconto = documentoFiscal.Duplicatas.Find(w => w.FormaPagamento == VariaveisSAT.FormaPagamentoSat.JalvaZa_Desconto);
                DuplicataSAT acrescimo = documentoFiscal.Duplicatas.Find(w => w.FormaPagamento == VariaveisSAT.FormaPagamentoSat.JalvaZa_Acrescimo);
                if ((desconto != null && desconto.Valor > 0) || (acrescimo != null && acrescimo.Valor > 0))
                {
                    xml.WriteStartElement("DescAcrEntr");
                    if (desconto != null && desconto.Valor > 0)
                        xml.WriteElementString("vDescSubtot", Formatacoes.FormataValorNFe(desconto.Valor, 2, true));
                    if (acrescimo != null && acrescimo.Valor > 0)
                        xml.WriteElementString("vAcresSubtot", Formatacoes.FormataValorNFe(acrescimo.Valor, 2, true));
                    xml.WriteEndElement();
                }

                if (aliquotaTributos > 0)
                {
                    // This total starts from the unrounded sum of quantity × price over all
                    // products and is rounded once, while each vItem12741 was rounded per item, so
                    // the two figures can differ by a cent. Item discounts, additions and the
                    // subtotal discount are not included.
                    Decimal valorTotalTributos =
                        UtilitariosConversao.ArredondarValor((documentoFiscal.Produtos.Sum(s => s.Quantidade * s.PrecoUnitario) * aliquotaTributos) / 100);
                    xml.WriteElementString("vCFeLei12741", Formatacoes.FormataValorNFe(valorTotalTributos, 2, true));
                }
                xml.WriteEndElement();

                #endregion

                #region Etiqueta nivel 3 <pgto>
                xml.WriteStartElement("pgto");

                // Each remaining duplicate becomes one MP entry, in list order. The two pseudo
                // forms are skipped because they were already written under DescAcrEntr. cMP is
                // the enum's numeric value written with two digits.
                foreach (DuplicataSAT pg in documentoFiscal.Duplicatas)
                {
                    if (pg.FormaPagamento == VariaveisSAT.FormaPagamentoSat.JalvaZa_Acrescimo ||
                        pg.FormaPagamento == VariaveisSAT.FormaPagamentoSat.JalvaZa_Desconto)
                        continue;

                    xml.WriteStartElement("MP");
                    xml.WriteElementString("cMP", UtilitariosConversao.GetSomenteNumero((Int64)pg.FormaPagamento, 2));
                    xml.WriteElementString("vMP", Formatacoes.FormataValorNFe(pg.Valor, 2, true));
                    xml.WriteEndElement();
                }

                xml.WriteEndElement();
                #endregion

                #region Etiqueta nivel 3 <infAdic> - INICIO
                // The approximate-tax text for infCpl uses documentoFiscal.ValorTotal, not the
                // product sum used for vCFeLei12741. The first value applies
                // AliquotaTributosFederais and is labelled Federal; the second applies
                // AliquotaTributosEstaduais and is labelled Estadual.
                Decimal valorTributosEstaduaisInf = UtilitariosConversao.ArredondarValor((documentoFiscal.ValorTotal * documentoFiscal.Emitente.AliquotaTributosFederais) / 100);
                Decimal valorTributosMunicipaisInf = UtilitariosConversao.ArredondarValor((documentoFiscal.ValorTotal * documentoFiscal.Emitente.AliquotaTributosEstaduais) / 100);
                String informacaoTributos = "";

                if (valorTributosEstaduaisInf > 0 || valorTributosMunicipaisInf > 0)
                {
                    informacaoTributos = "Tributos aproximados";
                    // Amounts use the current culture's c2 currency format. Example: ValorTotal
                    // 100.00 and a federal rate of 13.45 give 13.45, written with the culture's
                    // currency symbol and followed by Federal.
                    if (valorTributosEstaduaisInf > 0)
                        informacaoTributos = informacaoTributos + " " + valorTributosEstaduaisInf.ToString("c2") + " Federal";
                    if (valorTributosMunicipaisInf > 0)
                        informacaoTributos = informacaoTributos + " " + valorTributosMunicipaisInf.ToString("c2") + " Estadual";
                }

                // Mensagem is appended after a space; when there is no tax text, the result begins
                // with that space.
                if (!UtilitariosConversao.IsNullOrEmpty(documentoFiscal.Mensagem))
                    informacaoTributos = informacaoTributos + " " + documentoFiscal.Mensagem;

                // infAdic and infCpl are always written, and infCpl is empty when there is neither
                // tax text nor a message.
                xml.WriteStartElement("infAdic");
                xml.WriteElementString("infCpl", informacaoTributos ?? "");
                xml.WriteEndElement();
                #endregion <infAdc> - FINAL

                //final etiqueta INFCFE

                xml.WriteEndElement();
                #endregion

                //final CFe
                xml.WriteEndElement();

                // Close flushes the writer and releases the file before it is read back; reading
                // before that could return incomplete text. The returned string is the file
                // content, declaration included.
                xml.Close();
                xmlTexto = System.IO.File.ReadAllText(fileName);

                return xmlTexto;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// FUNÇÃO PARA EXPORTAR OS DADOS PARA O XML LAYOUT 0.07 DE CANCELAMENTO DO FISCAL DO SAT
        /// </summary>
        public static String ExportaDadosCancelamento(DadosCancelamentoSAT dadosCancelamento, out String fileName)
        {
            try
            {
                String xmlTexto = String.Empty;

                // Same temp folder and one-second naming as ExportaDadosVenda, but no certificate
                // check runs before the file is created.
                if (!System.IO.Directory.Exists(@"C:\DorsaTra\Temp"))
                    System.IO.Directory.CreateDirectory(@"C:\DorsaTra\Temp");

                fileName = @"C:\DorsaTra\Temp\" + DateTime.Now.ToString("yyyyMMddTHHmmss") + ".xml";
                System.Xml.XmlTextWriter xml = new System.Xml.XmlTextWriter(fileName, null);
                xml.WriteStartDocument();
                xml.Formatting = System.Xml.Formatting.Indented;

                xml.WriteStartElement("CFeCanc");
                xml.WriteStartElement("infCFe");
                // chCanc carries dadosCancelamento.ChaveAcesso exactly as given, with no digit
                // filtering.
                xml.WriteAttributeString("chCanc", dadosCancelamento.ChaveAcesso);

                #region etiqueta nivel 3 <ide> - INICIO

                xml.WriteStartElement("ide");
                xml.WriteElementString("CNPJ", UtilitariosConversao.GetSomenteNumero(dadosCancelamento.CnpjEmitente, 14));
                // CR LF pairs are removed from the certificate text; a null Certificado throws
                // NullReferenceException on the Replace call.
                xml.WriteElementString("signAC", dadosCancelamento.Certificado.Replace("\r\n", ""));
                xml.WriteElementString("numeroCaixa", UtilitariosConversao.GetSomenteNumero(dadosCancelamento.NumeroCaixa, 3));
                xml.WriteEndElement();

                #endregion etiqueta nivel 3 <ide> - FIM

                #region etiqueta nivel 3 <emit> - INICIO

                // emit and dest are written with no content, so XmlTextWriter outputs each as a
                // self-closing tag.
                xml.WriteStartElement("emit");
                xml.WriteEndElement();

                #endregion etiqueta nivel 3 <emit> - FIM

                #region etiqueta nivel 3 <dest> - INICIO

                xml.WriteStartElement("dest");
                xml.WriteEndElement();

                #endregion etiqueta nivel 3 <dest> - FIM

                // These two calls close infCFe and then CFeCanc, in the reverse order of the two
                // opening calls.
                xml.WriteEndElement();
                xml.WriteEndElement();

                // As in the sale export, the writer is closed before the file is read back into
                // the returned string.
                xml.Close();
                xmlTexto = System.IO.File.ReadAllText(fileName);

                return xmlTexto;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
