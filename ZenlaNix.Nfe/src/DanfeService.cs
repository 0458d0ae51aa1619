/*
 * Turns NF-e documents stored as XML into PDFs and delivers them. It builds the archive path of a
 * note or event file from its access key, and renders the DANFE of a note. It also renders
 * correction, cancellation and number-voiding records through Crystal Reports templates. Note
 * rendering goes through DanfeSharp first and falls back to ConversorDanfe.FSist when that throws.
 * The view, print and e-mail methods all call the private ExportarNfePdf, while the public
 * ExportarNFePdf routes to ExportarNfePdfXml. Each event export fills a one-row DataTable matched
 * to its .rpt file, writes the PDF and copies the source XML beside it under the same base name.
 */
namespace ZenlaNix.Nfe
{
    using CrystalDecisions.CrystalReports.Engine;
    using DanfeSharp;
    using DanfeSharp.Modelo;
    using ZenlaNix.Nfe.ClassesNfe.NfeProc;
    using ZenlaNix.Util;
    using ZenlaNix.Util.Servicos.Email;
    using ZenlaNix.Util.Templates;
    using RawPrint;
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Holds only static methods and no fields, so nothing is kept between calls.
    /// </summary>
    public class DanfeService
    {
        /// <summary>
        /// Monta o nome do arquivo XML da Nota fiscal
        /// </summary>
        /// <param name="pastaOrigem">Pasta Origem (deve ser da matriz)</param>
        /// <param name="chaveAcesso">Chave Acesso</param>
        /// <param name="sequenciaEvento">Sequencia Evento (Usado somente na carta de correção)</param>
        /// <param name="dataEvento">Data do Evento (na carta de correção o nome do arquivo é por YYYYMM)</param>
        /// <param name="tipoDocumento">Enum Ambiente.TipoDocumentoNfe</param>
        /// <returns>XML da NFe</returns>
        public static string MontaNomeArquivoXml(string pastaOrigem, string chaveAcesso, long sequenciaEvento, DateTime dataEvento, Ambiente.TipoDocumentoNfe tipoDocumento)
        {
            // A null or empty key is rejected here. A non-empty key shorter than the Substring
            // offsets below need (22 characters, or 20 for InutilizacaoNumeracao) fails instead
            // with ArgumentOutOfRangeException.
            if (string.IsNullOrEmpty(chaveAcesso)) throw new ZenlaNixException("CHAVE DE ACESSO INVALIDA (" + chaveAcesso + ")");
            string vAno;
            string vMes;
            // For a note, year and month come from the key itself, which carries them as YYMM at
            // positions 2 to 5 after the two-digit state code, and '20' is prefixed to the year;
            // key digits '9912' give year '2099' and month '12'. Every other type takes them from
            // dataEvento, so event files land in the folder of the event's month, not the note's.
            if (tipoDocumento == Ambiente.TipoDocumentoNfe.NotaFiscal)
            {
                vAno = "20" + chaveAcesso.Substring(2, 2);
                vMes = chaveAcesso.Substring(4, 2);
            }
            else
            {
                // Year and month are passed to GetSomenteNumero with widths 4 and 2, the same
                // digit counts the note branch yields.
                vAno = UtilitariosConversao.GetSomenteNumero(dataEvento.Year, 4);
                vMes = UtilitariosConversao.GetSomenteNumero(dataEvento.Month, 2);
            }
            
            string vLoteRps;
            // In a note key the 14-digit emitter CNPJ starts at position 6, after 2 state digits
            // and 4 YYMM digits, and correction and cancellation events use the same note key.
            // Every other type, including InutilizacaoNumeracao, reads the 14 digits from position
            // 4.
            if (tipoDocumento == Ambiente.TipoDocumentoNfe.NotaFiscal || tipoDocumento == Ambiente.TipoDocumentoNfe.CancelamentoNfe || tipoDocumento == Ambiente.TipoDocumentoNfe.CartaCorrecao)
            {
                vLoteRps = chaveAcesso.Substring(6, 14);
            }
            else
            {
                vLoteRps = chaveAcesso.Substring(4, 14);
            }
            
            // Model digits sit at position 20 in a note key and at 18 for InutilizacaoNumeracao,
            // matching the shorter prefix above. '55' selects the NFe folder and any other value
            // selects NFCe.
            string vModelo = chaveAcesso.Substring(tipoDocumento == Ambiente.TipoDocumentoNfe.InutilizacaoNumeracao ? 18 : 20, 2) == "55" ? "NFe" : "NFCe";
            // Layout is <pastaOrigem>\<CNPJ>\<NFe|NFCe>\Emitidos\Autorizados\<year>\<month>\. With
            // key 35991211222333000144550010000012341000012345 the CNPJ folder is 11222333000144,
            // the model folder NFe, and the year and month folders 2099 and 12.
            string vPasta = pastaOrigem + "\\" + vLoteRps + "\\" + vModelo + "\\Emitidos\\Autorizados\\" + vAno + "\\" + vMes + "\\";
            
            // A note file is '<key>-procNfe.xml'. Events append their event code (110110
            // correction, 110111 cancellation) and the sequence number passed to GetSomenteNumero
            // with width 2. A voiding file ends in '-procInutNFe.xml'.
            if (tipoDocumento == Ambiente.TipoDocumentoNfe.NotaFiscal) vPasta = vPasta + chaveAcesso + "-procNfe.xml";
            if (tipoDocumento == Ambiente.TipoDocumentoNfe.CartaCorrecao) vPasta = vPasta + chaveAcesso + "_110110_" + UtilitariosConversao.GetSomenteNumero(sequenciaEvento, 2) + "-procEventoNfe.xml";
            if (tipoDocumento == Ambiente.TipoDocumentoNfe.CancelamentoNfe) vPasta = vPasta + chaveAcesso + "_110111_" + UtilitariosConversao.GetSomenteNumero(sequenciaEvento, 2) + "-procEventoNfe.xml";
            if (tipoDocumento == Ambiente.TipoDocumentoNfe.InutilizacaoNumeracao) vPasta = vPasta + chaveAcesso + "-procInutNFe.xml";
            // The two query types have no stored response file and throw. The Substring calls
            // above still run first, so a short key fails there before reaching these messages. A
            // type matched by none of these checks returns only the folder path.
            if (tipoDocumento == Ambiente.TipoDocumentoNfe.ConsultaSituacaoNfe) throw new ZenlaNixException("FUNÇÃO (CONSULTA SITUACAO NFE) não possui arquivo de retorno xml");
            if (tipoDocumento == Ambiente.TipoDocumentoNfe.ConsultaCadastro) throw new ZenlaNixException("FUNÇÃO (CONSULTA CADASTRO) não possui arquivo de retorno xml");
            return vPasta;
        }

