/*
 * Implements IEmissorSAT by passing each SAT operation to BibliotecaSATSweda and parsing the
 * pipe-delimited replies. Each operation method takes a fresh session number from
 * UtilitariosSAT.GetNumeroSessao, calls the matching library function and reads the returned
 * pointer as an ANSI string. Sale and test requests first build their XML through UtilitariosSAT
 * and pass it through ConverterToUTF8. TratarRetorno parses such a raw reply for a given kind of
 * operation, writes files under a fixed temp folder and fills a RetornoSAT. base64Encode turns the
 * Base64 XML of a successful reply back into text.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ObdaLin.Model;
using DorsaTra.SydeLix;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DorsaTra.ObdaLin.Sat
{
    /// <summary>
    /// Holds no state: each method works only from its arguments and static UtilitariosSAT and
    /// BibliotecaSATSweda calls.
    /// </summary>
    public class EmissorSATSweda : IEmissorSAT
    {
        #region Métodos da interface

        /// <summary>
        /// Only the length of cnpjs and the presence of the signature are checked, and
        /// codigoAtivacao goes to the library unchecked. A null cnpjs fails on the Length check
        /// with NullReferenceException rather than TorlaLorError.
        /// </summary>
        public string AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs)
        {
            // cnpjs must hold the software house CNPJ followed by the company CNPJ, 14 digits
            // each, so at least 28 characters.
            if (cnpjs.Length < 28)
                throw new TorlaLorError("Informar o CNPJ da software house + CNPJ da empresa");

            if (string.IsNullOrEmpty(assinaturaCnpjs))
                throw new TorlaLorError("Informar a assinatura dos CNPJ´s");


            int numeroSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr ptReturn = BibliotecaSATSweda.AssociarAssinatura(numeroSessao, codigoAtivacao, cnpjs, assinaturaCnpjs);
            // This raw text is what TratarRetorno splits on '|', reading six fields for this kind
            // of operation.
            return Marshal.PtrToStringAnsi(ptReturn);

        }

        /// <summary>
        /// Only the activation code is checked. The activation code is passed as given, unlike in
        /// EnviarDadosVenda, while the XML goes through ConverterToUTF8.
        /// </summary>
        public string CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento)
        {
            if (string.IsNullOrEmpty(dadosCancelamento.CodigoAtivacao))
                throw new TorlaLorError("Não existe codigo de ativação configurado na estação.");

            string xmlCancelamento, chave;

            xmlCancelamento = UtilitariosSAT.ExportaDadosCancelamento(dadosCancelamento, out chave);
            string xmlCancelamentoCrypt = UtilitariosSAT.ConverterToUTF8(xmlCancelamento);

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr ptReturn = BibliotecaSATSweda.CancelarUltimaVenda(numeroSessao, dadosCancelamento.CodigoAtivacao, dadosCancelamento.ChaveAcesso, xmlCancelamentoCrypt);
            return Marshal.PtrToStringAnsi(ptReturn);

        }

        /// <summary>
        /// Needs no activation code. When parsed as ConsultarSat, the message and data sit at
        /// indexes 2 and 3.
        /// </summary>
        public string ConsultarSAT()
        {
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr ptReturn = BibliotecaSATSweda.ConsultarSAT(numeroSessao);
            return Marshal.PtrToStringAnsi(ptReturn);
        }

        /// <summary>
        /// The activation code is not validated, so an empty value reaches the library as is.
        /// </summary>
        public string ConsultarStatusOperacional(string codigoAtivacao)
        {

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr ptReturn = BibliotecaSATSweda.ConsultarStatusOperacional(numeroSessao, codigoAtivacao);
            return Marshal.PtrToStringAnsi(ptReturn);

        }

        /// <summary>
        /// Both settings are checked before any XML is built, so a missing one fails with
        /// TorlaLorError and no session number is drawn.
        /// </summary>
        public string EnviarDadosVenda(DadosVendaSAT dadosVenda)
        {
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao))
                throw new TorlaLorError("Não existe codigo de ativação configurado na estação.");

            if (string.IsNullOrEmpty(dadosVenda.Certificado))
                throw new TorlaLorError("Não existe certificado SAT configurado na estação.");

            string xmlVenda = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out string chave);

            string xmlVendaCrypt = UtilitariosSAT.ConverterToUTF8(xmlVenda);

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();

            // Unlike in CancelarUltimaVenda, the activation code also goes through ConverterToUTF8
            // before the call.
            string codigoAtivacaoEncrypt = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);
            IntPtr ptReturn = BibliotecaSATSweda.EnviarDadosVenda(numeroSessao, codigoAtivacaoEncrypt, xmlVendaCrypt);
            return Marshal.PtrToStringAnsi(ptReturn);

        }

        /// <summary>
        /// Follows the same pattern as ConsultarStatusOperacional: no validation, one session
        /// number, and the reply returned raw.
        /// </summary>
        public string ExtrairLogs(string codigoAtivacao)
        {
            int numeroSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr ptReturn = BibliotecaSATSweda.ExtrairLogs(numeroSessao, codigoAtivacao);
            return Marshal.PtrToStringAnsi(ptReturn);
        }

        /// <summary>
        /// Uses the same checks and conversions as EnviarDadosVenda and differs only in the library
        /// function called.
        /// </summary>
        public string TesteFimAFim(DadosVendaSAT dadosVenda)
        {
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao))
                throw new TorlaLorError("Não existe codigo de ativação configurado na estação.");

            if (string.IsNullOrEmpty(dadosVenda.Certificado))
                throw new TorlaLorError("Não existe certificado SAT configurado na estação.");

            string xmlVenda = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out string chave);

            string xmlVendaCrypt = UtilitariosSAT.ConverterToUTF8(xmlVenda);

            int numeroSessao = UtilitariosSAT.GetNumeroSessao();

            string codigoAtivacaoEncrypt = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);
            IntPtr ptReturn = BibliotecaSATSweda.TesteFimAFim(numeroSessao, codigoAtivacaoEncrypt, xmlVendaCrypt);
            return Marshal.PtrToStringAnsi(ptReturn);           
        }

        /// <summary>
        /// Field 0 is the session number and field 1 a code of at least five characters whose last
        /// three decide success: for "06000", Substring(2, 3) is "000", which parses to 0, so
        /// EnviadoComSucesso is true. A shorter code makes Substring throw, and a reply with fewer
        /// fields than the chosen case reads throws IndexOutOfRangeException.
        /// </summary>
        public RetornoSAT TratarRetorno(string retornoSat, Ambiente.TipoFuncaoSat tipoFuncao)
        {

            // Each call overwrites this file with the latest raw reply. A missing folder is
            // created first.
            Directory.CreateDirectory(@"c:\dorsatra\temp");
            StreamWriter sw = new StreamWriter(@"c:\dorsatra\temp\retornoSat.txt");
            sw.Write(retornoSat);
            sw.Close();
            sw.Dispose();

            // Splitting on '|' keeps empty fields, so each position stays fixed even when a field
            // is blank.
            string[] vRetornoSplit = retornoSat.Split('|');

            string numeroSessao = vRetornoSplit[0];
            string codigoRetorno = vRetornoSplit[1];
            string mensagemRetorno = "";
            string mensagemSefaz = "";
            string dados = "";
            string OK = "";

            int iCodigoRetorno = ConversaoObjetos.GetDBInt32(codigoRetorno.Substring(0, 2));
            int iOK = ConversaoObjetos.GetDBInt32(codigoRetorno.Substring(2, 3));


            RetornoSAT MPRetorno = new RetornoSAT();

            #region Trata o retorno

            // The ConsultarSat, TesteFimAFim and ConsultarStatusOperacional cases read no SEFAZ
            // message, so their message sits at index 2. The other cases read the SEFAZ message at
            // 2 and the message at 3. An unlisted kind throws before anything is filled.
            switch (tipoFuncao)
            {
                case Ambiente.TipoFuncaoSat.ConsultarSat:
                    mensagemRetorno = vRetornoSplit[2];
                    dados = vRetornoSplit[3];
                    OK = vRetornoSplit[4];
                    break;

                case Ambiente.TipoFuncaoSat.EnviarVenda:
                    mensagemSefaz = vRetornoSplit[2];
                    mensagemRetorno = vRetornoSplit[3];
                    dados = vRetornoSplit[4];
                    OK = vRetornoSplit[5];
                    break;

                case Ambiente.TipoFuncaoSat.CancelarUltimaVenda:
                    mensagemSefaz = vRetornoSplit[2];
                    mensagemRetorno = vRetornoSplit[3];
                    dados = vRetornoSplit[4];
                    OK = vRetornoSplit[5];
                    break;

                case Ambiente.TipoFuncaoSat.AssociarAssinatura:
                    mensagemSefaz = vRetornoSplit[2];
                    mensagemRetorno = vRetornoSplit[3];
                    dados = vRetornoSplit[4];
                    OK = vRetornoSplit[5];
                    break;

                case Ambiente.TipoFuncaoSat.ConsultarNumeroSessao:
                    mensagemSefaz = vRetornoSplit[2];
                    mensagemRetorno = vRetornoSplit[3];
                    dados = vRetornoSplit[4];
                    OK = vRetornoSplit[5];
                    break;

                case Ambiente.TipoFuncaoSat.ConsultarUltimaSessaoFiscal:
                    mensagemSefaz = vRetornoSplit[2];
                    mensagemRetorno = vRetornoSplit[3];
                    dados = vRetornoSplit[4];
                    OK = vRetornoSplit[5];
                    break;

                case Ambiente.TipoFuncaoSat.TesteFimAFim:
                    mensagemRetorno = vRetornoSplit[2];
                    dados = vRetornoSplit[3];
                    OK = vRetornoSplit[4];
                    break;

                case Ambiente.TipoFuncaoSat.ConsultarStatusOperacional:
                    mensagemRetorno = vRetornoSplit[2];
                    dados = vRetornoSplit[3];
                    OK = vRetornoSplit[4];
                    break;
                default:
                    throw new TorlaLorError("Tipo de retorno não identificado.");
            }

            // Success depends only on the last three digits, while CodigoRetorno keeps the whole
            // code converted as one number.
            MPRetorno.EnviadoComSucesso = iOK == 0;
            MPRetorno.CodigoRetorno = (ConversaoObjetos.GetDBInt32(codigoRetorno));
            MPRetorno.MensagemRetorno = mensagemRetorno;

            // Only sale and cancellation replies (fields 6 to 11) and the end-to-end test (fields
            // 5, 6 and 8) yield extra data here.
            if (MPRetorno.EnviadoComSucesso)
            {
                if (tipoFuncao == Ambiente.TipoFuncaoSat.EnviarVenda || tipoFuncao == Ambiente.TipoFuncaoSat.CancelarUltimaVenda)
                {
                    // Field 6 holds Base64, and base64Encode decodes it to the XML text that is
                    // saved below.
                    MPRetorno.DadosXmlAssinado = base64Encode(vRetornoSplit[6]);
                    MPRetorno.DataProtocolo = ConversaoObjetos.GetDBDateTime(vRetornoSplit[7]);
                    MPRetorno.ChaveAcesso = vRetornoSplit[8];
                    MPRetorno.ValorTotal = ConversaoObjetos.GetDBDecimal(vRetornoSplit[9]);
                    MPRetorno.DocumentoDestinatario = vRetornoSplit[10];
                    MPRetorno.AssinaturaQrCode = vRetornoSplit[11];

                    // The file is named by the access key, so a later reply with the same key
                    // overwrites it. The folder already exists because the raw reply was written
                    // there first.
                    MPRetorno.FileName = @"c:\dorsatra\temp\" + MPRetorno.ChaveAcesso + ".xml";
                    StreamWriter sr = new StreamWriter(MPRetorno.FileName);
                    sr.Write(MPRetorno.DadosXmlAssinado);
                    sr.Close();
                    sr.Dispose();

                }

                if (tipoFuncao == Ambiente.TipoFuncaoSat.TesteFimAFim)
                {
                    // In this reply the XML sits one field earlier than in a sale, while the
                    // access key is still read from field 8.
                    MPRetorno.DadosXmlAssinado = base64Encode(vRetornoSplit[5]);
                    MPRetorno.DataProtocolo = ConversaoObjetos.GetDBDateTime(vRetornoSplit[6]);
                    MPRetorno.ChaveAcesso = vRetornoSplit[8];

                    // The suffix keeps the test file apart from a sale file with the same key.
                    MPRetorno.FileName = @"c:\dorsatra\temp\" + MPRetorno.ChaveAcesso + "-testefimafim.xml";
                    StreamWriter sr = new StreamWriter(MPRetorno.FileName);
                    sr.Write(MPRetorno.DadosXmlAssinado);
                    sr.Close();
                    sr.Dispose();
                }

            }
            #endregion

            return MPRetorno;
        }

        #endregion

        /// <summary>
        /// Decodes rather than encodes: the Base64 input becomes bytes, and those bytes become a
        /// string through a UTF-8 decoder. The char array is sized with GetCharCount and then
        /// filled with GetChars.
        /// </summary>
        public string base64Encode(string data)
        {
            try
            {
                System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = enc.GetDecoder();

                byte[] todecode_byte = Convert.FromBase64String(data);
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                string result = new String(decoded_char);

                return result;
            }
            catch (Exception e)
            {
                // Any failure, such as a FormatException from invalid Base64, is rethrown as a
                // plain Exception with the inner message appended to the prefix.
                throw new Exception("Error in base64Encode" + e.Message);
            }
        }
    }
}
