/*
 * Implements IEmissorSAT on top of the native functions in BibliotecaSATControlId. Each command
 * method takes a fresh number from UtilitariosSAT.GetNumeroSessao, calls the matching native
 * function and copies the returned pointer into a managed string with Marshal.PtrToStringAnsi. The
 * sale, test and cancel methods first check the activation data, then export their model through
 * UtilitariosSAT and re-encode it with ConverterToUTF8. TratarRetorno parses such a reply string:
 * it splits it on '|', reads fields by a position that depends on the TipoFuncaoSat given, and
 * saves the raw reply and any decoded XML under c:\dorsatra\temp.
 */
using DorsaTra.ObdaLin.Model;
using DorsaTra.SydeLix;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DorsaTra.ObdaLin.Sat
{
    public class EmissorSATControlId : IEmissorSAT
    {
        #region Metodos

        public string AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs)
        {
            // A CNPJ has 14 digits, so the length check asks for at least 14 + 14 = 28 characters
            // for the two CNPJs. A null cnpjs fails on .Length before this message is reached.
            if ((cnpjs.Length < 28)) { throw new DorsaTra.TorlaLor.TorlaLorError("Informar o CNPJ da software house + CNPJ da empresa"); }
            if (string.IsNullOrEmpty(assinaturaCnpjs)) { throw new DorsaTra.TorlaLor.TorlaLorError("Informar a assinatura dos CNPJ´s"); }

            int numeroSessao;
            numeroSessao = UtilitariosSAT.GetNumeroSessao();
            
            IntPtr ptrResult;
            ptrResult = BibliotecaSATControlId.AssociarAssinatura(numeroSessao, codigoAtivacao, cnpjs, assinaturaCnpjs);
                        
            return Marshal.PtrToStringAnsi(ptrResult);
        }

        public string CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento)
        {
            if (string.IsNullOrEmpty(dadosCancelamento.CodigoAtivacao)) { throw new DorsaTra.TorlaLor.TorlaLorError("Não existe codigo de ativação configurado na estação."); }

            string dados;
            // The exported cancellation text is re-encoded with ConverterToUTF8 before it goes to
            // the library.
            dados = UtilitariosSAT.ExportaDadosCancelamento(dadosCancelamento, out dados);
            string stringCancelamento;
            stringCancelamento = UtilitariosSAT.ConverterToUTF8(dados);

            int numeroSessao;
            numeroSessao = UtilitariosSAT.GetNumeroSessao();
            
            IntPtr ptrResult;
            // Unlike EnviarDadosVenda, the activation code and the access key are passed
            // unchanged, without ConverterToUTF8.
            ptrResult = BibliotecaSATControlId.CancelarUltimaVenda(numeroSessao, dadosCancelamento.CodigoAtivacao, dadosCancelamento.ChaveAcesso, stringCancelamento);

            return Marshal.PtrToStringAnsi(ptrResult);
        }

        public string ConsultarSAT()
        {
            int numeroSessao;
            numeroSessao = UtilitariosSAT.GetNumeroSessao();
                                    
            IntPtr ptrResult;
            ptrResult = BibliotecaSATControlId.ConsultarSAT(numeroSessao);

            return Marshal.PtrToStringAnsi(ptrResult);
        }

        public string ConsultarStatusOperacional(string codigoAtivacao)
        {
            int numeroSessao;
            numeroSessao = UtilitariosSAT.GetNumeroSessao();
            
            IntPtr ptrResult;
            ptrResult = BibliotecaSATControlId.ConsultarStatusOperacional(numeroSessao, codigoAtivacao);

            return Marshal.PtrToStringAnsi(ptrResult);
        }

        public string EnviarDadosVenda(DadosVendaSAT dadosVenda)
        {
            // Both checks run before any export or session number is taken, so missing
            // configuration never reaches the device.
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao)) { throw new DorsaTra.TorlaLor.TorlaLorError("Não existe codigo de ativação configurado na estação."); }
            if (string.IsNullOrEmpty(dadosVenda.Certificado)) { throw new DorsaTra.TorlaLor.TorlaLorError("Não existe certificado SAT configurado na estação."); }

            string dados;
            dados = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out dados);
            string stringVenda;
            stringVenda = UtilitariosSAT.ConverterToUTF8(dados);

            int numeroSessao;
            numeroSessao = UtilitariosSAT.GetNumeroSessao();

            string codigoAtivacao;
            // The activation code is re-encoded in the same way as the sale data.
            codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);

            IntPtr ptrResult;
            ptrResult = BibliotecaSATControlId.EnviarDadosVenda(numeroSessao, codigoAtivacao, stringVenda);

            return Marshal.PtrToStringAnsi(ptrResult);
        }

        public string ExtrairLogs(string codigoAtivacao)
        {
            int numeroSessao;
            numeroSessao = UtilitariosSAT.GetNumeroSessao();
            
            IntPtr ptrResult;
            ptrResult = BibliotecaSATControlId.ExtrairLogs(numeroSessao, codigoAtivacao);

            return Marshal.PtrToStringAnsi(ptrResult);
        }

        /// <summary>
        /// Same validation, export and encoding steps as EnviarDadosVenda. Only the native function
        /// called differs.
        /// </summary>
        public string TesteFimAFim(DadosVendaSAT dadosVenda)
        {
            if (string.IsNullOrEmpty(dadosVenda.CodigoAtivacao)) { throw new DorsaTra.TorlaLor.TorlaLorError("Não existe codigo de ativação configurado na estação."); }
            if (string.IsNullOrEmpty(dadosVenda.Certificado)) { throw new DorsaTra.TorlaLor.TorlaLorError("Não existe certificado SAT configurado na estação."); }

            string dados;
            dados = UtilitariosSAT.ExportaDadosVenda(dadosVenda, out dados);
            string stringTesteAfim;
            stringTesteAfim = UtilitariosSAT.ConverterToUTF8(dados);

            int numeroSessao;
            numeroSessao = UtilitariosSAT.GetNumeroSessao();

            string codigoAtivacao;
            codigoAtivacao = UtilitariosSAT.ConverterToUTF8(dadosVenda.CodigoAtivacao);

            IntPtr ptrResult;
            ptrResult = BibliotecaSATControlId.TesteFimAFim(numeroSessao, codigoAtivacao, stringTesteAfim);

            return Marshal.PtrToStringAnsi(ptrResult);
        }

        /// <summary>
        /// Turns a reply from one of the methods above into a RetornoSAT. tipoFuncao must match the
        /// call that produced the reply, because it selects the field positions that are read.
        /// </summary>
        public RetornoSAT TratarRetorno(string retornoSat, Ambiente.TipoFuncaoSat tipoFuncao)
        {
            // Every reply is written to this fixed path before parsing, replacing the previous
            // one. A missing folder is created first.
            Directory.CreateDirectory(@"c:\dorsatra\temp");
            // StreamWriter opened on a path overwrites any existing file, so only the latest reply
            // is kept.
            var writer = new StreamWriter(@"c:\dorsatra\temp\retornoSat.txt");
            writer.Write(retornoSat);
            writer.Close();
            writer.Dispose();

            // Fields are read by index. A reply with fewer fields than the chosen layout expects
            // throws IndexOutOfRangeException.
            var ret = retornoSat.Split('|');
            //Método que esta sendo executado EX: EnviarDaDosVenda
            var metodo = ret[0];

            //Número da sessão. Caso a sessão seja fora da faixa, será retornado “99999” e o código de retorno “15”.
            var numeroSessao = ret[1];

            string message = "";
            string numeroSerieSAT = "";
            string numDecimal = "";
            string timestamp = "";

            // The second field is sliced by position, so it needs at least five characters. For
            // "06000", "06" becomes codigoRetorno and "000" becomes sucesso.
            var codigoRetorno = ConversaoObjetos.GetDBInt32(numeroSessao.Substring(0, 2));
            var sucesso = ConversaoObjetos.GetDBInt32(numeroSessao.Substring(2, 3));
            

            RetornoSAT retorno = new RetornoSAT();
            #region Tratar retornos
            // There are two layouts. ConsultarSat, TesteFimAFim and ConsultarStatusOperacional
            // read the message, serial number and timestamp at fields 2 to 4. The other four cases
            // have a numeric field at 2, which moves those three fields to 3 to 5. Any other value
            // throws.
            switch (tipoFuncao)
            {
                case Ambiente.TipoFuncaoSat.ConsultarSat:
                     message = ret[2];
                     numeroSerieSAT = ret[3];
                     timestamp = ret[4];
                    break;
                case Ambiente.TipoFuncaoSat.EnviarVenda:

                    numDecimal = ret[2];
                    message = ret[3];
                    numeroSerieSAT = ret[4];
                    timestamp = ret[5];
                    break;
                case Ambiente.TipoFuncaoSat.CancelarUltimaVenda:

                    numDecimal = ret[2];
                    message = ret[3];
                    numeroSerieSAT = ret[4];
                    timestamp = ret[5];
                    break;
                case Ambiente.TipoFuncaoSat.AssociarAssinatura:

                    numDecimal = ret[2];
                    message = ret[3];
                    numeroSerieSAT = ret[4];
                    timestamp = ret[5];
                    break;
                case Ambiente.TipoFuncaoSat.ConsultarNumeroSessao:
                    numDecimal = ret[2];
                    message = ret[3];
                    numeroSerieSAT = ret[4];
                    timestamp = ret[5];
                    break;
                case Ambiente.TipoFuncaoSat.ConsultarUltimaSessaoFiscal:
                    numDecimal = ret[2];
                    message = ret[3];
                    numeroSerieSAT = ret[4];
                    timestamp = ret[5];
                    break;
                case Ambiente.TipoFuncaoSat.TesteFimAFim:
                     message = ret[2];
                     numeroSerieSAT = ret[3];
                     timestamp = ret[4];
                    break;
                case Ambiente.TipoFuncaoSat.ConsultarStatusOperacional:
                     message = ret[2];
                     numeroSerieSAT = ret[3];
                     timestamp = ret[4];
                    break;
                default:
                    throw new DorsaTra.TorlaLor.TorlaLorError("Tipo de retorno não identificado.");
            }
            #endregion

            // Success depends only on the three-character slice converting to 0. CodigoRetorno
            // takes the whole second field, for example "06000", not just its first two
            // characters.
            retorno.EnviadoComSucesso = (sucesso == 0);
            retorno.CodigoRetorno = ConversaoObjetos.GetDBInt32(numeroSessao);
            retorno.MensagemRetorno = message;

            if (retorno.EnviadoComSucesso)
            {
                #region Venda e cancelamento
                if (tipoFuncao == Ambiente.TipoFuncaoSat.EnviarVenda || 
                    tipoFuncao == Ambiente.TipoFuncaoSat.CancelarUltimaVenda)
                {
                    // For a successful sale or cancellation, field 6 holds the signed XML in
                    // Base64 and is decoded to text. Fields 7 to 11 hold the date, access key,
                    // total, recipient document and QR-code signature.
                    retorno.DadosXmlAssinado = base64Encode(ret[6]);
                    retorno.DataProtocolo = ConversaoObjetos.GetDBDateTime(ret[7]);
                    retorno.ChaveAcesso = ret[8];
                    retorno.ValorTotal = ConversaoObjetos.GetDBDecimal(ret[9]);
                    retorno.DocumentoDestinatario = ret[10];
                    retorno.AssinaturaQrCode = ret[11];
                                        
                    // The file name comes from the access key, so each document gets its own XML
                    // file, and a later reply with the same key replaces it. The folder exists
                    // because it is created at the top of the method.
                    retorno.FileName = @"c:\dorsatra\temp\" + retorno.ChaveAcesso + ".xml";
                    var writerInner = new StreamWriter(retorno.FileName);
                    writerInner.Write(retorno.DadosXmlAssinado);
                    writerInner.Close();
                    writerInner.Dispose();
                }
                #endregion

                #region TesteFimaFim
                if (tipoFuncao == Ambiente.TipoFuncaoSat.TesteFimAFim)
                {
                    // The test reply uses its own positions: XML at 5, date at 6 and key at 8,
                    // with 7 skipped. The file name gets a "-testefimafim" suffix so it stays
                    // apart from sale files.
                    retorno.DadosXmlAssinado = base64Encode(ret[5]);
                    retorno.DataProtocolo = ConversaoObjetos.GetDBDateTime(ret[6]);
                    retorno.ChaveAcesso = ret[8];

                    retorno.FileName = @"c:\dorsatra\temp\" + retorno.ChaveAcesso + "-testefimafim.xml";
                    var writerInner = new StreamWriter(retorno.FileName);
                    writerInner.Write(retorno.DadosXmlAssinado);
                    writerInner.Close();
                    writerInner.Dispose();
                }
                #endregion
            }

            return retorno;
        }

        /// <summary>
        /// Goes by its code, not its name: it decodes Base64 input into bytes and reads those bytes
        /// as UTF-8 text.
        /// </summary>
        public string base64Encode(string data)
        {
            try
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();
                // Invalid Base64, such as a wrong length or a bad character, throws
                // FormatException here, which the catch below wraps.
                byte[] todecode_byte = Convert.FromBase64String(data);
                // The char count is measured first so that the array holds exactly the decoded
                // characters.
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                string result = new String(decoded_char);

                return result;
            }
            catch (Exception ex)
            {
                // Every failure, including a null argument, comes out as a plain Exception whose
                // message is "Error in base64Encode" followed directly by the inner message.
                throw new Exception("Error in base64Encode" + ex.Message);
            }
        }

        #endregion
    }
}