        /// <summary>
        /// Exportando o Danfe (PDF) da Nota Fiscal Eletronica
        /// </summary>
        public static string ExportarNFePdf(string fileNameXml, string pastaDestino, string logotipo)
        {
            // Only reorders arguments, since ExportarNfePdfXml takes the logo before the folder.
            // The private ExportarNfePdf differs from this method only by letter case, and it
            // takes the logo second and a destination file path third, so a call must match the
            // exact casing.
            return DanfeService.ExportarNfePdfXml(fileNameXml, logotipo, pastaDestino);
        }


        /// <summary>
        /// Exportando a carta de correção em PDF
        /// </summary>
        public static string ExportarCartaCorrecaoPdf(string fileNameXml, string pastaDestino, string prefixo, string sufixo)
        {
            // Column names and types must stay in step with the fields CartaCorrecaoNFe.rpt
            // expects. Values given to the int and DateTime columns are converted by the DataRow
            // when assigned.
            DataTable vDataSource = new DataTable();
            vDataSource.Columns.Add("RazaoSocialEmitente", typeof(string));
            vDataSource.Columns.Add("CNPJEmitente", typeof(string));
            vDataSource.Columns.Add("InscricaoEstadualEmitente", typeof(string));
            vDataSource.Columns.Add("EnderecoEmitente", typeof(string));
            vDataSource.Columns.Add("TelefoneEmitente", typeof(string));
            vDataSource.Columns.Add("RazaoSocialDestinatario", typeof(string));
            vDataSource.Columns.Add("CNPJDestinatario", typeof(string));
            vDataSource.Columns.Add("InscricaoEstadualDestinatario", typeof(string));
            vDataSource.Columns.Add("EnderecoDestinatario", typeof(string));
            vDataSource.Columns.Add("BairroDestinatario", typeof(string));
            vDataSource.Columns.Add("CidadeDestinatario", typeof(string));
            vDataSource.Columns.Add("UfDestinatario", typeof(string));
            vDataSource.Columns.Add("CepDestinatario", typeof(string));
            vDataSource.Columns.Add("TelefoneDestinatario", typeof(string));
            vDataSource.Columns.Add("ChaveAcesso", typeof(string));
            vDataSource.Columns.Add("Modelo", typeof(string));
            vDataSource.Columns.Add("Serie", typeof(string));
            vDataSource.Columns.Add("Documento", typeof(int));
            vDataSource.Columns.Add("DataEmissao", typeof(DateTime));
            vDataSource.Columns.Add("CondicaoDeUso", typeof(string));
            vDataSource.Columns.Add("Motivo", typeof(string));
            vDataSource.Columns.Add("SequenciaEvento", typeof(int));
            vDataSource.Columns.Add("DataProtocolo", typeof(DateTime));
            vDataSource.Columns.Add("Protocolo", typeof(string));
            vDataSource.Columns.Add("Evento", typeof(string));
            vDataSource.Columns.Add("Status", typeof(int));
            vDataSource.Columns.Add("FileNameCodigoBarra", typeof(string));

            // Created up front because both the PDF export and the XML copy at the end write into
            // this folder.
            if (!Directory.Exists(pastaDestino)) Directory.CreateDirectory(pastaDestino);
            // The input must be a correction event process file. Its 110110 class supplies the
            // key, the correction text and the protocol data.
            ClassesNfe.TProcEventoNfe110110.procEventoNFe procEventoNfe = UtilitariosXml.ConverterArquivoXmlEmClasse<ClassesNfe.TProcEventoNfe110110.procEventoNFe>(fileNameXml);

            FileInfo vFileInfo = new FileInfo(fileNameXml);
            // The authorized note is looked for as '<chNFe>-procNFe.xml' in the event file's
            // folder. Only that file carries party names, state registrations and addresses.
            String vFilenameNfeProc = Path.Combine(vFileInfo.DirectoryName, procEventoNfe.evento.infEvento.chNFe + "-procNFe.xml");
            // Base name is [prefixo-]<event file name without extension>[sufixo]. Prefix 'CC',
            // file 'X_110110_01-procEventoNfe.xml' and suffix '_1' give
            // 'CC-X_110110_01-procEventoNfe_1'. The suffix gets no separator, and Replace removes
            // every occurrence of the extension text, not only the last one.
            String vNomeArquivoDestino = "";
            if (!String.IsNullOrEmpty(prefixo)) vNomeArquivoDestino += prefixo + "-";
            vNomeArquivoDestino += vFileInfo.Name.Replace(vFileInfo.Extension, "");
            if (!String.IsNullOrEmpty(sufixo)) vNomeArquivoDestino += sufixo;
            TNfeProc vNfeProc = null;
            // Without the note file vNfeProc stays null and the name, registration, address and
            // phone columns stay DBNull. The CNPJ, key and protocol columns below come from the
            // event alone, so the PDF is still produced.
            if (File.Exists(vFilenameNfeProc)) vNfeProc = UtilitariosXml.ConverterArquivoXmlEmClasse<TNfeProc>(vFilenameNfeProc);

            // A single row is added, so the report receives exactly one record per export.
            DataRow vDataRow = vDataSource.Rows.Add();

            if (vNfeProc != null)
            {
                vDataRow["RazaoSocialEmitente"] = vNfeProc.NFe.infNFe.emit.xNome;
                vDataRow["InscricaoEstadualEmitente"] = vNfeProc.NFe.infNFe.emit.IE;
                // Emitter address is 'street, number, complement - district', then a CRLF and 'CEP
                // - city - UF'. Each empty part is skipped together with its separator.
                String vEnderecoEmitente = vNfeProc.NFe.infNFe.emit.enderEmit.xLgr;
                if (!String.IsNullOrEmpty(vNfeProc.NFe.infNFe.emit.enderEmit.nro)) vEnderecoEmitente = vEnderecoEmitente + ", " + vNfeProc.NFe.infNFe.emit.enderEmit.nro;
                if (!String.IsNullOrEmpty(vNfeProc.NFe.infNFe.emit.enderEmit.xCpl)) vEnderecoEmitente = vEnderecoEmitente + ", " + vNfeProc.NFe.infNFe.emit.enderEmit.xCpl;
                if (!String.IsNullOrEmpty(vNfeProc.NFe.infNFe.emit.enderEmit.xBairro)) vEnderecoEmitente = vEnderecoEmitente + " - " + vNfeProc.NFe.infNFe.emit.enderEmit.xBairro;
                vEnderecoEmitente += "\r\n";
                if (!String.IsNullOrEmpty(vNfeProc.NFe.infNFe.emit.enderEmit.CEP)) vEnderecoEmitente += Formatacoes.FormataCep(vNfeProc.NFe.infNFe.emit.enderEmit.CEP);
                if (!String.IsNullOrEmpty(vNfeProc.NFe.infNFe.emit.enderEmit.xMun)) vEnderecoEmitente = vEnderecoEmitente + " - " + vNfeProc.NFe.infNFe.emit.enderEmit.xMun;
                if (!String.IsNullOrEmpty(UtilitariosConversao.GetDBString(vNfeProc.NFe.infNFe.emit.enderEmit.UF))) vEnderecoEmitente = vEnderecoEmitente + " - " + UtilitariosConversao.GetDBString(vNfeProc.NFe.infNFe.emit.enderEmit.UF);
                vDataRow["EnderecoEmitente"] = vEnderecoEmitente;
                vDataRow["TelefoneEmitente"] = Formatacoes.FormatarTelefone(vNfeProc.NFe.infNFe.emit.enderEmit.fone);

                vDataRow["RazaoSocialDestinatario"] = vNfeProc.NFe.infNFe.dest.xNome;
                vDataRow["InscricaoEstadualDestinatario"] = vNfeProc.NFe.infNFe.dest.IE;
                // The variable is reused for the recipient, whose address keeps only street,
                // number and complement. District, city, UF and CEP go to their own columns.
                vEnderecoEmitente = vNfeProc.NFe.infNFe.dest.enderDest.xLgr;
                if (!String.IsNullOrEmpty(vNfeProc.NFe.infNFe.dest.enderDest.nro)) vEnderecoEmitente = vEnderecoEmitente + ", " + vNfeProc.NFe.infNFe.dest.enderDest.nro;
                if (!String.IsNullOrEmpty(vNfeProc.NFe.infNFe.dest.enderDest.xCpl)) vEnderecoEmitente = vEnderecoEmitente + ", " + vNfeProc.NFe.infNFe.dest.enderDest.xCpl;
                vDataRow["EnderecoDestinatario"] = vEnderecoEmitente;
                vDataRow["BairroDestinatario"] = vNfeProc.NFe.infNFe.dest.enderDest.xBairro;
                vDataRow["CidadeDestinatario"] = vNfeProc.NFe.infNFe.dest.enderDest.xMun;
                vDataRow["UfDestinatario"] = UtilitariosConversao.GetDBString(vNfeProc.NFe.infNFe.dest.enderDest.UF);
                vDataRow["CepDestinatario"] = Formatacoes.FormataCep(vNfeProc.NFe.infNFe.dest.enderDest.CEP);
                vDataRow["TelefoneDestinatario"] = Formatacoes.FormatarTelefone(vNfeProc.NFe.infNFe.dest.enderDest.fone);
            }

            // Both CNPJs come from the event and its return and go through GetSomenteNumero with
            // width 14 before formatting. This way they print even when the note file is missing.
            vDataRow["CNPJEmitente"] = Formatacoes.FormatarDocumento(UtilitariosConversao.GetSomenteNumero(procEventoNfe.evento.infEvento.CNPJ, 14));
            vDataRow["CNPJDestinatario"] = Formatacoes.FormatarDocumento(UtilitariosConversao.GetSomenteNumero(procEventoNfe.retEvento.infEvento.CNPJDest, 14));
            vDataRow["ChaveAcesso"] = procEventoNfe.evento.infEvento.chNFe;
            // Key positions 20-21 are the model, 22-24 the series and 25-33 the note number. For
            // the sample key in MontaNomeArquivoXml, Documento receives '000001234', which its int
            // column stores as 1234.
            vDataRow["Modelo"] = procEventoNfe.evento.infEvento.chNFe.Substring(20, 2);
            vDataRow["Serie"] = procEventoNfe.evento.infEvento.chNFe.Substring(22, 3);
            vDataRow["Documento"] = procEventoNfe.evento.infEvento.chNFe.Substring(25, 9);
            // DataEmissao holds the event's own timestamp (dhEvento), not the note's issue date.
            vDataRow["DataEmissao"] = procEventoNfe.evento.infEvento.dhEvento;
            vDataRow["CondicaoDeUso"] = procEventoNfe.evento.infEvento.detEvento.xCondUso;
            vDataRow["Motivo"] = procEventoNfe.evento.infEvento.detEvento.xCorrecao;
            vDataRow["SequenciaEvento"] = procEventoNfe.evento.infEvento.nSeqEvento;
            vDataRow["DataProtocolo"] = procEventoNfe.retEvento.infEvento.dhRegEvento;
            vDataRow["Protocolo"] = procEventoNfe.retEvento.infEvento.nProt;
            vDataRow["Evento"] = procEventoNfe.retEvento.infEvento.xMotivo;
            vDataRow["Status"] = procEventoNfe.retEvento.infEvento.cStat;

            // The 44-digit key is passed to GerarCodigoBarraI2of5, and the file name it returns is
            // stored in the row for the report.
            String vFilenameCodeBarra = UtilitariosCodigoBarra.GerarCodigoBarraI2of5(procEventoNfe.evento.infEvento.chNFe);
            vDataRow["FileNameCodigoBarra"] = vFilenameCodeBarra;

            // The report file is given as a relative path under 'Reports', not anchored to the
            // executable's folder.
            ReportClass vReport = new ReportClass();
            vReport.FileName = Path.Combine("Reports", "CartaCorrecaoNFe.rpt");
            vReport.SetDataSource(vDataSource);

            // PDF and XML copy share folder and base name. The copy overwrites an existing file of
            // that name.
            String vFilenameDestino = Path.Combine(pastaDestino, vNomeArquivoDestino + ".pdf");
            ImpressaoCrystalReport.ExportaToPdf(vReport, vFilenameDestino);
            String vFilenameXmlDestino = Path.Combine(pastaDestino, vNomeArquivoDestino + ".xml");
            File.Copy(fileNameXml, vFilenameXmlDestino, true);

            return vFilenameDestino;
        }

