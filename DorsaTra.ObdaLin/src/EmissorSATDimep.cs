/*
 * Every SAT operation here runs through the BibliotecaSATDimep calls, which return a pointer to
 * ANSI text that is copied into a managed string. Each operation fetches a new number from
 * UtilitariosSAT.GetNumeroSessao and passes it with the activation code and any XML. Sales and
 * end-to-end tests first check the activation code and certificate, build the XML with
 * UtilitariosSAT.ExportaDadosVenda and convert it with ConverterToUTF8; cancellation follows the
 * same path through ExportaDadosCancelamento. TratarRetorno takes a raw pipe-separated reply and
 * the function type, saves the reply, splits it into fields and fills a RetornoSAT. The class has
 * no fields; the only state it shares is files under c:\dorsatra\temp.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

using DorsaTra.SydeLix;
using DorsaTra.ObdaLin.Model;
using DorsaTra.TorlaLor;

namespace DorsaTra.ObdaLin.Sat
{
    public class EmissorSATDimep : IEmissorSAT
    {
        #region Interface

        /// <summary>
        /// Checks both inputs, then sends the activation code, the joined CNPJs and their signature
        /// under a new session number, and returns the reply unparsed; a null cnpjs throws
        /// NullReferenceException at the length check.
        /// </summary>
        public string AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs)
        {

            // cnpjs must hold at least 28 characters, enough for two 14-digit CNPJs back to back;
            // a 27-character string throws TorlaLorError, and longer strings are passed on as
            // given.
            if (cnpjs.Length < 28)
                throw new TorlaLorError("Informar o CNPJ da software house + CNPJ da empresa");

            if (string.IsNullOrEmpty(assinaturaCnpjs))
                throw new TorlaLorError("Informar a assinatura dos CNPJ´s");

            int iNumeroSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr retornoPtr = BibliotecaSATDimep.AssociarAssinatura(iNumeroSessao, codigoAtivacao, cnpjs, assinaturaCnpjs);

            // PtrToStringAnsi copies the text up to the first null byte into a new managed string;
            // a zero pointer gives null.
            return Marshal.PtrToStringAnsi(retornoPtr);

        }

        /// <summary>
        /// Requires an activation code, builds the cancellation XML and sends it with the access
        /// key; the access key itself is not checked here.
        /// </summary>
        public string CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento)
        {
            if (string.IsNullOrEmpty(dadosCancelamento.CodigoAtivacao))
                throw new TorlaLorError("Não existe codigo de ativação configurado na estação.");

            string xmlCancelamento, xmlFileName;

            xmlCancelamento = UtilitariosSAT.ExportaDadosCancelamento(dadosCancelamento, out xmlFileName);

            // Only the XML goes through ConverterToUTF8; the activation code and access key are
            // passed as stored.
            string xmlCancelamentoUTF8 = UtilitariosSAT.ConverterToUTF8(xmlCancelamento);

            // The number is fetched on each call rather than kept in the class.
            int iNumeroSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr retornoPtr = BibliotecaSATDimep.CancelarUltimaVenda(iNumeroSessao, dadosCancelamento.CodigoAtivacao, dadosCancelamento.ChaveAcesso, xmlCancelamentoUTF8);

            return Marshal.PtrToStringAnsi(retornoPtr);
        }

        /// <summary>
        /// Needs no activation code: the library receives only the session number.
        /// </summary>
        public string ConsultarSAT()
        {
            int iNumeroSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr retornoPtr = BibliotecaSATDimep.ConsultarSAT(iNumeroSessao);

            return Marshal.PtrToStringAnsi(retornoPtr);

        }

        /// <summary>
        /// The activation code is passed without a check or conversion; TratarRetorno's
        /// ConsultarStatusOperacional case reads fields 2 to 4 of such a reply.
        /// </summary>
        public string ConsultarStatusOperacional(string codigoAtivacao)
        {
            int iNumeroSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr retornoPtr = BibliotecaSATDimep.ConsultarStatusOperacional(iNumeroSessao, codigoAtivacao);

            return Marshal.PtrToStringAnsi(retornoPtr);
        }

        /// <summary>
        /// Both checks run before any XML is built, so a missing activation code or certificate
        /// throws TorlaLorError before the library is called; the certificate is only checked for
        /// presence.
        /// </summary>
        public string EnviarDadosVenda(DadosVendaSAT dadosVenda)
        {
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao))
                throw new TorlaLorError("Não existe codigo de ativação configurado na estação.");

            if (string.IsNullOrEmpty(dadosVenda.Certificado))
                throw new TorlaLorError("Não existe certificado SAT configurado na estação.");

            string xmlVendaSat, xmlFileName;

            xmlVendaSat = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out xmlFileName);

            string xmlVendaSatUTF8 = UtilitariosSAT.ConverterToUTF8(xmlVendaSat);

            int iNumeroSessao = UtilitariosSAT.GetNumeroSessao();

            // Here the activation code also goes through ConverterToUTF8, like the sale XML.
            string codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);

            IntPtr retornoPtr = BibliotecaSATDimep.EnviarDadosVenda(iNumeroSessao, codigoAtivacao, xmlVendaSatUTF8);

            return Marshal.PtrToStringAnsi(retornoPtr);
        }

        /// <summary>
        /// Returns the reply as given; TratarRetorno's switch has no case for logs, and any type
        /// outside its eight cases throws.
        /// </summary>
        public string ExtrairLogs(string codigoAtivacao)
        {
            int iNumeroSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr retornoPtr = BibliotecaSATDimep.ExtrairLogs(iNumeroSessao, codigoAtivacao);

            return Marshal.PtrToStringAnsi(retornoPtr);
        }

        /// <summary>
        /// Same checks and XML steps as EnviarDadosVenda, but calls the library's TesteFimAFim;
        /// TratarRetorno reads this reply with a different field layout.
        /// </summary>
        public string TesteFimAFim(DadosVendaSAT dadosVenda)
        {
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao))
                throw new TorlaLorError("Não existe codigo de ativação configurado na estação.");

            if (string.IsNullOrEmpty(dadosVenda.Certificado))
                throw new TorlaLorError("Não existe certificado SAT configurado na estação.");

            string xmlVendaSat, xmlFileName;

            xmlVendaSat = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out xmlFileName);

            string xmlVendaSatUTF8 = UtilitariosSAT.ConverterToUTF8(xmlVendaSat);

            int iNumeroSessao = UtilitariosSAT.GetNumeroSessao();

            string codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);

            IntPtr retornoPtr = BibliotecaSATDimep.TesteFimAFim(iNumeroSessao, codigoAtivacao, xmlVendaSatUTF8);

            return Marshal.PtrToStringAnsi(retornoPtr);
        }

        /// <summary>
        /// Turns a raw reply into a RetornoSAT: fields are taken by fixed positions that depend on
        /// tipoFuncao, success comes from field 1, and the signed XML of a successful sale,
        /// cancellation or test is decoded and also written to disk.
        /// </summary>
        public RetornoSAT TratarRetorno(string retornoSat, Ambiente.TipoFuncaoSat tipoFuncao)
        {
            // The raw reply overwrites the same file on every call, so only the last reply is
            // kept; a missing folder is created first.
            Directory.CreateDirectory(@"c:\dorsatra\temp");
            // The write happens before any parsing, so a reply that later fails to parse is still
            // saved.
            StreamWriter arq = new StreamWriter(@"c:\dorsatra\temp\retornoSat.txt");

            arq.Write(retornoSat);

            arq.Close();
            arq.Dispose();

            // Empty fields are kept, so positions hold, e.g. "a||b" gives three fields; a reply
            // with fewer fields than a case reads throws IndexOutOfRangeException.
            string[] retorno = retornoSat.Split('|');

            string numeroSessao = retorno[0];
            // Field 1 must have at least five characters, or the Substring calls below throw
            // ArgumentOutOfRangeException.
            string EEEEE = retorno[1];
            string mensagemSefaz = "";
            string retornoChave = "";
            string retornoQrCode = "";
            string timeStamp = "";

            int iNumeroSessao = ConversaoObjetos.GetDBInt32(EEEEE.Substring(0, 2));
            // Characters 2 to 4 of field 1 decide success: for "10000" this reads "000", which
            // converts to 0 and counts as success, while "10001" gives 1 and failure.
            int cccc = ConversaoObjetos.GetDBInt32(EEEEE.Substring(2, 3));

            RetornoSAT objResultado = new RetornoSAT();

            // ConsultarSat, TesteFimAFim and ConsultarStatusOperacional read the message at index
            // 2; the other five cases read it at index 3, after a field at index 2. An unlisted
            // type throws TorlaLorError after the raw reply is already saved.
            switch (tipoFuncao)
            {
                case Ambiente.TipoFuncaoSat.ConsultarSat:
                    mensagemSefaz = retorno[2];
                    retornoQrCode = retorno[3];
                    timeStamp = retorno[4];
                    break;
                case Ambiente.TipoFuncaoSat.EnviarVenda:
                    retornoChave = retorno[2];
                    mensagemSefaz = retorno[3];
                    retornoQrCode = retorno[4];
                    timeStamp = retorno[5];
                    break;
                case Ambiente.TipoFuncaoSat.CancelarUltimaVenda:
                    retornoChave = retorno[2];
                    mensagemSefaz = retorno[3];
                    retornoQrCode = retorno[4];
                    timeStamp = retorno[5];
                    break;
                case Ambiente.TipoFuncaoSat.AssociarAssinatura:
                    retornoChave = retorno[2];
                    mensagemSefaz = retorno[3];
                    retornoQrCode = retorno[4];
                    timeStamp = retorno[5];
                    break;
                case Ambiente.TipoFuncaoSat.ConsultarNumeroSessao:
                    retornoChave = retorno[2];
                    mensagemSefaz = retorno[3];
                    retornoQrCode = retorno[4];
                    timeStamp = retorno[5];
                    break;
                case Ambiente.TipoFuncaoSat.ConsultarUltimaSessaoFiscal:
                    retornoChave = retorno[2];
                    mensagemSefaz = retorno[3];
                    retornoQrCode = retorno[4];
                    timeStamp = retorno[5];
                    break;
                case Ambiente.TipoFuncaoSat.TesteFimAFim:
                    mensagemSefaz = retorno[2];
                    retornoQrCode = retorno[3];
                    timeStamp = retorno[4];
                    break;
                case Ambiente.TipoFuncaoSat.ConsultarStatusOperacional:
                    mensagemSefaz = retorno[2];
                    retornoQrCode = retorno[3];
                    timeStamp = retorno[4];
                    break;
                default:
                    throw new TorlaLorError("Tipo de retorno não identificado.");
            }

            objResultado.EnviadoComSucesso = cccc == 0;
            // CodigoRetorno takes the whole of field 1, e.g. "10000" gives 10000, not only the
            // three digits used for success.
            objResultado.CodigoRetorno = ConversaoObjetos.GetDBInt32(EEEEE);
            objResultado.MensagemRetorno = mensagemSefaz;

            // Fields past the switch are read only on success, so a failed reply needs only the
            // fields its case reads.
            if (objResultado.EnviadoComSucesso)
            {
                // A successful sale or cancellation must have at least 12 fields, since index 11
                // is read.
                if (tipoFuncao == Ambiente.TipoFuncaoSat.EnviarVenda || tipoFuncao == Ambiente.TipoFuncaoSat.CancelarUltimaVenda)
                {
                    // Field 6 is Base64; base64Encode turns it into UTF-8 text, so
                    // DadosXmlAssinado holds XML text.
                    objResultado.DadosXmlAssinado = base64Encode(retorno[6]);
                    objResultado.DataProtocolo = ConversaoObjetos.GetDBDateTime(retorno[7]);
                    objResultado.ChaveAcesso = retorno[8];
                    objResultado.ValorTotal = ConversaoObjetos.GetDBDecimal(retorno[9]);
                    objResultado.DocumentoDestinatario = retorno[10];
                    objResultado.AssinaturaQrCode = retorno[11];

                    // The file is named by the access key, so a reply with the same key replaces
                    // the earlier file; the folder already exists from the start of the method.
                    objResultado.FileName = @"c:\dorsatra\temp\" + objResultado.ChaveAcesso + ".xml";

                    // StreamWriter creates or overwrites the file and by default writes UTF-8
                    // without a byte-order mark.
                    StreamWriter arqXml = new StreamWriter(objResultado.FileName);

                    arqXml.Write(objResultado.DadosXmlAssinado);

                    arqXml.Close();
                    arqXml.Dispose();
                }

                // The test reply holds the XML at index 5 and the date at 6; the access key comes
                // from index 8, so this path needs at least nine fields.
                if (tipoFuncao == Ambiente.TipoFuncaoSat.TesteFimAFim)
                {
                    objResultado.DadosXmlAssinado = base64Encode(retorno[5]);
                    objResultado.DataProtocolo = ConversaoObjetos.GetDBDateTime(retorno[6]);
                    objResultado.ChaveAcesso = retorno[8];

                    objResultado.FileName = @"c:\dorsatra\temp\" + objResultado.ChaveAcesso + "-testefimafim.xml";

                    StreamWriter arqXml = new StreamWriter(objResultado.FileName);

                    arqXml.Write(objResultado.DadosXmlAssinado);

                    arqXml.Close();
                    arqXml.Dispose();
                }
            }

            return objResultado;
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Reads Base64 into bytes, then reads those bytes as UTF-8, e.g. "SGk=" gives bytes 0x48
        /// 0x69 and the string "Hi"; any failure, such as invalid Base64 or null input, becomes a
        /// plain Exception whose message is "Error in base64Encode" followed by the inner message.
        /// </summary>
        public string base64Encode(string data)
        {
            try
            {
                UTF8Encoding encoder = new UTF8Encoding();
                Decoder utf8Decoder = encoder.GetDecoder();

                byte[] todecode_byte = Convert.FromBase64String(data);

                // The characters are counted first so the array has exactly the decoded size
                // before GetChars fills it.
                int charCount = utf8Decoder.GetCharCount(todecode_byte, 0, todecode_byte.Length);

                char[] decoded_char = new char[charCount];

                utf8Decoder.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);

                string result = new String(decoded_char);

                return result;
            }
            catch (Exception e)
            {
                throw new Exception("Error in base64Encode" + e.Message);
            }
        }

        #endregion
    }
}
