/*
 * Wraps the native calls declared in BibliotecaSATBematech behind IEmissorSAT and turns their
 * replies into RetornoSAT objects. Each operation method checks its inputs, builds a payload
 * through UtilitariosSAT where one is needed, gets a session number and hands everything to the
 * native function, then copies the returned ANSI pointer into a managed string. That raw
 * '|'-separated string is the input that TratarRetorno expects, together with the TipoFuncaoSat
 * matching the call that produced it. TratarRetorno writes the raw reply, and on success the
 * decoded signed XML, into a fixed temp folder. base64Encode does the decoding of that XML.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using DorsaTra.TorlaLor;
using DorsaTra.ObdaLin.Model;
using DorsaTra.SydeLix;

namespace DorsaTra.ObdaLin.Sat
{
    /// <summary>
    /// Holds no fields of its own, so calls share no state inside this class beyond what
    /// UtilitariosSAT and the native library keep.
    /// </summary>
    public class EmissorSATBematech : IEmissorSAT
    {
        #region Métodos

        #region Associar Assinatura

        /// <summary>
        /// cnpjs must be two CNPJs joined together; at 14 digits each that makes the 28-character
        /// minimum, so 28 characters pass and 27 throw. A null cnpjs throws NullReferenceException
        /// on Length instead of the TorlaLorError. codigoAtivacao is not checked here.
        /// </summary>
        public string AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs)
        {
            if (cnpjs.Length < 28)
                throw new TorlaLorError("Informar o CNPJ da software house + CNPJ da empresa");
            if (string.IsNullOrEmpty(assinaturaCnpjs))
                throw new TorlaLorError("Informar a assinatura dos CNPJ´s");

            // The session number is requested only after validation, so rejected input never
            // reaches GetNumeroSessao.
            int numSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr retorno = BibliotecaSATBematech.AssociarAssinatura(numSessao, codigoAtivacao, cnpjs, assinaturaCnpjs);
            
            // PtrToStringAnsi copies the native null-terminated ANSI text into a managed string; a
            // zero pointer gives null, and the pointer is not released here.
            return Marshal.PtrToStringAnsi(retorno);
        }

        #endregion

        #region Cancelar Ultima Venda

        /// <summary>
        /// Only CodigoAtivacao is validated; ChaveAcesso, the key of the sale to cancel, goes to
        /// the library exactly as supplied.
        /// </summary>
        public string CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento)
        {
            if (String.IsNullOrEmpty(dadosCancelamento.CodigoAtivacao))
                throw new TorlaLorError("Não existe codigo de ativação configurado na estação.");

            String dadosVenda, codigoCEST;
            dadosVenda = UtilitariosSAT.ExportaDadosCancelamento(dadosCancelamento, out codigoCEST);

            // The cancellation payload goes through ConverterToUTF8 before the native call, while
            // the activation code is passed without that conversion.
            String cNfCanc = UtilitariosSAT.ConverterToUTF8(dadosVenda);

            int numSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr retorno = BibliotecaSATBematech.CancelarUltimaVenda(numSessao, dadosCancelamento.CodigoAtivacao, dadosCancelamento.ChaveAcesso, cNfCanc);
            
            String ret = Marshal.PtrToStringAnsi(retorno);
            
            return ret;
        }

        #endregion

        #region Consultar SAT

        /// <summary>
        /// Needs no activation code, only a session number. TratarRetorno reads the reply to this
        /// call with ConsultarSat, taking message, validation and status from indexes 2 to 4.
        /// </summary>
        public string ConsultarSAT()
        {
            int numSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr retorno = BibliotecaSATBematech.ConsultarSAT(numSessao);

            return Marshal.PtrToStringAnsi(retorno);
        }

        #endregion

        #region Consultar Status Operacional

        /// <summary>
        /// codigoAtivacao has no empty check here, unlike the sale and cancellation methods.
        /// </summary>
        public string ConsultarStatusOperacional(string codigoAtivacao)
        {
            int numSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr retorno = BibliotecaSATBematech.ConsultarStatusOperacional(numSessao, codigoAtivacao);

            return Marshal.PtrToStringAnsi(retorno);
        }

        #endregion

        #region Enviar Dados Venda 

        /// <summary>
        /// Both the activation code and the certificate must be present before any payload is
        /// built. The certificate is not an argument of the native call; ExportaDadosVenda receives
        /// the whole dadosVenda.
        /// </summary>
        public string EnviarDadosVenda(DadosVendaSAT dadosVenda)
        {
            if (String.IsNullOrEmpty(dadosVenda.CodigoAtivacao))
                throw new TorlaLorError("Não existe codigo de ativação configurado na estação.");

            if (String.IsNullOrEmpty(dadosVenda.Certificado))
                throw new TorlaLorError("Não existe certificado SAT configurado na estação.");

            String xmlSat, codigoCEST;
            xmlSat = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out codigoCEST);

            String cNfVenda = UtilitariosSAT.ConverterToUTF8(xmlSat);

            int numSessao = UtilitariosSAT.GetNumeroSessao();
            // Here the activation code also passes through ConverterToUTF8 before reaching the
            // library.
            String codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);


            IntPtr retorno = BibliotecaSATBematech.EnviarDadosVenda(numSessao, codigoAtivacao, cNfVenda);
            
            String ret = Marshal.PtrToStringAnsi(retorno);
            
            return ret;
        }

        #endregion

        #region Extrair Logs 

        /// <summary>
        /// Like ConsultarStatusOperacional, this forwards codigoAtivacao without checking it and
        /// returns the raw reply text.
        /// </summary>
        public string ExtrairLogs(string codigoAtivacao)
        {
            int numSessao = UtilitariosSAT.GetNumeroSessao();
            
            IntPtr retorno = BibliotecaSATBematech.ExtrairLogs(numSessao, codigoAtivacao);

            return Marshal.PtrToStringAnsi(retorno);
        }

        #endregion

        #region Teste Fim A Fim

        /// <summary>
        /// Prepares the payload exactly as EnviarDadosVenda does but calls the library's
        /// TesteFimAFim. TratarRetorno with TipoFuncaoSat.TesteFimAFim saves the resulting XML
        /// under a name ending in '-testefimafim.xml'.
        /// </summary>
        public string TesteFimAFim(DadosVendaSAT dadosVenda)
        {
            if (String.IsNullOrEmpty(dadosVenda.CodigoAtivacao))
                throw new TorlaLorError("Não existe codigo de ativação configurado na estação.");

            if (String.IsNullOrEmpty(dadosVenda.Certificado))
                throw new TorlaLorError("Não existe certificado SAT configurado na estação.");

            String xmlSat, codigoCEST;
            xmlSat = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out codigoCEST);

            String cNfVenda = UtilitariosSAT.ConverterToUTF8(xmlSat);

            int numSessao = UtilitariosSAT.GetNumeroSessao();

            String codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);


            IntPtr retorno = BibliotecaSATBematech.TesteFimAFim(numSessao, codigoAtivacao, cNfVenda);

            String ret = Marshal.PtrToStringAnsi(retorno);

            return ret;
        }

        #endregion

        #region Tratar Retorno

        /// <summary>
        /// Splits a raw device reply on '|' and fills a RetornoSAT. Which field sits at which index
        /// depends on tipoFuncao. A reply with fewer fields than the chosen case reads throws
        /// IndexOutOfRangeException. A type not listed in the switch throws TorlaLorError.
        /// </summary>
        public RetornoSAT TratarRetorno(string retornoSat, Ambiente.TipoFuncaoSat tipoFuncao)
        {
            // The raw reply is saved before any parsing, overwriting the previous retornoSat.txt,
            // so a reply that later fails to parse can still be inspected. CreateDirectory does
            // nothing when the folder already exists.
            Directory.CreateDirectory("c:\\dorsatra\\temp");
            StreamWriter objWriter = new StreamWriter("c:\\dorsatra\\temp\\retornoSat.txt");
            objWriter.Write(retornoSat);
            objWriter.Close();
            objWriter.Dispose();
            
            // Fields 0 and 1 are the session number and return code for every function type. For a
            // reply '123|06000|...' dados[0] is '123' and dados[1] is '06000'.
            string[] dados = retornoSat.Split('|');
            string numeroSessao = dados[0];
            string CodigoRetorno = dados[1];
            string mensagem = "";
            string emitido = "";
            string validacao = "";
            string cCStat = "";

            int grupoErro, erro;
            // The return code is split into a two-character group and a three-character number, so
            // it needs at least five characters or Substring throws ArgumentOutOfRangeException.
            // For '06000' the texts are '06' and '000'.
            grupoErro = ConversaoObjetos.GetDBInt32(CodigoRetorno.Substring(0,2));
            erro = ConversaoObjetos.GetDBInt32(CodigoRetorno.Substring(2, 3));

            RetornoSAT retorno = new RetornoSAT();

            // There are two layouts. ConsultarSat, TesteFimAFim and ConsultarStatusOperacional
            // read message, validation and status from indexes 2 to 4. The other five listed types
            // read an extra field at index 2 and shift those three to indexes 3 to 5.
            switch (tipoFuncao)
            {
                case Ambiente.TipoFuncaoSat.ConsultarSat:
                    mensagem = dados[2];
                    validacao = dados[3];
                    cCStat = dados[4];
                    break;
                case Ambiente.TipoFuncaoSat.EnviarVenda:
                    emitido = dados[2];
                    mensagem = dados[3];
                    validacao = dados[4];
                    cCStat = dados[5];
                    break;
                case Ambiente.TipoFuncaoSat.CancelarUltimaVenda:
                    emitido = dados[2];
                    mensagem = dados[3];
                    validacao = dados[4];
                    cCStat = dados[5];
                    break;
                case Ambiente.TipoFuncaoSat.AssociarAssinatura:
                    emitido = dados[2];
                    mensagem = dados[3];
                    validacao = dados[4];
                    cCStat = dados[5];
                    break;
                case Ambiente.TipoFuncaoSat.ConsultarNumeroSessao:
                    emitido = dados[2];
                    mensagem = dados[3];
                    validacao = dados[4];
                    cCStat = dados[5];
                    break;
                case Ambiente.TipoFuncaoSat.ConsultarUltimaSessaoFiscal:
                    emitido = dados[2];
                    mensagem = dados[3];
                    validacao = dados[4];
                    cCStat = dados[5];
                    break;
                case Ambiente.TipoFuncaoSat.TesteFimAFim:
                    mensagem = dados[2];
                    validacao = dados[3];
                    cCStat = dados[4];
                    break;
                case Ambiente.TipoFuncaoSat.ConsultarStatusOperacional:
                    mensagem = dados[2];
                    validacao = dados[3];
                    cCStat = dados[4];
                    break;
                default:
                    throw new TorlaLorError("Tipo de retorno não identificado.");
            }

            // Success depends only on the three-digit part: '06000' gives erro 0 and success,
            // '06001' does not. CodigoRetorno stores the whole five-character code converted as
            // one number.
            retorno.EnviadoComSucesso = (erro == 0);
            retorno.CodigoRetorno = ConversaoObjetos.GetDBInt32(CodigoRetorno);
            retorno.MensagemRetorno = mensagem;
            
            if (retorno.EnviadoComSucesso)
            {
                // A successful sale or cancellation reply carries six more fields: 6 base64 signed
                // XML, 7 protocol date, 8 access key, 9 total, 10 recipient document, 11 QR code
                // signature. It therefore needs at least 12 fields.
                if (tipoFuncao == Ambiente.TipoFuncaoSat.EnviarVenda || tipoFuncao == Ambiente.TipoFuncaoSat.CancelarUltimaVenda)
                {
                    retorno.DadosXmlAssinado = base64Encode(dados[6]);
                    retorno.DataProtocolo = ConversaoObjetos.GetDBDateTime(dados[7]);
                    retorno.ChaveAcesso = dados[8];
                    retorno.ValorTotal = ConversaoObjetos.GetDBDecimal(dados[9]);
                    retorno.DocumentoDestinatario = dados[10];
                    retorno.AssinaturaQrCode = dados[11];
                    // The XML is named after the access key inside the folder created above, so a
                    // second reply with the same key overwrites the earlier file.
                    retorno.FileName = "c:\\dorsatra\\temp\\" + retorno.ChaveAcesso + ".xml";
                    
                    StreamWriter objWriterXml = new StreamWriter(retorno.FileName);
                    objWriterXml.Write(retorno.DadosXmlAssinado);
                    objWriterXml.Close();
                    objWriterXml.Dispose();
                }
                // The test reply takes the XML from index 5, the date from 6 and the key from 8,
                // so it must have at least nine fields.
                if (tipoFuncao == Ambiente.TipoFuncaoSat.TesteFimAFim)
                {
                    retorno.DadosXmlAssinado = base64Encode(dados[5]);
                    retorno.DataProtocolo = ConversaoObjetos.GetDBDateTime(dados[6]);
                    retorno.ChaveAcesso = dados[8];
                    retorno.FileName = "c:\\dorsatra\\temp\\" + retorno.ChaveAcesso + "-testefimafim.xml";
                    
                    StreamWriter objWriterXml = new StreamWriter(retorno.FileName);
                    objWriterXml.Write(retorno.DadosXmlAssinado);
                    objWriterXml.Close();
                    objWriterXml.Dispose();
                }
            }

            return retorno;
        }

        #endregion

        /// <summary>
        /// Decodes rather than encodes: the base64 text becomes bytes and those bytes are read as
        /// UTF-8. For example, 'PGE+' becomes '&lt;a&gt;'. Null or malformed input is rethrown as a
        /// plain Exception that carries the original message.
        /// </summary>
        public string base64Encode(string data)
        {
            try
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();
                byte[] todecode_byte = Convert.FromBase64String(data);
                // GetCharCount sizes the array exactly, so GetChars fills it with no spare
                // characters.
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

        #endregion
    }
}
