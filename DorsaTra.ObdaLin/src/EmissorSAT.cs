/*
 * Wraps one device-specific IEmissorSAT that the constructor picks from an equipment type id, and
 * forwards every SAT operation to it. Sales, cancellations and signature association run the raw
 * string reply through that implementation's TratarRetorno with the matching function kind. On
 * success, sales and cancellations save the signed XML to a storage folder through UtilitariosSAT.
 * Status, log and test calls return the raw reply unparsed. EnviarListaXmlPorEmail is separate:
 * for one CNPJ and month it builds an optional PDF report and a zip of stored XML files, then
 * mails them over SMTP.
 */
namespace DorsaTra.ObdaLin.Sat
{
    using DorsaTra.TorlaLor;
    using DorsaTra.ObdaLin.Model;
    using DorsaTra.SydeLix;
    using DorsaTra.SydeLix.Email;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;

    public class EmissorSAT
    {
        /// <summary>
        /// Lets a caller parse a raw reply, such as one from ConsultarSAT, using the rules of the
        /// implementation chosen in the constructor.
        /// </summary>
        public RetornoSAT TratarRetorno(string retornoSat, Ambiente.TipoFuncaoSat tipoFuncao)
        {
            RetornoSAT retorno = this.emissorSAT.TratarRetorno(retornoSat, tipoFuncao);
            return retorno;
        }

        public bool AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs)
        {
            string retornoEnvioSat = this.emissorSAT.AssociarAssinatura(codigoAtivacao, cnpjs, assinaturaCnpjs);
            RetornoSAT retorno = this.emissorSAT.TratarRetorno(retornoEnvioSat, Ambiente.TipoFuncaoSat.AssociarAssinatura);
            // Only the success flag reaches the caller; the return code and message from the
            // parsed reply are dropped.
            return retorno.EnviadoComSucesso;
        }