        /// <summary>
        /// Exportando o cancelamento em PDF
        /// </summary>
        public static string ExportarCancelamentoPdf(string fileNameXml, string pastaDestino, string prefixo, string sufixo)
        {
            // Columns must stay in step with CancelamentoNFe.rpt. Modelo, Serie, Documento and
            // TipoEmissao are int columns, so key substrings such as '55', '001' and '1' are
            // stored as 55, 1 and 1.
            DataTable vDataSource = new DataTable();
            vDataSource.Columns.Add("CNPJEmitente", typeof(string));
            vDataSource.Columns.Add("RazaoSocialEmitente", typeof(string));
            vDataSource.Columns.Add("CidadeEmitente", typeof(string));
            vDataSource.Columns.Add("UfEmitente", typeof(string));
            vDataSource.Columns.Add("ChaveAcesso", typeof(string));
            vDataSource.Columns.Add("Modelo", typeof(int));
            vDataSource.Columns.Add("Serie", typeof(int));
            vDataSource.Columns.Add("Documento", typeof(int));
            vDataSource.Columns.Add("TipoEmissao", typeof(int));
            vDataSource.Columns.Add("TipoAmbiente", typeof(int));
            vDataSource.Columns.Add("DataEmissao", typeof(DateTime));
            vDataSource.Columns.Add("ProtocoloAutorizacao", typeof(string));
            vDataSource.Columns.Add("SequenciaEvento", typeof(int));
            vDataSource.Columns.Add("Justificativa", typeof(string));
            vDataSource.Columns.Add("DataProtocolo", typeof(DateTime));
            vDataSource.Columns.Add("Protocolo", typeof(string));
            vDataSource.Columns.Add("Status", typeof(int));
            vDataSource.Columns.Add("Motivo", typeof(string));
            vDataSource.Columns.Add("FileNameCodigoBarra", typeof(string));

            if (!Directory.Exists(pastaDestino)) Directory.CreateDirectory(pastaDestino);
            // The input must be a cancellation event process file (110111). It yields the key, the
            // authorization protocol in detEvento.nProt and the justification.
            ClassesNfe.TProcEventoNfe110111.procEventoNFe procEventoNfe = UtilitariosXml.ConverterArquivoXmlEmClasse<ClassesNfe.TProcEventoNfe110111.procEventoNFe>(fileNameXml);
            
            FileInfo vFileInfo = new FileInfo(fileNameXml);
            String vFilenameNfeProc = Path.Combine(vFileInfo.DirectoryName, procEventoNfe.evento.infEvento.chNFe + "-procNFe.xml");
            String vNomeArquivoDestino = "";
            if (!String.IsNullOrEmpty(prefixo)) vNomeArquivoDestino += prefixo + "-";
            vNomeArquivoDestino += vFileInfo.Name.Replace(vFileInfo.Extension, "");
            if (!String.IsNullOrEmpty(sufixo)) vNomeArquivoDestino += sufixo;
            TNfeProc vNfeProc = null;
            // As in the correction export, the note file beside the event adds only the emitter
            // name, city and UF. Without that file those three columns stay DBNull.
            if (File.Exists(vFilenameNfeProc)) vNfeProc = UtilitariosXml.ConverterArquivoXmlEmClasse<TNfeProc>(vFilenameNfeProc);

            DataRow vDataRow = vDataSource.Rows.Add();
            
            if (vNfeProc != null)
            {
                vDataRow["RazaoSocialEmitente"] = vNfeProc.NFe.infNFe.emit.xNome;
                vDataRow["CidadeEmitente"] = vNfeProc.NFe.infNFe.emit.enderEmit.xMun;
                vDataRow["UfEmitente"] = vNfeProc.NFe.infNFe.emit.enderEmit.UF;
            }
            vDataRow["CNPJEmitente"] = Formatacoes.FormatarDocumento(UtilitariosConversao.GetSomenteNumero(procEventoNfe.evento.infEvento.CNPJ, 14));
            vDataRow["ChaveAcesso"] = procEventoNfe.evento.infEvento.chNFe;
            vDataRow["Modelo"] = procEventoNfe.evento.infEvento.chNFe.Substring(20, 2);
            vDataRow["Serie"] = procEventoNfe.evento.infEvento.chNFe.Substring(22, 3);
            vDataRow["Documento"] = procEventoNfe.evento.infEvento.chNFe.Substring(25, 9);
            // Position 34 of the key is the single emission-type digit.
            vDataRow["TipoEmissao"] = procEventoNfe.evento.infEvento.chNFe.Substring(34, 1);
            // TipoAmbiente is written as 1 on every export rather than read from the XML.
            vDataRow["TipoAmbiente"] = 1;
            // DataEmissao and DataProtocolo both take dhRegEvento from the return, so the two
            // columns hold the same value.
            vDataRow["DataEmissao"] = procEventoNfe.retEvento.infEvento.dhRegEvento;
            vDataRow["ProtocoloAutorizacao"] = procEventoNfe.evento.infEvento.detEvento.nProt;
            vDataRow["SequenciaEvento"] = procEventoNfe.evento.infEvento.nSeqEvento;
            vDataRow["Justificativa"] = procEventoNfe.evento.infEvento.detEvento.xJust;
            vDataRow["DataProtocolo"] = procEventoNfe.retEvento.infEvento.dhRegEvento;
            vDataRow["Protocolo"] = procEventoNfe.retEvento.infEvento.nProt;
            vDataRow["Status"] = procEventoNfe.retEvento.infEvento.cStat;
            vDataRow["Motivo"] = procEventoNfe.retEvento.infEvento.xMotivo;

            String vFilenameCodeBarra = UtilitariosCodigoBarra.GerarCodigoBarraI2of5(procEventoNfe.evento.infEvento.chNFe);
            vDataRow["FileNameCodigoBarra"] = vFilenameCodeBarra;

            ReportClass vReport = new ReportClass();
            vReport.FileName = Path.Combine("Reports", "CancelamentoNFe.rpt");
            vReport.SetDataSource(vDataSource);

            String vFilenameDestino = Path.Combine(pastaDestino, vNomeArquivoDestino + ".pdf");
            ImpressaoCrystalReport.ExportaToPdf(vReport, vFilenameDestino);
            String vFilenameXmlDestino = Path.Combine(pastaDestino, vNomeArquivoDestino + ".xml");
            File.Copy(fileNameXml, vFilenameXmlDestino, true);

            return vFilenameDestino;
        }

