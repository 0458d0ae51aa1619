/*
 * Forwards SAT operations to the native functions declared in BibliotecaSATTanca and parses their
 * replies, following the same steps as EmissorSATBematech. Every operation validates what it
 * needs, takes a session number from UtilitariosSAT, calls the library and copies the returned
 * ANSI pointer into a string. TratarRetorno then splits such a string according to the
 * TipoFuncaoSat of the originating call and fills a RetornoSAT. Along the way it writes the raw
 * reply and any signed XML to a fixed temp folder. The XML comes out of base64 through
 * base64Encode, which reads the bytes as UTF-8.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ObdaLin.Model;
using DorsaTra.SydeLix;
using System;
using System.Runtime.InteropServices;

namespace DorsaTra.ObdaLin.Sat
{
    /// <summary>
    /// Has no fields, so each call stands alone within this class.
    /// </summary>
    public class EmissorSATTanca : IEmissorSAT
    {
        #region Métodos

        #region Associar Assinatura

        /// <summary>
        /// The combined CNPJ string must reach 28 characters, two 14-digit numbers back to back; an
        /// empty assinaturaCnpjs is rejected too. A null cnpjs fails with NullReferenceException
        /// before either message.
        /// </summary>
        public string AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs)
        {
            if (cnpjs.Length < 28)
                throw new TorlaLorError("Informar o CNPJ da software house + CNPJ da empresa");
            if (string.IsNullOrEmpty(assinaturaCnpjs))
                throw new TorlaLorError("Informar a assinatura dos CNPJ´s");

            int numSessao = UtilitariosSAT.GetNumeroSessao();

            // The native function returns a pointer to reply text, which is copied below without
            // being freed here.
            IntPtr retorno = BibliotecaSATTanca.AssociarAssinatura(numSessao, codigoAtivacao, cnpjs, assinaturaCnpjs);

            return Marshal.PtrToStringAnsi(retorno);
        }

        #endregion

        #region Cancelar Ultima Venda

        /// <summary>
        /// Requires only the activation code; the access key of the sale to cancel is forwarded
        /// without checks.
        /// </summary>
        public string CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento)
        {
            if (String.IsNullOrEmpty(dadosCancelamento.CodigoAtivacao))
                throw new TorlaLorError("Não existe codigo de ativação configurado na estação.");

            String dadosVenda, codigoCEST;
            dadosVenda = UtilitariosSAT.ExportaDadosCancelamento(dadosCancelamento, out codigoCEST);

            // Only the payload is converted with ConverterToUTF8; the activation code and access
            // key are passed as they are.
            String cNfCanc = UtilitariosSAT.ConverterToUTF8(dadosVenda);

            int numSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr retorno = BibliotecaSATTanca.CancelarUltimaVenda(numSessao, dadosCancelamento.CodigoAtivacao, dadosCancelamento.ChaveAcesso, cNfCanc);

            String ret = Marshal.PtrToStringAnsi(retorno);

            return ret;
        }

        #endregion

        #region Consultar SAT

        /// <summary>
        /// A status query with no activation code. Its reply fits the ConsultarSat layout in
        /// TratarRetorno, with indexes 2 to 4.
        /// </summary>
        public string ConsultarSAT()
        {
            int numSessao = UtilitariosSAT.GetNumeroSessao();
            IntPtr retorno = BibliotecaSATTanca.ConsultarSAT(numSessao);

            return Marshal.PtrToStringAnsi(retorno);
        }

        #endregion

        #region Consultar Status Operacional

        /// <summary>
        /// No empty check on codigoAtivacao here, in contrast to the sale and cancellation methods.
        /// </summary>
        public string ConsultarStatusOperacional(string codigoAtivacao)
        {
            int numSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr retorno = BibliotecaSATTanca.ConsultarStatusOperacional(numSessao, codigoAtivacao);

            return Marshal.PtrToStringAnsi(retorno);
        }

        #endregion

        #region Enviar Dados Venda 

        /// <summary>
        /// The activation code and certificate are checked before ExportaDadosVenda runs, so a
        /// missing one stops the call before any payload or session number is produced.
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
            // The activation code goes through ConverterToUTF8 in this method, as in TesteFimAFim.
            String codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);


            IntPtr retorno = BibliotecaSATTanca.EnviarDadosVenda(numSessao, codigoAtivacao, cNfVenda);

            String ret = Marshal.PtrToStringAnsi(retorno);

            return ret;
        }

        #endregion

        #region Extrair Logs 

        /// <summary>
        /// Returns the library's log reply as raw text, with no check on the activation code.
        /// </summary>
        public string ExtrairLogs(string codigoAtivacao)
        {
            int numSessao = UtilitariosSAT.GetNumeroSessao();

            IntPtr retorno = BibliotecaSATTanca.ExtrairLogs(numSessao, codigoAtivacao);

            return Marshal.PtrToStringAnsi(retorno);
        }

        #endregion

        #region Teste Fim A Fim

        /// <summary>
        /// Same preparation as EnviarDadosVenda, but sent to the library's test function. Its
        /// parsed result is stored with a '-testefimafim.xml' suffix.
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


            IntPtr retorno = BibliotecaSATTanca.TesteFimAFim(numSessao, codigoAtivacao, cNfVenda);

            String ret = Marshal.PtrToStringAnsi(retorno);

            return ret;
        }

        #endregion

        #region Tratar Retorno

        /// <summary>
        /// Parses a '|'-separated device reply according to tipoFuncao. Each case reads fixed
        /// indexes, so a shorter reply throws IndexOutOfRangeException. An unlisted type throws
        /// TorlaLorError.
        /// </summary>
        public RetornoSAT TratarRetorno(string retornoSat, Ambiente.TipoFuncaoSat tipoFuncao)
        {
            // The raw reply is written to retornoSat.txt first, replacing the last one, so it
            // stays on disk even if the parsing below throws.
            System.IO.Directory.CreateDirectory("c:\\dorsatra\\temp");
            System.IO.StreamWriter objWriter = new System.IO.StreamWriter("c:\\dorsatra\\temp\\retornoSat.txt");
            objWriter.Write(retornoSat);
            objWriter.Close();
            objWriter.Dispose();

            // Every function type has the session number at index 0 and the return code at index
            // 1.
            string[] dados = retornoSat.Split('|');
            string numeroSessao = dados[0];
            string CodigoRetorno = dados[1];
            string mensagem = "";
            string emitido = "";
            string validacao = "";
            string cCStat = "";

            int grupoErro, erro;
            // With return code '06000', Substring(0, 2) gives '06' and Substring(2, 3) gives
            // '000'. A code shorter than five characters throws ArgumentOutOfRangeException here.
            grupoErro = ConversaoObjetos.GetDBInt32(CodigoRetorno.Substring(0, 2));
            erro = ConversaoObjetos.GetDBInt32(CodigoRetorno.Substring(2, 3));

            RetornoSAT retorno = new RetornoSAT();

            // ConsultarSat, TesteFimAFim and ConsultarStatusOperacional use indexes 2 to 4 for
            // message, validation and status. The remaining five listed types have one extra field
            // at index 2 and use indexes 3 to 5.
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

            // Only the three-digit part decides success: '000' gives erro 0 and EnviadoComSucesso
            // true. The full code is kept in CodigoRetorno.
            retorno.EnviadoComSucesso = (erro == 0);
            retorno.CodigoRetorno = ConversaoObjetos.GetDBInt32(CodigoRetorno);
            retorno.MensagemRetorno = mensagem;

            // Extra fields are read only on success, so failed replies need no more fields than
            // their switch case reads.
            if (retorno.EnviadoComSucesso)
            {
                // Sale and cancellation replies need at least 12 fields: XML at 6, date at 7, key
                // at 8, total at 9, recipient document at 10 and QR code signature at 11.
                if (tipoFuncao == Ambiente.TipoFuncaoSat.EnviarVenda || tipoFuncao == Ambiente.TipoFuncaoSat.CancelarUltimaVenda)
                {
                    retorno.DadosXmlAssinado = base64Encode(dados[6]);
                    retorno.DataProtocolo = ConversaoObjetos.GetDBDateTime(dados[7]);
                    retorno.ChaveAcesso = dados[8];
                    retorno.ValorTotal = ConversaoObjetos.GetDBDecimal(dados[9]);
                    retorno.DocumentoDestinatario = dados[10];
                    retorno.AssinaturaQrCode = dados[11];
                    // The file name comes from the access key, so a repeated key overwrites the
                    // previous XML in the temp folder.
                    retorno.FileName = "c:\\dorsatra\\temp\\" + retorno.ChaveAcesso + ".xml";

                    System.IO.StreamWriter objWriterXml = new System.IO.StreamWriter(retorno.FileName);
                    objWriterXml.Write(retorno.DadosXmlAssinado);
                    objWriterXml.Close();
                    objWriterXml.Dispose();
                }
                if (tipoFuncao == Ambiente.TipoFuncaoSat.TesteFimAFim)
                {
                    // For the end-to-end test, the XML sits at index 5, the date at 6 and the key
                    // at 8, so at least nine fields are required.
                    retorno.DadosXmlAssinado = base64Encode(dados[5]);
                    retorno.DataProtocolo = ConversaoObjetos.GetDBDateTime(dados[6]);
                    retorno.ChaveAcesso = dados[8];
                    retorno.FileName = "c:\\dorsatra\\temp\\" + retorno.ChaveAcesso + "-testefimafim.xml";

                    System.IO.StreamWriter objWriterXml = new System.IO.StreamWriter(retorno.FileName);
                    objWriterXml.Write(retorno.DadosXmlAssinado);
                    objWriterXml.Close();
                    objWriterXml.Dispose();
                }
            }

            return retorno;
        }

        #endregion

        #endregion

        #region Métodos

        /// <summary>
        /// Converts base64 text to bytes and reads them as UTF-8, so 'PGE+' returns '&lt;a&gt;'.
        /// Null or invalid base64 ends in a plain Exception whose message holds the original error
        /// text.
        /// </summary>
        public string base64Encode(string data)
        {
            try
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();
                byte[] todecode_byte = Convert.FromBase64String(data);
                // The character count is computed first so the array has exactly the length
                // GetChars fills.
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