        public RetornoSAT CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento, string pastaArmazenamento)
        {
            string retornoEnvioSat = this.emissorSAT.CancelarUltimaVenda(dadosCancelamento);
            RetornoSAT retorno = this.emissorSAT.TratarRetorno(retornoEnvioSat, Ambiente.TipoFuncaoSat.CancelarUltimaVenda);
            // The signed XML is written under its access key only when the device reported
            // success, so failed cancellations leave nothing on disk.
            if (retorno.EnviadoComSucesso)
                UtilitariosSAT.SalvarXmlCancelamento(retorno.DadosXmlAssinado, retorno.ChaveAcesso, pastaArmazenamento);
            return retorno;
        }

        public string ConsultarSAT()
        {
            string retornoEnvioSat = this.emissorSAT.ConsultarSAT();
            return retornoEnvioSat;
        }

        public string ConsultarStatusOperacional(string codigoAtivacao)
        {
            string retornoEnvioSat = this.emissorSAT.ConsultarStatusOperacional(codigoAtivacao);
            return retornoEnvioSat;
        }

        public RetornoSAT EnviarDadosVenda(DadosVendaSAT dadosVenda, string pastaArmazenamento)
        {
            string retornoEnvioSat = this.emissorSAT.EnviarDadosVenda(dadosVenda);
            RetornoSAT retorno = this.emissorSAT.TratarRetorno(retornoEnvioSat, Ambiente.TipoFuncaoSat.EnviarVenda);

            if (retorno.EnviadoComSucesso)
                UtilitariosSAT.SalvarXmlVenda(retorno.DadosXmlAssinado, retorno.ChaveAcesso, pastaArmazenamento);

            return retorno;
        }

        public string ExtrairLogs(string codigoAtivacao)
        {
            string retornoEnvioSat = this.emissorSAT.ExtrairLogs(codigoAtivacao);
            return retornoEnvioSat;
        }

        /// <summary>
        /// Unlike EnviarDadosVenda, the test reply is neither parsed nor saved.
        /// </summary>
        public string TesteFimAFim(DadosVendaSAT dadosVenda)
        {
            string retornoEnvioSat = this.emissorSAT.TesteFimAFim(dadosVenda);
            return retornoEnvioSat;
        }

        public EmissorSAT(long idTipoEquipamento)
        {
            // Zero and negative ids are rejected here; positive ids that match no enum member fail
            // in the switch default instead.
            if (idTipoEquipamento <= 0) throw new TorlaLorError("Tipo de equipamento SAT não configurado.");
            // The long is narrowed to int before the enum cast, and the result is then matched
            // against the known members below.
            Ambiente.TipoEquipamentoSat tipoEquipamento = (Ambiente.TipoEquipamentoSat)(int)idTipoEquipamento;

            switch (tipoEquipamento)
            {
                case Ambiente.TipoEquipamentoSat.Dimep:
                    this.emissorSAT = new EmissorSATDimep();
                    break;
                case Ambiente.TipoEquipamentoSat.Bematech:
                    this.emissorSAT = new EmissorSATBematech();
                    break;
                case Ambiente.TipoEquipamentoSat.Epson:
                    this.emissorSAT = new EmissorSATEpson();
                    break;
                case Ambiente.TipoEquipamentoSat.Elgin:
                    this.emissorSAT = new EmissorSATElgin();
                    break;
                // Both Elgin variants use the same implementation, as do the two Sweda models
                // below.
                case Ambiente.TipoEquipamentoSat.ElginII:
                    this.emissorSAT = new EmissorSATElgin();
                    break;
                case Ambiente.TipoEquipamentoSat.SwedaSS1000:
                    this.emissorSAT = new EmissorSATSweda();
                    break;
                case Ambiente.TipoEquipamentoSat.SwedaSS2000:
                    this.emissorSAT = new EmissorSATSweda();
                    break;
                case Ambiente.TipoEquipamentoSat.Tanca:
                    this.emissorSAT = new EmissorSATTanca();
                    break;
                case Ambiente.TipoEquipamentoSat.ControlId:
                    this.emissorSAT = new EmissorSATControlId();
                    break;
                default:
                    throw new TorlaLorError("Tipo de equipamento SAT não identificado.");
            }

        }

        public void EnviarListaXmlPorEmail(string emailDestinatario, string empresaNome, string emailReply, string cnpj, string pastaArmazenamento, DateTime referencia, DataTable dtItens)
        {
            // Despite the name, this is a six-digit year-plus-month string. It picks the file
            // names below and the month subfolder searched for XML.
            string ano = referencia.ToString("yyyyMM");
            string pathArquivo = "C:\\DorsaTra\\Temp\\ArquivosFISCAL_" + cnpj + "_" + ano + ".zip";
            string pathPdf = "C:\\DorsaTra\\Temp\\RelatorioFISCAL_" + cnpj + "_" + ano + ".pdf";

            // Removes files from an earlier run for the same CNPJ and month, so the export and the
            // compaction start from scratch.
            if (File.Exists(pathArquivo))
            {
                File.Delete(pathArquivo);
            }

            if (File.Exists(pathPdf))
            {
                File.Delete(pathPdf);
            }

            EmailUtil email = new EmailUtil();
            // The company name is used as the sender's display name; mail goes out on port 587.
            email.SetConfiguracaoSmtp("smart.iagentesmtp.com.br", "noreply@emissor.example", empresaNome, "noreply@emissor.example", "SMTP_PASSWORD_PLACEHOLDER", 587, false, false);

            // The PDF report is built and attached only when item rows are supplied; the zip of
            // XML files below is attached in every case.
            if (dtItens != null)
            {
                UtilitariosDevExpress.SetWaitCaption("Criando Relatorio PDF...");

                CrystalDecisions.CrystalReports.Engine.ReportClass report = ImpressaoCrystalReport.CriarReport("ListagemNotas");
                report.SetDataSource(dtItens);

                ImpressaoCrystalReport.SetParametrosDefault(report);
                // The report period covers the whole reference month, from its first to its last
                // day.
                ImpressaoCrystalReport.SetParametros(report, "DataInicial", Formatacoes.GetPrimeraDataDoMes(referencia));
                ImpressaoCrystalReport.SetParametros(report, "DataFinal", Formatacoes.GetUltimaDataDoMes(referencia));
                ImpressaoCrystalReport.ExportaToPdf(report, pathPdf);
                email.AddAnexos(pathPdf);
            }

            List<FileInfo> arquivos = new List<FileInfo>();
            // Searches pastaArmazenamento\cnpj\{sat,nfe,nfce}\yyyyMM; a folder that does not exist
            // adds no files.
            var arquivosSat = GetFilesPasta(pastaArmazenamento + "\\" + cnpj + "\\sat\\" + ano);
            var arquivosNfe = GetFilesPasta(pastaArmazenamento + "\\" + cnpj + "\\nfe\\" + ano);
            var arquivosNfce = GetFilesPasta(pastaArmazenamento + "\\" + cnpj + "\\nfce\\" + ano);

            arquivos.AddRange(arquivosSat);
            arquivos.AddRange(arquivosNfe);
            arquivos.AddRange(arquivosNfce);

            UtilitariosDevExpress.SetWaitCaption("Compactando Arquivos XML...");

            UtilitariosCompactacao.CompactarArquivos(arquivos, pathArquivo);
            email.AddAnexos(pathArquivo);

            UtilitariosDevExpress.SetWaitCaption("Enviando Email...");
            // The "MM/yyy" format prints four-digit years in full, since "yyy" only sets a minimum
            // of three digits.
            string corpoEmailHtml = @"
<h2>Arquivos SAT:</h2><br/>
Empresa: <strong>" + empresaNome + @"</strong><br/>
CNPJ: <strong>" + Formatacoes.FormatarDocumento(cnpj) + @"</strong><br/>
Referencia: <strong>" + referencia.ToString("MM/yyy") + @"</strong><br/>
<br/>
<br/>
Não responder este email, envio automatico.<br/>
<br/>
<br/>
Sistema desenvolvido por: DorsaTra Tecnologia e Sistemas<br/>
www.emissor.example<br/>
contato@emissor.example<br/>
";
            // The recipient is added with an empty display name.
            email.AddDestinatario("", emailDestinatario);
            email.EnviarEmail(EmailUtil.ProvedorEnvioEmail.SMTP, "Arquivos FISCAL CNPJ: " + Formatacoes.FormatarDocumento(cnpj) + " Referencia: " + referencia.ToString("MM/yyy"), "", corpoEmailHtml);
        }
        
        /// <summary>
        /// Returns an empty list when the folder is missing. Otherwise it returns a lazy
        /// enumeration of the *.xml files directly in that folder, not in subfolders, which is only
        /// read when AddRange walks it.
        /// </summary>
        private IEnumerable<FileInfo> GetFilesPasta(string pastaOrigem)
        {
            IEnumerable<FileInfo> retorno = new List<FileInfo>();

            if (Directory.Exists(pastaOrigem))
            {
                DirectoryInfo dirOrigem = new DirectoryInfo(pastaOrigem);
                retorno = dirOrigem.EnumerateFiles("*.xml");
            }

            return retorno;
        }

        /// <summary>
        /// Assigned only in the constructor, which throws rather than leave it unset, so every
        /// forwarding method above relies on it.
        /// </summary>
        private IEmissorSAT emissorSAT;
    }
}