        /// <summary>
        /// Exportando a inutilização de numeração em PDF
        /// </summary>
        public static string ExportarInutilizacaoPdf(string fileNameXml, string pastaDestino, string prefixo, string sufixo)
        {
            // Columns must stay in step with InutilizacaoNFe.rpt. Unlike the event exports, this
            // table has no barcode column and no access key is read.
            DataTable vDataSource = new DataTable();
            vDataSource.Columns.Add("Ano", typeof(int));
            vDataSource.Columns.Add("TipoAmbiente", typeof(string));
            vDataSource.Columns.Add("Modelo", typeof(int));
            vDataSource.Columns.Add("Serie", typeof(int));
            vDataSource.Columns.Add("NumeracaoInicial", typeof(int));
            vDataSource.Columns.Add("NumeracaoFinal", typeof(int));
            vDataSource.Columns.Add("Justificativa", typeof(string));
            vDataSource.Columns.Add("CNPJEmitente", typeof(string));
            vDataSource.Columns.Add("RazaoSocialEmitente", typeof(string));
            vDataSource.Columns.Add("CidadeEmitente", typeof(string));
            vDataSource.Columns.Add("UfEmitente", typeof(string));
            vDataSource.Columns.Add("DataProtocolo", typeof(DateTime));
            vDataSource.Columns.Add("Protocolo", typeof(string));
            vDataSource.Columns.Add("Status", typeof(int));
            vDataSource.Columns.Add("Motivo", typeof(string));

            if (!Directory.Exists(pastaDestino)) Directory.CreateDirectory(pastaDestino);
            // Only the voiding process file is read and no note XML is consulted. The emitter
            // name, city and UF columns are therefore written as empty strings below.
            ClassesNfe.TProcInutNFe procInutNFe = UtilitariosXml.ConverterArquivoXmlEmClasse<ClassesNfe.TProcInutNFe>(fileNameXml);
            FileInfo vFileInfo = new FileInfo(fileNameXml);
            String vNomeArquivoDestino = "";
            if (!String.IsNullOrEmpty(prefixo)) vNomeArquivoDestino += prefixo + "-";
            vNomeArquivoDestino += vFileInfo.Name.Replace(vFileInfo.Extension, "");
            if (!String.IsNullOrEmpty(sufixo)) vNomeArquivoDestino += sufixo;

            DataRow vDataRow = vDataSource.Rows.Add();
            // The request carries a two-digit year; GetDBInt32 converts it and 2000 is added, so
            // '09' becomes 2009.
            vDataRow["Ano"] = UtilitariosConversao.GetDBInt32(procInutNFe.inutNFe.infInut.ano) + 2000;
            // TAmb.Item1 is labelled production and every other value homologation.
            vDataRow["TipoAmbiente"] = procInutNFe.inutNFe.infInut.tpAmb == ClassesNfe.TAmb.Item1 ? "1 - Produção" : "2 - Homologação";
            vDataRow["Modelo"] = UtilitariosXml.GetValorEnumAtribute(procInutNFe.inutNFe.infInut.mod);
            vDataRow["Serie"] = procInutNFe.inutNFe.infInut.serie;
            vDataRow["NumeracaoInicial"] = procInutNFe.inutNFe.infInut.nNFIni;
            vDataRow["NumeracaoFinal"] = procInutNFe.inutNFe.infInut.nNFFin;
            vDataRow["Justificativa"] = procInutNFe.inutNFe.infInut.xJust;
            // 'CnpjEmitente' differs in case from the 'CNPJEmitente' column. DataRow lookup by
            // name falls back to a case-insensitive match when there is a single candidate, so the
            // value lands in that column.
            vDataRow["CnpjEmitente"] = Formatacoes.FormatarDocumento(procInutNFe.inutNFe.infInut.CNPJ);
            vDataRow["RazaoSocialEmitente"] = "";
            vDataRow["CidadeEmitente"] = "";
            vDataRow["UfEmitente"] = "";
            // Date, protocol, status and message come from retInutNFe, the response stored inside
            // the process file.
            vDataRow["DataProtocolo"] = procInutNFe.retInutNFe.infInut.dhRecbto;
            vDataRow["Protocolo"] = procInutNFe.retInutNFe.infInut.nProt;
            vDataRow["Status"] = procInutNFe.retInutNFe.infInut.cStat;
            vDataRow["Motivo"] = procInutNFe.retInutNFe.infInut.xMotivo;

            ReportClass vReport = new ReportClass();
            vReport.FileName = Path.Combine("Reports", "InutilizacaoNFe.rpt");
            vReport.SetDataSource(vDataSource);

            String vFilenameDestino = Path.Combine(pastaDestino, vNomeArquivoDestino + ".pdf");
            ImpressaoCrystalReport.ExportaToPdf(vReport, vFilenameDestino);
            String vFilenameXmlDestino = Path.Combine(pastaDestino, vNomeArquivoDestino + ".xml");
            File.Copy(fileNameXml, vFilenameXmlDestino, true);

            return vFilenameDestino;
        }


