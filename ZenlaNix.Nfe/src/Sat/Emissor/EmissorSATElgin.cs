/*
 * Wraps the native BibliotecaSATElgin calls behind IEmissorSAT. Each operation checks its required
 * inputs, takes a session number from UtilitariosSAT, calls the matching native function and
 * copies the returned ANSI string. Sale, end-to-end test and cancellation payloads are first
 * exported to text by UtilitariosSAT and passed through ConverterToUTF8. TratarRetorno takes such
 * a reply together with the TipoFuncaoSat that produced it. It splits the pipe-delimited fields
 * into a RetornoSAT and, on success, writes the decoded signed XML under c:\dorsatra\temp. The
 * class keeps no fields, so the only state between calls lives in UtilitariosSAT and in that
 * folder.
 */
using ZenlaNix.Nfe.Sat.Bibliotecas;
using ZenlaNix.Nfe.Sat.Models;
using ZenlaNix.Util;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZenlaNix.Nfe.Sat.Emissor
{
    public class EmissorSATElgin : IEmissorSAT
    {
        public string AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs)
        {
            // cnpjs must hold both CNPJs joined together, and two 14-digit CNPJs make 28
            // characters, so anything shorter is rejected while longer strings pass unchecked. A
            // null cnpjs throws NullReferenceException here.
            if (cnpjs.Length < 28)
                throw new ZenlaNixException("Informar o CNPJ da empresa + CNPJ da software house");

            // Null and empty signatures are both rejected; codigoAtivacao is not checked in this
            // method.
            if (string.IsNullOrEmpty(assinaturaCnpjs))
                throw new ZenlaNixException("Informar a assinatura dos CNPJ´s");

            // A session number is taken before every native call; TratarRetorno treats the first
            // pipe field of a reply as that session.
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr pAssociarAssinatura = BibliotecaSATElgin.AssociarAssinatura(numeroSessao, codigoAtivacao, cnpjs, assinaturaCnpjs);
            // PtrToStringAnsi copies the native ANSI text up to its first null character into a
            // managed string; a zero pointer yields null.
            return Marshal.PtrToStringAnsi(pAssociarAssinatura);
        }

        public string CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento)
        {
            // Only the activation code is validated; ChaveAcesso goes to the library as given,
            // even if empty.
            if (string.IsNullOrEmpty(dadosCancelamento.CodigoAtivacao))
                throw new ZenlaNixException("Não existe codigo de ativação configurado no terminal.");

            string pathRelatorio;
            // The cancellation is rendered to text by ExportaDadosCancelamento and then run
            // through ConverterToUTF8, and that result is what the library receives.
            string txtDados = UtilitariosSAT.ExportaDadosCancelamento(dadosCancelamento, out pathRelatorio);
            string dadosCancelamentoBase64 = UtilitariosSAT.ConverterToUTF8(txtDados);

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            // Unlike the sale path, the activation code is passed here without going through
            // ConverterToUTF8.
            IntPtr pCancelarUltimaVenda = BibliotecaSATElgin.CancelarUltimaVenda(numeroSessao, dadosCancelamento.CodigoAtivacao, dadosCancelamento.ChaveAcesso, dadosCancelamentoBase64);
            return Marshal.PtrToStringAnsi(pCancelarUltimaVenda);
        }

        public string ConsultarSAT()
        {
            // No activation code is involved, so this call needs nothing configured on the
            // terminal.
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr pConsultarSAT = BibliotecaSATElgin.ConsultarSAT(numeroSessao);
            return Marshal.PtrToStringAnsi(pConsultarSAT);
        }

        public string ConsultarStatusOperacional(string codigoAtivacao)
        {
            // Nothing is validated; a null or empty activation code reaches the library unchanged.
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr pConsultarStatusOperacional = BibliotecaSATElgin.ConsultarStatusOperacional(numeroSessao, codigoAtivacao);
            return Marshal.PtrToStringAnsi(pConsultarStatusOperacional);
        }

        public string EnviarDadosVenda(DadosVendaSAT dadosVenda)
        {
            // The activation code and the SAT certificate are both required before anything is
            // exported, so a misconfigured terminal fails before the payload is built.
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao))
                throw new ZenlaNixException("Não existe codigo de ativação configurado no terminal.");
            if (string.IsNullOrEmpty(dadosVenda.Certificado))
                throw new ZenlaNixException("Não existe certificado SAT configurado no terminal.");

            string pathRelatorio;
            string txtDados = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out pathRelatorio);
            string dadosVendaBase64 = UtilitariosSAT.ConverterToUTF8(txtDados);

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            // The activation code goes through the same ConverterToUTF8 step as the payload before
            // the call.
            string codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);
            IntPtr pEnviarDadosVenda = BibliotecaSATElgin.EnviarDadosVenda(numeroSessao, codigoAtivacao, dadosVendaBase64);

            // On success, TratarRetorno with TipoFuncaoSat.EnviarVenda reads the signed XML, date,
            // key, total, recipient document and QR signature from fields 6 to 11 of this reply.
            return Marshal.PtrToStringAnsi(pEnviarDadosVenda);
        }

        public string ExtrairLogs(string codigoAtivacao)
        {
            // The same pattern of session number, native call and ANSI copy applies, with no input
            // check.
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr pExtrairLogs = BibliotecaSATElgin.ExtrairLogs(numeroSessao, codigoAtivacao);
            return Marshal.PtrToStringAnsi(pExtrairLogs);
        }

        /// <summary>
        /// Uses the same checks and export as EnviarDadosVenda but calls the library's TesteFimAFim
        /// entry point; TratarRetorno reads this reply with the XML at field 5.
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
            IntPtr pEnviarDadosVenda = BibliotecaSATElgin.TesteFimAFim(numeroSessao, codigoAtivacao, dadosVendaBase64);

            return Marshal.PtrToStringAnsi(pEnviarDadosVenda);
        }

        /// <summary>
        /// The steps run in a fixed order: dump the raw reply, split it on '|', decode the
        /// five-character code, pick fields by operation, then on success decode and save the XML.
        /// Any failure from a short or unexpected reply happens after the dump, so the offending
        /// text is still on disk.
        /// </summary>
        public RetornoSAT TratarRetorno(string retornoSat, VariaveisSAT.TipoFuncaoSat tipoFuncao)
        {
            // Every call overwrites this file with the latest raw reply. A missing folder is
            // created first.
            System.IO.Directory.CreateDirectory(@"c:\dorsatra\temp");
            using (var stream = new System.IO.StreamWriter(@"c:\dorsatra\temp\retornoSat.txt"))
            {
                stream.Write(retornoSat);
                stream.Close();
                stream.Dispose();
            }
            // Fields are read by fixed position. A reply shorter than the chosen case expects
            // throws IndexOutOfRangeException, and a '|' inside a field shifts every later field.
            string[] arrRetorno = retornoSat.Split('|');

            string sessao = arrRetorno[0];
            string codigoRetorno = arrRetorno[1];

            string mensagemRetorno = "";
            string dadosRetornoCfeRecebido = "";
            string assinaturaRetorno = "";
            string cstResultado = "";

            // codigoRetorno needs at least five characters or Substring throws. For example,
            // "06000" splits into "06" and "000", and only the last three characters, converted by
            // GetDBInt32, decide success below.
            int cstRetorno = codigoRetorno.Substring(0, 2).GetDBInt32();
            int codigoErro = codigoRetorno.Substring(2, 3).GetDBInt32();

            RetornoSAT retorno = new RetornoSAT();

            #region Definir objeto de retorno

            // ConsultarSat, TesteFimAFim and ConsultarStatusOperacional carry the message at field
            // 2. The other five listed carry CF-e data at field 2 and the message at field 3,
            // which moves the signature and cstResultado one position later.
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
                // Any other TipoFuncaoSat throws here, after the raw reply has already been
                // written.
                default:
                    throw new ZenlaNixException("Tipo de retorno não identificado.");
            }

            #endregion

            // Success rests only on the three-digit error part, so the first two characters never
            // affect it.
            retorno.EnviadoComSucesso = (codigoErro == 0);
            // The whole five-character code is stored, not just the error part.
            retorno.CodigoRetorno = codigoRetorno.GetDBInt32();
            retorno.MensagemRetorno = mensagemRetorno;

            if (retorno.EnviadoComSucesso)
            {
                // Only these two operations return the signed document; fields 6 to 11 are read,
                // so a successful reply must have at least 12 fields.
                if (tipoFuncao == VariaveisSAT.TipoFuncaoSat.EnviarVenda
                    || tipoFuncao == VariaveisSAT.TipoFuncaoSat.CancelarUltimaVenda)
                {
                    // base64Encode decodes field 6 from Base64 into UTF-8 text, and that text is
                    // kept as the signed XML.
                    retorno.DadosXmlAssinado = base64Encode(arrRetorno[6]);
                    retorno.DataProtocolo = arrRetorno[7].GetDBDateTime();
                    retorno.ChaveAcesso = arrRetorno[8];
                    retorno.ValorTotal = arrRetorno[9].GetDBDecimal();
                    retorno.DocumentoDestinatario = arrRetorno[10];
                    retorno.AssinaturaQrCode = arrRetorno[11];
                    // The file is named after the access key and is overwritten if the same key is
                    // handled again; the folder exists because it was created at the start of this
                    // method.
                    retorno.FileName = @"c:\dorsatra\temp\" + retorno.ChaveAcesso + ".xml";
                    using (var stream = new System.IO.StreamWriter(retorno.FileName))
                    {
                        stream.Write(retorno.DadosXmlAssinado);
                        stream.Close();
                        stream.Dispose();
                    }
                }
                // The end-to-end test reads the XML from field 5 and the date from field 6, then
                // skips to field 8 for the key without reading field 7, so at least nine fields
                // are needed.
                if (tipoFuncao == VariaveisSAT.TipoFuncaoSat.TesteFimAFim)
                {
                    retorno.DadosXmlAssinado = base64Encode(arrRetorno[5]);
                    retorno.DataProtocolo = arrRetorno[6].GetDBDateTime();
                    retorno.ChaveAcesso = arrRetorno[8];
                    // The -testefimafim suffix keeps the test XML apart from a sale file with the
                    // same key.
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
        /// Decodes Base64 into a UTF-8 string; for example, "PENGZT4=" becomes "&lt;CFe&gt;".
        /// Invalid UTF-8 bytes turn into U+FFFD, because the UTF8Encoding is built without throwing
        /// on invalid bytes.
        /// </summary>
        public string base64Encode(string data)
        {
            try
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();
                // Null or malformed input throws here and is rethrown as a plain Exception whose
                // message is "Error in base64Encode" followed directly by the original message
                // with no space. The original exception is not attached as InnerException.
                byte[] todecode_byte = Convert.FromBase64String(data);
                // Counting the characters first sizes the array exactly, so GetChars fills it with
                // no empty slots.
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
