/*
 * Routes IEmissorSAT operations to the native BibliotecaSATSweda functions. Each operation checks
 * its required inputs, takes a session number from UtilitariosSAT, calls the native function and
 * copies back the ANSI reply. Sale, end-to-end test and cancellation data are exported to text by
 * UtilitariosSAT and passed through ConverterToUTF8 first. TratarRetorno reads a reply, given the
 * TipoFuncaoSat that produced it, into a RetornoSAT by fixed field positions, and on success saves
 * the decoded signed XML under c:\dorsatra\temp. The class holds no fields; state between calls
 * sits in UtilitariosSAT and that folder.
 */
using ZenlaNix.Nfe.Sat.Bibliotecas;
using ZenlaNix.Nfe.Sat.Models;
using ZenlaNix.Util;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZenlaNix.Nfe.Sat.Emissor
{
    public class EmissorSATSweda : IEmissorSAT
    {

        public string AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs)
        {
            // Both CNPJs arrive joined in one string, and two 14-digit CNPJs are 28 characters, so
            // shorter input is rejected while longer input passes. A null cnpjs throws
            // NullReferenceException.
            if (cnpjs.Length < 28)
                throw new ZenlaNixException("Informar o CNPJ da empresa + CNPJ da software house");

            // The signature must be non-empty; codigoAtivacao is not checked here.
            if (string.IsNullOrEmpty(assinaturaCnpjs))
                throw new ZenlaNixException("Informar a assinatura dos CNPJ´s");

            // Each native call starts with a fresh request for a session number; TratarRetorno
            // reads the reply's first pipe field as the session.
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr pAssociarAssinatura = BibliotecaSATSweda.AssociarAssinatura(numeroSessao, codigoAtivacao, cnpjs, assinaturaCnpjs);
            // The ANSI text is copied up to its terminating null into a managed string; a zero
            // pointer yields null.
            return Marshal.PtrToStringAnsi(pAssociarAssinatura);
        }

        public string CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento)
        {
            // Only the activation code is checked; ChaveAcesso reaches the library as given.
            if (string.IsNullOrEmpty(dadosCancelamento.CodigoAtivacao))
                throw new ZenlaNixException("Não existe codigo de ativação configurado no terminal.");

            string pathRelatorio;
            // The cancellation becomes text through ExportaDadosCancelamento, and ConverterToUTF8
            // turns that text into what the library receives.
            string txtDados = UtilitariosSAT.ExportaDadosCancelamento(dadosCancelamento, out pathRelatorio);
            string dadosCancelamentoBase64 = UtilitariosSAT.ConverterToUTF8(txtDados);

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            // The stored activation code is passed directly, without the ConverterToUTF8 step used
            // for sales.
            IntPtr pCancelarUltimaVenda = BibliotecaSATSweda.CancelarUltimaVenda(numeroSessao, dadosCancelamento.CodigoAtivacao, dadosCancelamento.ChaveAcesso, dadosCancelamentoBase64);
            return Marshal.PtrToStringAnsi(pCancelarUltimaVenda);
        }

        public string ConsultarSAT()
        {
            // No activation code is needed, so this works before one is configured.
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr pConsultarSAT = BibliotecaSATSweda.ConsultarSAT(numeroSessao);
            return Marshal.PtrToStringAnsi(pConsultarSAT);
        }

        public string ConsultarStatusOperacional(string codigoAtivacao)
        {
            // No input check is made; a null or empty code is handed to the library.
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr pConsultarStatusOperacional = BibliotecaSATSweda.ConsultarStatusOperacional(numeroSessao, codigoAtivacao);
            return Marshal.PtrToStringAnsi(pConsultarStatusOperacional);
        }

        public string EnviarDadosVenda(DadosVendaSAT dadosVenda)
        {
            // Both the activation code and the certificate are checked before the export, so
            // missing configuration stops the call before any payload is built.
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao))
                throw new ZenlaNixException("Não existe codigo de ativação configurado no terminal.");
            if (string.IsNullOrEmpty(dadosVenda.Certificado))
                throw new ZenlaNixException("Não existe certificado SAT configurado no terminal.");

            string pathRelatorio;
            string txtDados = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out pathRelatorio);
            string dadosVendaBase64 = UtilitariosSAT.ConverterToUTF8(txtDados);

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            // The activation code is converted like the payload before being sent.
            string codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);
            IntPtr pEnviarDadosVenda = BibliotecaSATSweda.EnviarDadosVenda(numeroSessao, codigoAtivacao, dadosVendaBase64);

            // On success, TratarRetorno with TipoFuncaoSat.EnviarVenda reads fields 6 to 11 of
            // this reply as the XML, date, key, total, recipient document and QR signature.
            return Marshal.PtrToStringAnsi(pEnviarDadosVenda);
        }

        public string ExtrairLogs(string codigoAtivacao)
        {
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            // Nothing is validated; the reply is returned as text.
            IntPtr pExtrairLogs = BibliotecaSATSweda.ExtrairLogs(numeroSessao, codigoAtivacao);
            return Marshal.PtrToStringAnsi(pExtrairLogs);
        }

        /// <summary>
        /// Shares the checks and export of EnviarDadosVenda but calls the native TesteFimAFim,
        /// whose reply is parsed with the XML at field 5.
        /// </summary>
        public string TesteFimAFim(DadosVendaSAT dadosVenda)
        {
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao))
                throw new ZenlaNixException("Não existe codigo de ativação configurado no terminal.");
            if (string.IsNullOrEmpty(dadosVenda.Certificado))
                throw new ZenlaNixException("Não existe certificado SAT configurado no terminal.");

            string pathRelatorio;
            string txtDados = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out pathRelatorio);
            string dadosVendaBase64 = UtilitariosSAT.ConverterToUTF8(txtDados);

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            string codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);
            IntPtr pEnviarDadosVenda = BibliotecaSATSweda.TesteFimAFim(numeroSessao, codigoAtivacao, dadosVendaBase64);

            return Marshal.PtrToStringAnsi(pEnviarDadosVenda);
        }

        /// <summary>
        /// The steps run in order: dump, split, decode the code, choose fields by operation, and on
        /// success decode and save the XML. The dump comes first, so a reply that makes a later
        /// step throw is still kept.
        /// </summary>
        public RetornoSAT TratarRetorno(string retornoSat, VariaveisSAT.TipoFuncaoSat tipoFuncao)
        {
            // The raw reply goes to a fixed file that each call overwrites; the folder is created
            // if it is missing, and nothing happens if it already exists.
            System.IO.Directory.CreateDirectory(@"c:\dorsatra\temp");
            using (var stream = new System.IO.StreamWriter(@"c:\dorsatra\temp\retornoSat.txt"))
            {
                stream.Write(retornoSat);
                stream.Close();
                stream.Dispose();
            }
            // Fields are taken by position, so a shorter reply throws IndexOutOfRangeException and
            // any '|' inside a field shifts the later ones.
            string[] arrRetorno = retornoSat.Split('|');

            string sessao = arrRetorno[0];
            string codigoRetorno = arrRetorno[1];

            string mensagemRetorno = "";
            string dadosRetornoCfeRecebido = "";
            string assinaturaRetorno = "";
            string cstResultado = "";

            // codigoRetorno must be at least five characters or Substring throws. For example,
            // "06000" splits into "06" and "000", and only the GetDBInt32 value of the "000" part
            // decides success.
            int cstRetorno = codigoRetorno.Substring(0, 2).GetDBInt32();
            int codigoErro = codigoRetorno.Substring(2, 3).GetDBInt32();

            RetornoSAT retorno = new RetornoSAT();

            #region Definir objeto de retorno

            // ConsultarSat, TesteFimAFim and ConsultarStatusOperacional place the message at field
            // 2. The remaining five place CF-e data at field 2 and the message at field 3, so the
            // signature and cstResultado move one field later.
            switch (tipoFuncao)
            {
                case VariaveisSAT.TipoFuncaoSat.ConsultarSat:
                    mensagemRetorno = arrRetorno[2];
                    assinaturaRetorno = arrRetorno[3];
                    cstResultado = arrRetorno[4];
                    break;
                case VariaveisSAT.TipoFuncaoSat.EnviarVenda:
                    dadosRetornoCfeRecebido = arrRetorno[2];
                    mensagemRetorno = arrRetorno[3];
                    assinaturaRetorno = arrRetorno[4];
                    cstResultado = arrRetorno[5];
                    break;
                case VariaveisSAT.TipoFuncaoSat.CancelarUltimaVenda:
                    dadosRetornoCfeRecebido = arrRetorno[2];
                    mensagemRetorno = arrRetorno[3];
                    assinaturaRetorno = arrRetorno[4];
                    cstResultado = arrRetorno[5];
                    break;
                case VariaveisSAT.TipoFuncaoSat.AssociarAssinatura:
                    dadosRetornoCfeRecebido = arrRetorno[2];
                    mensagemRetorno = arrRetorno[3];
                    assinaturaRetorno = arrRetorno[4];
                    cstResultado = arrRetorno[5];
                    break;
                case VariaveisSAT.TipoFuncaoSat.ConsultarNumeroSessao:
                    dadosRetornoCfeRecebido = arrRetorno[2];
                    mensagemRetorno = arrRetorno[3];
                    assinaturaRetorno = arrRetorno[4];
                    cstResultado = arrRetorno[5];
                    break;
                case VariaveisSAT.TipoFuncaoSat.ConsultarUltimaSessaoFiscal:
                    dadosRetornoCfeRecebido = arrRetorno[2];
                    mensagemRetorno = arrRetorno[3];
                    assinaturaRetorno = arrRetorno[4];
                    cstResultado = arrRetorno[5];
                    break;
                case VariaveisSAT.TipoFuncaoSat.TesteFimAFim:
                    mensagemRetorno = arrRetorno[2];
                    assinaturaRetorno = arrRetorno[3];
                    cstResultado = arrRetorno[4];
                    break;
                case VariaveisSAT.TipoFuncaoSat.ConsultarStatusOperacional:
                    mensagemRetorno = arrRetorno[2];
                    assinaturaRetorno = arrRetorno[3];
                    cstResultado = arrRetorno[4];
                    break;
                // Any other TipoFuncaoSat throws here, with the raw reply already written.
                default:
                    throw new ZenlaNixException("Tipo de retorno não identificado.");
            }

            #endregion

            // Success depends only on the three-digit error part, never on the first two
            // characters.
            retorno.EnviadoComSucesso = (codigoErro == 0);
            // CodigoRetorno receives the whole five-character code.
            retorno.CodigoRetorno = codigoRetorno.GetDBInt32();
            retorno.MensagemRetorno = mensagemRetorno;

            if (retorno.EnviadoComSucesso)
            {
                // Only sales and cancellations return the signed document; reading up to field 11
                // means a successful reply must have at least 12 fields.
                if (tipoFuncao == VariaveisSAT.TipoFuncaoSat.EnviarVenda
                    || tipoFuncao == VariaveisSAT.TipoFuncaoSat.CancelarUltimaVenda)
                {
                    // base64Encode decodes field 6 from Base64 to UTF-8 text, which becomes the
                    // signed XML.
                    retorno.DadosXmlAssinado = base64Encode(arrRetorno[6]);
                    retorno.DataProtocolo = arrRetorno[7].GetDBDateTime();
                    retorno.ChaveAcesso = arrRetorno[8];
                    retorno.ValorTotal = arrRetorno[9].GetDBDecimal();
                    retorno.DocumentoDestinatario = arrRetorno[10];
                    retorno.AssinaturaQrCode = arrRetorno[11];
                    // The file is named by access key and overwritten if the same key is handled
                    // again; the folder exists because it was created at the start of this method.
                    retorno.FileName = @"c:\dorsatra\temp\" + retorno.ChaveAcesso + ".xml";
                    using (var stream = new System.IO.StreamWriter(retorno.FileName))
                    {
                        stream.Write(retorno.DadosXmlAssinado);
                        stream.Close();
                        stream.Dispose();
                    }
                }
                // The test reply uses field 5 for the XML, field 6 for the date and field 8 for
                // the key, skipping field 7, so at least nine fields must be present.
                if (tipoFuncao == VariaveisSAT.TipoFuncaoSat.TesteFimAFim)
                {
                    retorno.DadosXmlAssinado = base64Encode(arrRetorno[5]);
                    retorno.DataProtocolo = arrRetorno[6].GetDBDateTime();
                    retorno.ChaveAcesso = arrRetorno[8];
                    // The -testefimafim suffix separates test XML from a sale file with the same
                    // key.
                    retorno.FileName = @"c:\dorsatra\temp\" + retorno.ChaveAcesso + "-testefimafim.xml";
                    using (var stream = new System.IO.StreamWriter(retorno.FileName))
                    {
                        stream.Write(retorno.DadosXmlAssinado);
                        stream.Close();
                        stream.Dispose();
                    }
                }
            }

            return retorno;
        }

        /// <summary>
        /// Decodes Base64 into a UTF-8 string; for example, "PENGZT4=" yields "&lt;CFe&gt;".
        /// Invalid UTF-8 bytes come out as U+FFFD, because this UTF8Encoding does not throw on
        /// them.
        /// </summary>
        public string base64Encode(string data)
        {
            try
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();
                // Null or malformed Base64 throws here and is rethrown as a plain Exception whose
                // message joins "Error in base64Encode" and the original message with no space.
                // The original exception is not kept as InnerException.
                byte[] todecode_byte = Convert.FromBase64String(data);
                // Counting first gives an array of exactly the decoded length for GetChars to
                // fill.
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                string result = new String(decoded_char);
                return result;
            }
            catch (Exception e)
            {
                throw new Exception("Error in base64Encode" + e.Message);
            }
        }
    }
}