        /// <summary>
        /// Converter arquivo XML em PDF (DANFE) e exibir chamar o window padrão do pdf reader
        /// </summary>
        /// <param name="fileNameXml">Nome do arquivo XML</param>
        /// <param name="logotipo">Nome do arquivo do Logotipo</param>
        public static void VisualizarNFe(string fileNameXml, string logotipo)
        {
            // The empty destination makes the private ExportarNfePdf write a temp PDF.
            // Process.Start on that path opens it through shell execution with the viewer
            // associated with .pdf.
            String vFileNamePdf = ExportarNfePdf(fileNameXml, logotipo, "");
            Process.Start(vFileNamePdf);
        }

        /// <summary>
        /// Converter arquivo XML em PDF (DANFE) e imprimir na impressora informada (ou na padrão)
        /// </summary>
        /// <param name="fileNameXml">Nome do arquivo XML</param>
        /// <param name="logotipo">Nome do arquivo do Logotipo</param>
        public static void ImprimirNFe(string fileNameXml, string logotipo, string printerName)
        {
            // A null or empty printer name falls back to the default printer from
            // UtilitariosImpressora.
            if (string.IsNullOrEmpty(printerName)) printerName = UtilitariosImpressora.GetImpressoraPadrao();
            // The DANFE goes to a temp PDF, and RawPrint sends that file's bytes to the print
            // queue without rendering them. The chosen printer must therefore accept PDF data
            // itself.
            String pdfFilename = DanfeService.ExportarNfePdf(fileNameXml, logotipo, "");
            IPrinter printer = new Printer();
            printer.PrintRawFile(printerName, pdfFilename, false);
        }

