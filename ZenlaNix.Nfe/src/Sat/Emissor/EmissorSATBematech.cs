/*
 * Drives a Bematech SAT unit through native BibliotecaSATBematech calls and parses its replies.
 * Each command validates its input, draws a session number from UtilitariosSAT and builds UTF-8
 * payloads where needed. It then calls the library and copies the returned native ANSI string into
 * a managed string. TratarRetorno splits that pipe-separated reply into a RetornoSAT. For
 * successful sales, cancellations and end-to-end tests it writes the XML decoded by base64Encode
 * under c:\dorsatra\temp, a folder it creates on entry.
 */
using ZenlaNix.Nfe.Sat.Bibliotecas;
using ZenlaNix.Nfe.Sat.Models;
using ZenlaNix.Util;
using System;
using System.IO;
using System.Text;
using static ZenlaNix.Nfe.Sat.VariaveisSAT;

namespace ZenlaNix.Nfe.Sat.Emissor
{
    public class EmissorSATBematech : IEmissorSAT
    {
        #region Metodos

        /// <summary>
        /// cnpjs needs at least 28 characters, room for two 14-digit CNPJs side by side; a null
        /// value throws NullReferenceException, and an empty signature is rejected, both before any
        /// device call.
        /// </summary>
        public string AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs)
        {
            if (cnpjs.Length < 28) throw new ZenlaNixException("Informar o CNPJ da empresa + CNPJ da software house");

            if (string.IsNullOrEmpty(assinaturaCnpjs)) throw new ZenlaNixException("Informar a assinatura dos CNPJ´s");

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr ptrRetorno = BibliotecaSATBematech.AssociarAssinatura(numeroSessao, codigoAtivacao, cnpjs, assinaturaCnpjs);

            // PtrToStringAnsi reads up to the first null byte at the returned pointer; a null
            // pointer yields null, which then fails at the Split in TratarRetorno.
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptrRetorno);
        }

        public string CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento)
        {
            if (string.IsNullOrEmpty(dadosCancelamento.CodigoAtivacao)) throw new ZenlaNixException("Não existe codigo de ativação configurado na estação.");

            // The cancellation data is exported to text and re-encoded with ConverterToUTF8 before
            // the call, while the access key travels as its own argument.
            string retorno = UtilitariosSAT.ExportaDadosCancelamento(dadosCancelamento, out string dadosCancelamentoTxt);

            string dadosCancelamentoUTF = UtilitariosSAT.ConverterToUTF8(retorno);

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr ptrRetorno = BibliotecaSATBematech.CancelarUltimaVenda(numeroSessao, dadosCancelamento.CodigoAtivacao, dadosCancelamento.ChaveAcesso, dadosCancelamentoUTF);

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptrRetorno);
        }

        public string ConsultarSAT()
        {
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr ptrRetorno = BibliotecaSATBematech.ConsultarSAT(numeroSessao);

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptrRetorno);
        }

        public string ConsultarStatusOperacional(string codigoAtivacao)
        {
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr ptrRetorno = BibliotecaSATBematech.ConsultarStatusOperacional(numeroSessao, codigoAtivacao);

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptrRetorno);
        }

        public string EnviarDadosVenda(DadosVendaSAT dadosVenda)
        {
            // Both the activation code and the certificate must be set. The activation code is
            // also passed through ConverterToUTF8 here, unlike in the status and log commands.
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao)) throw new ZenlaNixException("Não existe codigo de ativação configurado na estação.");
            if (string.IsNullOrEmpty(dadosVenda.Certificado)) throw new ZenlaNixException("Não existe certificado SAT configurado na estação.");

            string dadosVendaTxt = "";

            string retorno = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out dadosVendaTxt);

            string dadosVendaUTF = UtilitariosSAT.ConverterToUTF8(retorno);

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();

            string codigoAtivacaoStr = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);

            IntPtr ptrRetorno = BibliotecaSATBematech.EnviarDadosVenda(numeroSessao, codigoAtivacaoStr, dadosVendaUTF);

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptrRetorno);
        }

        public string ExtrairLogs(string codigoAtivacao)
        {
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr ptrRetorno = BibliotecaSATBematech.ExtrairLogs(numeroSessao, codigoAtivacao);

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptrRetorno);
        }

        /// <summary>
        /// Same checks and payload as EnviarDadosVenda, but sent to the library's end-to-end test
        /// command.
        /// </summary>
        public string TesteFimAFim(DadosVendaSAT dadosVenda)
        {
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao)) throw new ZenlaNixException("Não existe codigo de ativação configurado na estação.");
            if (string.IsNullOrEmpty(dadosVenda.Certificado)) throw new ZenlaNixException("Não existe certificado SAT configurado na estação.");

            string dadosVendaTxt = "";

            string retorno = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out dadosVendaTxt);

            string dadosVendaUTF = UtilitariosSAT.ConverterToUTF8(retorno);

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();

            string codigoAtivacaoStr = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);

            IntPtr ptrRetorno = BibliotecaSATBematech.TesteFimAFim(numeroSessao, codigoAtivacaoStr, dadosVendaUTF);

            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptrRetorno);
        }

        /// <summary>
        /// Parses a pipe-separated reply: field 0 is a session number and field 1 a five-character
        /// result code, and the later layout depends on tipoFuncao. For example, a code of 06000
        /// splits into 06 and 000, and EnviadoComSucesso is true when 000 converts to zero.
        /// </summary>
        public RetornoSAT TratarRetorno(string retornoSat, TipoFuncaoSat tipoFuncao)
        {
            // Every raw reply overwrites one fixed file; the folder is created when it is missing.
            Directory.CreateDirectory("c:\\dorsatra\\temp");
            System.IO.StreamWriter file = new System.IO.StreamWriter("c:\\dorsatra\\temp\\retornoSat.txt");
            file.Write(retornoSat);
            file.Close();
            file.Dispose();

            // A reply without a second field throws IndexOutOfRangeException, and a result code
            // shorter than five characters throws in Substring below.
            string[] campos = retornoSat.Split('|');
            string numeroSessao = campos[0];
            string codigoRetorno = campos[1];
            string msgRetorno = "";
            string versaoCfe = "";
            string msgCfe = "";
            string cfeEnviada = "";

            // The code splits into its first two digits and the next three; only the three-digit
            // part decides success.
            int codigo = UtilitariosConversao.GetDBInt32(codigoRetorno.Substring(0, 2));
            int codigoErro = UtilitariosConversao.GetDBInt32(codigoRetorno.Substring(2, 3));

            RetornoSAT retorno = new RetornoSAT();

            // ConsultarSat, TesteFimAFim and ConsultarStatusOperacional replies carry the message
            // from index 2. The other kinds put a second session number at index 2, overwriting
            // field 0, and the message at index 3.
            switch (tipoFuncao)
            {
                case TipoFuncaoSat.ConsultarSat:
                    msgRetorno = campos[2];
                    versaoCfe = campos[3];
                    msgCfe = campos[4];
                    break;

                case TipoFuncaoSat.EnviarVenda:
                    numeroSessao = campos[2];
                    msgRetorno = campos[3];
                    versaoCfe = campos[4];
                    msgCfe = campos[5];
                    break;

                case TipoFuncaoSat.CancelarUltimaVenda:
                    numeroSessao = campos[2];
                    msgRetorno = campos[3];
                    versaoCfe = campos[4];
                    msgCfe = campos[5];
                    break;

                case TipoFuncaoSat.AssociarAssinatura:
                    numeroSessao = campos[2];
                    msgRetorno = campos[3];
                    versaoCfe = campos[4];
                    msgCfe = campos[5];
                    break;

                case TipoFuncaoSat.ConsultarNumeroSessao:
                    numeroSessao = campos[2];
                    msgRetorno = campos[3];
                    versaoCfe = campos[4];
                    msgCfe = campos[5];
                    break;

                case TipoFuncaoSat.ConsultarUltimaSessaoFiscal:
                    numeroSessao = campos[2];
                    msgRetorno = campos[3];
                    versaoCfe = campos[4];
                    msgCfe = campos[5];
                    break;

                case TipoFuncaoSat.TesteFimAFim:
                    msgRetorno = campos[2];
                    versaoCfe = campos[3];
                    msgCfe = campos[4];
                    break;

                case TipoFuncaoSat.ConsultarStatusOperacional:
                    msgRetorno = campos[2];
                    versaoCfe = campos[3];
                    msgCfe = campos[4];
                    break;

                // Other TipoFuncaoSat values throw, so callers must pass one of the eight kinds
                // handled above.
                default:
                    throw new ZenlaNixException("Tipo de retorno não identificado.");
            }


            retorno.EnviadoComSucesso = (codigoErro == 0);
            // CodigoRetorno keeps the whole code field as one number, not just its two-digit head.
            retorno.CodigoRetorno = UtilitariosConversao.GetDBInt32(codigoRetorno);
            retorno.MensagemRetorno = msgRetorno;

            if (retorno.EnviadoComSucesso)
            {

                // Sales and cancellations carry the signed XML in Base64 at index 6, followed by
                // timestamp, access key, total, recipient document and QR signature at 7 to 11; a
                // shorter reply throws here.
                if (tipoFuncao == TipoFuncaoSat.EnviarVenda || tipoFuncao == TipoFuncaoSat.CancelarUltimaVenda)
                {
                    retorno.DadosXmlAssinado = base64Encode(campos[6]);
                    retorno.DataProtocolo = UtilitariosConversao.GetDBDateTime(campos[7]);
                    retorno.ChaveAcesso = campos[8];
                    retorno.ValorTotal = UtilitariosConversao.GetDBDecimal(campos[9]);
                    retorno.DocumentoDestinatario = campos[10];
                    retorno.AssinaturaQrCode = campos[11];

                    // The XML is saved under its access key, so a later success with the same key
                    // overwrites the file; this write relies on the folder created at the top.
                    retorno.FileName = "c:\\dorsatra\\temp\\" + retorno.ChaveAcesso + ".xml";
                    System.IO.StreamWriter file1 = new System.IO.StreamWriter(retorno.FileName);
                    file1.Write(retorno.DadosXmlAssinado);
                    file1.Close();
                    file1.Dispose();

                }

                // End-to-end test replies read the XML from index 5, the timestamp from 6 and the
                // key from 8. They are saved with a -testefimafim suffix, so they never share a
                // name with a sale file.
                if (tipoFuncao == TipoFuncaoSat.TesteFimAFim)
                {
                    retorno.DadosXmlAssinado = base64Encode(campos[5]);
                    retorno.DataProtocolo = UtilitariosConversao.GetDBDateTime(campos[6]);
                    retorno.ChaveAcesso = campos[8];

                    retorno.FileName = "c:\\dorsatra\\temp\\" + retorno.ChaveAcesso + "-testefimafim.xml";
                    System.IO.StreamWriter file1 = new System.IO.StreamWriter(retorno.FileName);
                    file1.Write(retorno.DadosXmlAssinado);
                    file1.Close();
                    file1.Dispose();

                }
            }

            return retorno;
        }

        /// <summary>
        /// Turns Base64 text back into bytes and reads them as UTF-8. Invalid Base64 or null input
        /// is rethrown as a plain Exception whose message starts with "Error in base64Encode".
        /// </summary>
        public string base64Encode(string data)
        {
            try
            {
                UTF8Encoding encoder = new UTF8Encoding();
                Decoder utf8Decode = encoder.GetDecoder();
                byte[] dataInBytes = Convert.FromBase64String(data);

                // The character count is measured first so the array is sized exactly; an empty
                // input yields an empty string.
                int numBytes = utf8Decode.GetCharCount(dataInBytes, 0, dataInBytes.Length);
                char[] architectPlantCharArray = new char[numBytes];
                utf8Decode.GetChars(dataInBytes, 0, dataInBytes.Length, architectPlantCharArray, 0);
                string returnValue = new string(architectPlantCharArray);
                return returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64Encode" + ex.Message);
            }
        }

        #endregion
    }
}
