/*
 * Drives a SAT device through the BibliotecaSATTanca native functions and turns their text replies
 * into RetornoSAT objects. Each operation method checks its required inputs and, for sales and
 * cancellations, builds XML through UtilitariosSAT. It then takes a session number from
 * UtilitariosSAT.GetNumeroSessao, calls the native function and copies the returned ANSI text into
 * a managed string. TratarRetorno splits such a pipe-delimited reply according to the
 * TipoFuncaoSat the caller passes and logs the raw text under c:\dorsatra\temp. On success for
 * sales, cancellations and end-to-end tests, it also writes the decoded signed XML to that folder,
 * so that folder is state shared by every call.
 */
using ZenlaNix.Nfe.Sat.Bibliotecas;
using ZenlaNix.Nfe.Sat.Models;
using ZenlaNix.Util;
using System;
using System.IO;
using System.Runtime.InteropServices;
using static ZenlaNix.Nfe.Sat.VariaveisSAT;

namespace ZenlaNix.Nfe.Sat.Emissor
{
    public class EmissorSATTanca : IEmissorSAT
    {
        /// <summary>
        /// Rejects a cnpjs string shorter than 28 characters, which is the length of two 14-digit
        /// CNPJs side by side as the message asks for. It also rejects an empty signature. Both
        /// checks run before any native call, and the activation code is passed on unchecked.
        /// </summary>
        public string AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs)
        {
            if (cnpjs.Length < 28)
                throw new ZenlaNixException("Informar o CNPJ da empresa + CNPJ da software house");

            if (string.IsNullOrEmpty(assinaturaCnpjs))
                throw new ZenlaNixException("Informar a assinatura dos CNPJ´s");

            // Each call fetches its own session number; nothing in this class stores or reuses it.
            int sessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr stringPtr = BibliotecaSATTanca.AssociarAssinatura(sessao, codigoAtivacao, cnpjs, assinaturaCnpjs);
            // PtrToStringAnsi copies the text up to the first null byte into a managed string. The
            // native buffer itself is not released here.
            string retorno = Marshal.PtrToStringAnsi(stringPtr);

            return retorno;
        }