        /// <summary>
        /// Converter arquivo XML em PDF (DANFE) e enviar por e-mail junto com o XML
        /// </summary>
        /// <param name="fileNameXml">Nome do arquivo XML</param>
        /// <param name="logotipo">Nome do arquivo do Logotipo</param>
        public static void EnvioEmailNFe(string fileNameXml, string logotipo, string listaEmails, string listaEmailsBCC)
        {
            // The XML is deserialized here for the values used in the file name, template and
            // subject. The reader is closed before the export reopens the same file.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(TNfeProc));
            StreamReader textReader = new StreamReader(fileNameXml);
            TNfeProc nfeProc = (TNfeProc)xmlSerializer.Deserialize(textReader);
            textReader.Close();
            textReader.Dispose();

            // infNFe.Id is 'NFe' followed by the 44-digit key, so Substring(3, 44) is the bare
            // key; nNF 1234 gives '<temp>\1234-<key>-danfe.pdf'. The export also writes an XML
            // copy with the same base name into the temp folder.
            String vFilenameTempPdf = Path.Combine(Path.GetTempPath(), nfeProc.NFe.infNFe.ide.nNF + "-" + nfeProc.NFe.infNFe.Id.Substring(3, 44) + "-danfe.pdf");
            String vFilenameOutPdf = DanfeService.ExportarNfePdf(fileNameXml, logotipo, vFilenameTempPdf);

            // Template
            Template vTemplate = new Template();
            // Each value is registered under a bracketed placeholder name before the
            // 'email_notafiscal' template is read. The total uses format 'c2', so symbol and
            // separators follow the current culture.
            vTemplate.AddVariavel("[notafiscal_serie]", nfeProc.NFe.infNFe.ide.serie);
            vTemplate.AddVariavel("[notafiscal_numero]", nfeProc.NFe.infNFe.ide.nNF);
            vTemplate.AddVariavel("[notafiscal_dataemissao]", Formatacoes.FormatarDataHora(UtilitariosConversao.GetDBDateTime(nfeProc.NFe.infNFe.ide.dhEmi)));
            vTemplate.AddVariavel("[notafiscal_total]", nfeProc.NFe.infNFe.total.ICMSTot.vNF.ToString("c2"));
            vTemplate.AddVariavel("[notafiscal_chaveacesso]", nfeProc.NFe.infNFe.Id.Substring(3, 44));
            vTemplate.AddVariavel("[emitente_cnpj]", Formatacoes.FormatarDocumento(nfeProc.NFe.infNFe.emit.Item));
            vTemplate.AddVariavel("[emitente_razaosocial]", nfeProc.NFe.infNFe.emit.xNome);
            vTemplate.AddVariavel("[emitente_cidade]", nfeProc.NFe.infNFe.emit.enderEmit.xMun + "/" + nfeProc.NFe.infNFe.emit.enderEmit.UF.ToString());
            vTemplate.AddVariavel("[destinatario_cnpj]", Formatacoes.FormatarDocumento(nfeProc.NFe.infNFe.dest.Item));
            vTemplate.AddVariavel("[destinatario_razaosocial]", nfeProc.NFe.infNFe.dest.xNome);
            vTemplate.AddVariavel("[destinatario_cidade]", nfeProc.NFe.infNFe.dest.enderDest.xMun + "/" + nfeProc.NFe.infNFe.dest.enderDest.UF.ToString());
            vTemplate.AddVariavel("[notafiscal_filenamepdf]", Path.GetFileName(vFilenameOutPdf));
            vTemplate.AddVariavel("[notafiscal_filenamexml]", Path.GetFileName(fileNameXml));
            String vMensagem = vTemplate.GetTemplate("email_notafiscal");

            EmailUtil vEmailUtil = new EmailUtil();
            if (!string.IsNullOrEmpty(listaEmails))
            {
                // The first address becomes the main recipient and the rest go to CC. Entries are
                // not trimmed, so spaces after ';' and the empty entry a trailing ';' creates
                // reach EmailUtil as they are.
                string[] vEmails = listaEmails.Split(';');
                for (int i = 0; i < vEmails.Length; i++)
                {
                    if (i == 0) vEmailUtil.AddDestinatario("", vEmails[i]);
                    else vEmailUtil.AddDestinatarioCC("", vEmails[i]);
                }
            }
            if (!string.IsNullOrEmpty(listaEmailsBCC))
            {
                // Every BCC entry goes to AddDestinatarioCCO, split the same way as above.
                string[] vEmails = listaEmailsBCC.Split(';');
                for (int i = 0; i < vEmails.Length; i++)
                {
                    vEmailUtil.AddDestinatarioCCO("", vEmails[i]);
                }
            }
            // Files are attached only if they exist. The PDF path is the one the export returned,
            // which can differ from the temp name above when the fallback converter produced it.
            if (File.Exists(fileNameXml)) vEmailUtil.AddAnexos(fileNameXml);
            if (File.Exists(vFilenameOutPdf)) vEmailUtil.AddAnexos(vFilenameOutPdf);

            // Sent over SMTP with subject 'Nota Fiscal Eletronica NFe - <nNF>'. The third argument
            // is empty and the template text is passed last.
            vEmailUtil.EnviarEmail(EmailUtil.ProvedorEnvioEmail.SMTP,
                "Nota Fiscal Eletronica NFe - " + nfeProc.NFe.infNFe.ide.nNF,
                "",
                vMensagem);
        }

        /// <summary>
        /// Converter arquivo XML em PDF (DANFE).
        /// </summary>
        /// <param name="fileNameXml">Nome do arquivo XML</param>
        /// <param name="logotipo">Nome do logotipo</param>
        /// <param name="fileNameDestino">Nome do arquivo pdf destino</param>
        /// <returns>Nome do arquivo PDF gerado</returns>
        private static string ExportarNfePdf(string fileNameXml, string logotipo, string fileNameDestino)
        {
            // Fails early when the XML is missing, before any folder is created.
            if (!File.Exists(fileNameXml)) throw new ZenlaNixException("Arquivo XML da NFe não existe");
            // An empty destination becomes a new temp file name with '.tmp' swapped for '.pdf'.
            // Path.GetTempFileName also creates the empty .tmp file on disk.
            if (String.IsNullOrEmpty(fileNameDestino)) fileNameDestino = Path.GetTempFileName().Replace(".tmp", ".pdf");

            String vFilenameDanfePdf;
            String vFilenameDanfeXml;

            // Criar Pasta
            String vCaminhoDestino = Path.GetDirectoryName(fileNameDestino);
            if (!Directory.Exists(vCaminhoDestino)) Directory.CreateDirectory(vCaminhoDestino);

            try
            {
                #region Gerar danfe no estilo DanfeSharp
                // DanfeSharp builds its view model from the XML. With PreferirEmitenteNomeFantasia
                // off, the trade name is not preferred for the emitter.
                DanfeViewModel danfe = DanfeViewModelCreator.CriarDeArquivoXml(fileNameXml);
                danfe.PreferirEmitenteNomeFantasia = false;

                if (string.IsNullOrEmpty(fileNameDestino))
                {
                    var pdfTempFileNome = Path.GetTempFileName();
                    vFilenameDanfePdf = Path.ChangeExtension(pdfTempFileNome, "pdf");
                    vFilenameDanfeXml = Path.ChangeExtension(vFilenameDanfePdf, "xml");
                }
                else
                {
                    // The XML copy takes the PDF's path with the extension changed, so 'out\a.pdf'
                    // gives 'out\a.xml'.
                    vFilenameDanfePdf = fileNameDestino;
                    vFilenameDanfeXml = Path.ChangeExtension(vFilenameDanfePdf, "xml");
                }

                // The Danfe object is disposed by the using block after saving. A logo is added
                // only if its file exists, and any error while adding it sends control to the
                // fallback below.
                using (Danfe vDanfePdf = new Danfe(danfe))
                {
                    if (File.Exists(logotipo)) vDanfePdf.AdicionarLogoImagem(logotipo);
                    vDanfePdf.Gerar();
                    vDanfePdf.Salvar(vFilenameDanfePdf);
                }

                // The copy overwrites any file of that name. It runs only after the PDF is saved,
                // so a failure in either step leads to the fallback.
                File.Copy(fileNameXml, vFilenameDanfeXml, true);
                #endregion
            }
            catch (Exception)
            {
                #region Converter com o ConversorDanfe

                // Any exception from the DanfeSharp path is discarded and
                // ConversorDanfe.FSist.ExportarPdf is tried with the destination folder, blocking
                // on its task through Result. The path it returns is returned and no XML copy is
                // made here. If it also fails, its exception propagates, wrapped in
                // AggregateException by Result when the task faults.
                try
                {
                    vFilenameDanfePdf = ZenlaNix.Util.ConversorDanfe.FSist.ExportarPdf(new[] { fileNameXml }, vCaminhoDestino).Result;
                }
                catch (Exception ex2)
                {
                    throw ex2;
                }
                #endregion
            }

            return vFilenameDanfePdf;
        }