        /// <summary>
        /// Only the activation code is checked, and the access key is handed to the library as it
        /// stands. The cancellation XML is built by ExportaDadosCancelamento and converted with
        /// ConverterToUTF8 before the call.
        /// </summary>
        public string CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento)
        {
            if (string.IsNullOrEmpty(dadosCancelamento.CodigoAtivacao))
                throw new ZenlaNixException("Não existe codigo de ativação configurado no terminal.");

            string xml = UtilitariosSAT.ExportaDadosCancelamento(dadosCancelamento, out string assCalcCancelamento);
            string dadosEmUTF8 = UtilitariosSAT.ConverterToUTF8(xml);

            int sessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr stringPtr = BibliotecaSATTanca.CancelarUltimaVenda(sessao, dadosCancelamento.CodigoAtivacao, dadosCancelamento.ChaveAcesso, dadosEmUTF8);
            string retorno = Marshal.PtrToStringAnsi(stringPtr);

            return retorno;
        }

        /// <summary>
        /// Unlike the other wrappers in this class, this one sends only a session number and needs
        /// no activation code.
        /// </summary>
        public string ConsultarSAT()
        {
            int sessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr stringPtr = BibliotecaSATTanca.ConsultarSAT(sessao);
            string retorno = Marshal.PtrToStringAnsi(stringPtr);

            return retorno;
        }

        /// <summary>
        /// Passes the activation code without the empty check and without the ConverterToUTF8 step
        /// that the sale methods apply.
        /// </summary>
        public string ConsultarStatusOperacional(string codigoAtivacao)
        {
            int sessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr stringPtr = BibliotecaSATTanca.ConsultarStatusOperacional(sessao, codigoAtivacao);
            string retorno = Marshal.PtrToStringAnsi(stringPtr);

            return retorno;
        }

        /// <summary>
        /// Both the activation code and the SAT certificate must be set; otherwise it throws before
        /// any XML is exported.
        /// </summary>
        public string EnviarDadosVenda(DadosVendaSAT dadosVenda)
        {
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao))
                throw new ZenlaNixException("Não existe codigo de ativação configurado no terminal.");

            if (string.IsNullOrEmpty(dadosVenda.Certificado))
                throw new ZenlaNixException("Não existe certificado SAT configurado no terminal.");

            string xml = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out string assCalc2);
            string xmlEmUTF8 = UtilitariosSAT.ConverterToUTF8(xml);
            
            int sessao = UtilitariosSAT.GetNumeroSessao();

            // Unlike ConsultarStatusOperacional and ExtrairLogs, this method also runs the
            // activation code through ConverterToUTF8 before it is marshalled as an LPStr.
            string codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);

            IntPtr stringPtr = BibliotecaSATTanca.EnviarDadosVenda(sessao, codigoAtivacao, xmlEmUTF8);
            string retorno = Marshal.PtrToStringAnsi(stringPtr);

            return retorno;
        }

        public string ExtrairLogs(string codigoAtivacao)
        {
            int sessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr stringPtr = BibliotecaSATTanca.ExtrairLogs(sessao, codigoAtivacao);
            string retorno = Marshal.PtrToStringAnsi(stringPtr);

            return retorno;
        }

        /// <summary>
        /// Same checks, XML export and conversions as EnviarDadosVenda; only the native function
        /// differs, TesteFimAFim instead of EnviarDadosVenda.
        /// </summary>
        public string TesteFimAFim(DadosVendaSAT dadosVenda)
        {
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao))
                throw new ZenlaNixException("Não existe codigo de ativação configurado no terminal.");

            if (string.IsNullOrEmpty(dadosVenda.Certificado))
                throw new ZenlaNixException("Não existe certificado SAT configurado no terminal.");

            string xml = UtilitariosSAT.ExportaDadosVenda(dadosVenda,out string assCalc2);
            string xmlEmUTF8 = UtilitariosSAT.ConverterToUTF8(xml);

            int sessao = UtilitariosSAT.GetNumeroSessao();

            string codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);

            IntPtr stringPtr = BibliotecaSATTanca.TesteFimAFim(sessao, codigoAtivacao, xmlEmUTF8);
            string retorno = Marshal.PtrToStringAnsi(stringPtr);

            return retorno;
        }

        /// <summary>
        /// Parses a reply of the form session|code|..., where the layout after the code depends on
        /// tipoFuncao. The caller must pass the TipoFuncaoSat of the call that produced the reply,
        /// or fields land in the wrong properties. A reply with fewer fields than its layout reads
        /// raises IndexOutOfRangeException, and a TipoFuncaoSat not listed in the switch throws
        /// ZenlaNixException.
        /// </summary>
        public RetornoSAT TratarRetorno(string retornoSat, TipoFuncaoSat tipoFuncao)
        {
            // The raw reply goes to a fixed file and replaces the previous one. A missing folder
            // is created first.
            Directory.CreateDirectory(@"c:\dorsatra\temp");
            StreamWriter s = new StreamWriter(@"c:\dorsatra\temp\retornoSat.txt");
            s.Write(retornoSat);
            s.Close();
            s.Dispose();
            // Split keeps empty fields, so each position stays fixed even when the text between
            // two pipes is blank.
            string[] retorno = retornoSat.Split('|');

            string numeroSessao = retorno[0];
            string codigoRetorno = retorno[1];
            string mensagemRetorno = "";
            string especializacao = "";
            string timeStamp = "";
            string assFuncao = "";
            // codigoRetorno must have at least five characters or Substring throws. The first two
            // and the next three characters are read apart, so "06000" splits into "06" and "000".
            var intCodigoRetorno = codigoRetorno.Substring(0, 2).GetDBInt32();
            var intCodigoEspecializacao = codigoRetorno.Substring(2, 3).GetDBInt32();


            RetornoSAT retornoEnvio = new RetornoSAT();

            // ConsultarSat puts the message before the specialization text. The five types from
            // EnviarVenda to ConsultarUltimaSessaoFiscal put specialization at 2, message at 3 and
            // a signature at 5. TesteFimAFim and ConsultarStatusOperacional have no specialization
            // field, which shifts message, timestamp and signature down to 2, 3 and 4.
            switch (tipoFuncao)
            {
                case TipoFuncaoSat.ConsultarSat:
                    mensagemRetorno = retorno[2];
                    especializacao = retorno[3];
                    timeStamp = retorno[4];
                    break;
                case TipoFuncaoSat.EnviarVenda:
                    especializacao = retorno[2];
                    mensagemRetorno = retorno[3];
                    timeStamp = retorno[4];
                    assFuncao = retorno[5];
                    break;
                case TipoFuncaoSat.CancelarUltimaVenda:
                    especializacao = retorno[2];
                    mensagemRetorno = retorno[3];
                    timeStamp = retorno[4];
                    assFuncao = retorno[5];
                    break;
                case TipoFuncaoSat.AssociarAssinatura:
                    especializacao = retorno[2];
                    mensagemRetorno = retorno[3];
                    timeStamp = retorno[4];
                    assFuncao = retorno[5];
                    break;
                case TipoFuncaoSat.ConsultarNumeroSessao:
                    especializacao = retorno[2];
                    mensagemRetorno = retorno[3];
                    timeStamp = retorno[4];
                    assFuncao = retorno[5];
                    break;
                case TipoFuncaoSat.ConsultarUltimaSessaoFiscal:
                    especializacao = retorno[2];
                    mensagemRetorno = retorno[3];
                    timeStamp = retorno[4];
                    assFuncao = retorno[5];
                    break;
                case TipoFuncaoSat.TesteFimAFim:
                    mensagemRetorno = retorno[2];
                    timeStamp = retorno[3];
                    assFuncao = retorno[4];
                    break;
                case TipoFuncaoSat.ConsultarStatusOperacional:
                    mensagemRetorno = retorno[2];
                    timeStamp = retorno[3];
                    assFuncao = retorno[4];
                    break;

                default:
                    throw new ZenlaNixException("Tipo de retorno não identificado.");
            }

            // Success is judged only by the last three characters of the code, not the first two.
            // For "06000" the "000" makes EnviadoComSucesso true, while "06001" makes it false.
            // CodigoRetorno receives the whole five-character code converted at once.
            retornoEnvio.EnviadoComSucesso = intCodigoEspecializacao == 0;
            retornoEnvio.CodigoRetorno = codigoRetorno.GetDBInt32();
            retornoEnvio.MensagemRetorno = mensagemRetorno;

            // Only successful replies are read further; a failed reply comes back with just the
            // success flag, code and message set.
            if (retornoEnvio.EnviadoComSucesso)
            {
                if (tipoFuncao == TipoFuncaoSat.EnviarVenda
                    || tipoFuncao == TipoFuncaoSat.CancelarUltimaVenda)
                {
                    // Field 6 holds Base64 text that base64Encode turns back into the signed XML.
                    // Fields 7 to 11 must all be present, or this block throws partway through.
                    retornoEnvio.DadosXmlAssinado = base64Encode(retorno[6]);
                    retornoEnvio.DataProtocolo = retorno[7].GetDBDateTime();
                    retornoEnvio.ChaveAcesso = retorno[8];
                    retornoEnvio.ValorTotal = retorno[9].GetDBDecimal();
                    retornoEnvio.DocumentoDestinatario = retorno[10];
                    retornoEnvio.AssinaturaQrCode = retorno[11];

                    // The file is named after the access key from field 8 and overwrites any
                    // earlier file with that key. The folder exists because this method creates it
                    // before logging the raw reply.
                    retornoEnvio.FileName = @"c:\dorsatra\temp\" + retornoEnvio.ChaveAcesso + ".xml";
                    StreamWriter sw = new StreamWriter(retornoEnvio.FileName);
                    sw.Write(retornoEnvio.DadosXmlAssinado);
                    sw.Close();
                    sw.Dispose();
                }

                // The test reply is read at fields 5, 6 and 8, leaving field 7 unread. Its file
                // gets a -testefimafim suffix, so it cannot overwrite a sale file with the same
                // key.
                if (tipoFuncao == TipoFuncaoSat.TesteFimAFim)
                {
                    retornoEnvio.DadosXmlAssinado = base64Encode(retorno[5]);
                    retornoEnvio.DataProtocolo = retorno[6].GetDBDateTime();
                    retornoEnvio.ChaveAcesso = retorno[8];

                    retornoEnvio.FileName = @"c:\dorsatra\temp\" + retornoEnvio.ChaveAcesso + "-testefimafim.xml";
                    StreamWriter sw = new StreamWriter(retornoEnvio.FileName);
                    sw.Write(retornoEnvio.DadosXmlAssinado);
                    sw.Close();
                    sw.Dispose();
                }


            }


            return retornoEnvio;
        }

        /// <summary>
        /// Decodes Base64 text into a UTF-8 string. Invalid Base64 makes FromBase64String throw,
        /// and that is rethrown as an Exception whose text is "Error in base64Encode" followed
        /// directly by the original message.
        /// </summary>
        public string base64Encode(string data)
        {
            try
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();

                byte[] todecode_byte = Convert.FromBase64String(data);
                // Counting the characters first sizes the array exactly, so GetChars fills it
                // completely and the new string has no trailing padding.
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                string result = new String(decoded_char);
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64Encode" + ex.Message);
            }
        }


    }
}