        /// <summary>
        /// Converter arquivo XML em PDF (DANFE) copiando junto o XML em pasta de destino
        /// </summary>
        /// <param name="fileNameXml">Nome do arquivo XML</param>
        /// <param name="logotipo">Nome do logotipo</param>
        /// <param name="pastaDestino">Pasta de Destino</param>
        /// <returns>Nome do arquivo PDF gerado</returns>
        private static string ExportarNfePdfXml(string fileNameXml, string logotipo, string pastaDestino)
        {
            // Unlike the private ExportarNfePdf, this method requires a destination folder and
            // derives the file names itself.
            if (string.IsNullOrEmpty(pastaDestino)) throw new ZenlaNixException("Pasta de destino não informada");
            if (!File.Exists(fileNameXml)) throw new ZenlaNixException("Arquivo XML da NFe não existe");
            if (!Directory.Exists(pastaDestino)) Directory.CreateDirectory(pastaDestino);

            String vFilenameDanfePdf;

            try
            {
                #region Gerar danfe no estilo DanfeSharp
                // Path.Combine with a single argument returns that path unchanged, so the XML is
                // read from fileNameXml as given.
                DanfeViewModel danfe = DanfeViewModelCreator.CriarDeArquivoXml(Path.Combine(fileNameXml));
                danfe.PreferirEmitenteNomeFantasia = false;

                // Files are named '<NfNumero>-<xml name without extension>' in pastaDestino.
                // NfNumero 1234 and '<key>-procNfe.xml' give '1234-<key>-procNfe.pdf' and a
                // matching '.xml'.
                string xmlNome = System.IO.Path.GetFileNameWithoutExtension(Path.GetFileName(fileNameXml));
                vFilenameDanfePdf = Path.Combine(pastaDestino, danfe.NfNumero + "-" + xmlNome + ".pdf");
                string vFileNameDanfeXml = Path.Combine(pastaDestino, danfe.NfNumero + "-" + xmlNome + ".xml");

                using (Danfe vDanfePdf = new Danfe(danfe))
                {
                    // Logo errors are swallowed here, so a bad logo file yields a DANFE without a
                    // logo instead of switching to the fallback converter.
                    try
                    {
                        if (File.Exists(logotipo)) vDanfePdf.AdicionarLogoImagem(logotipo);
                    }
                    catch (Exception) { }
                    vDanfePdf.Gerar();
                    vDanfePdf.Salvar(vFilenameDanfePdf);
                }
                // The XML copy is written only after the PDF is saved and overwrites any existing
                // file.
                File.Copy(fileNameXml, vFileNameDanfeXml, true);
                #endregion
            }
            catch (Exception)
            {
                #region Converter com o ConversorDanfe

                // Same fallback as in ExportarNfePdf: FSist.ExportarPdf gets the folder and its
                // result path is returned. No renamed XML copy is made on this path.
                try
                {
                    vFilenameDanfePdf = ZenlaNix.Util.ConversorDanfe.FSist.ExportarPdf(new[] { fileNameXml }, pastaDestino).Result;
                }
                catch (Exception ex2)
                {
                    throw ex2;
                }
                #endregion
            }

            return vFilenameDanfePdf;
        }
    }
}
