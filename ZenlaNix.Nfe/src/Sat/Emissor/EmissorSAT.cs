/*
 * Fronts the SAT device drivers: the constructor turns a numeric equipment type into one
 * IEmissorSAT implementation, and every method forwards to it. For association, sale and
 * cancellation, the raw device reply goes straight to that same implementation's TratarRetorno. A
 * successful sale or cancellation also has its signed XML stored by UtilitariosSAT under the given
 * folder. Query, log, status and end-to-end test calls return the raw reply string, which callers
 * parse with TratarRetorno and the matching TipoFuncaoSat.
 */
using ZenlaNix.Nfe.Sat.Models;
using ZenlaNix.Util;
using System;
using System.Data;
using static ZenlaNix.Nfe.Sat.VariaveisSAT;

namespace ZenlaNix.Nfe.Sat.Emissor
{
    public class EmissorSAT
    {
        #region Atributos

        /// <summary>
        /// Chosen once in the constructor and never reassigned, so every call on an instance
        /// reaches the same device driver.
        /// </summary>
        IEmissorSAT emissorSAT;

        #endregion

        #region Construtores

        public EmissorSAT(long idTipoEquipamento)
        {
            // Ids of zero or below mean no equipment is configured and are rejected before the
            // cast; otherwise the long is narrowed to int and then to the enum.
            if (!(idTipoEquipamento > 0))
                throw new ZenlaNixException("Tipo de equipamento SAT não configurado.");

            TipoEquipamentoSat tipoquipamento = (TipoEquipamentoSat)(int)idTipoEquipamento;

            switch (tipoquipamento)
            {
                case TipoEquipamentoSat.Bematech:
                    emissorSAT = new EmissorSATBematech();
                    break;

                case TipoEquipamentoSat.Epson:
                    emissorSAT = new EmissorSATEpson();
                    break;

                case TipoEquipamentoSat.Elgin:
                    emissorSAT = new EmissorSATElgin();
                    break;

                // Both Elgin models share one driver, as do both Sweda models below.
                case TipoEquipamentoSat.ElginII:
                    emissorSAT = new EmissorSATElgin();
                    break;

                case TipoEquipamentoSat.SwedaSS1000:
                    emissorSAT = new EmissorSATSweda();
                    break;

                case TipoEquipamentoSat.SwedaSS2000:
                    emissorSAT = new EmissorSATSweda();
                    break;

                case TipoEquipamentoSat.Tanca:
                    emissorSAT = new EmissorSATTanca();
                    break;

                // Any value not listed, such as an id matching no enum member, throws here rather
                // than leaving the driver null.
                default:
                    throw new ZenlaNixException("Tipo de equipamento SAT não identificado.");
            }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Reports only success or failure; the reply code and message are dropped.
        /// </summary>
        public bool AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs)
        {
            string retornoSat = emissorSAT.AssociarAssinatura(codigoAtivacao, cnpjs, assinaturaCnpjs);

            RetornoSAT retorno = emissorSAT.TratarRetorno(retornoSat, TipoFuncaoSat.AssociarAssinatura);

            return retorno.EnviadoComSucesso;
        }

        public RetornoSAT CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento, string pastaArmazenamento)
        {
            string retornoSat = emissorSAT.CancelarUltimaVenda(dadosCancelamento);

            RetornoSAT retorno = emissorSAT.TratarRetorno(retornoSat, TipoFuncaoSat.CancelarUltimaVenda);

            // The XML is written only when the reply parses as successful; a failed cancellation
            // returns its RetornoSAT without touching the folder.
            if (retorno.EnviadoComSucesso)
                UtilitariosSAT.SalvarXmlCancelamento(retorno.DadosXmlAssinado, retorno.ChaveAcesso, pastaArmazenamento);

            return retorno;
        }

        public string ConsultarSAT()
        {
            return emissorSAT.ConsultarSAT();
        }

        public string ConsultarStatusOperacional(string codigoAtivacao)
        {
            return emissorSAT.ConsultarStatusOperacional(codigoAtivacao);
        }

        public RetornoSAT EnviarDadosVenda(DadosVendaSAT dadosVenda, string pastaArmazenamento)
        {
            string retornoSat = emissorSAT.EnviarDadosVenda(dadosVenda);

            RetornoSAT retorno = emissorSAT.TratarRetorno(retornoSat, TipoFuncaoSat.EnviarVenda);

            if (retorno.EnviadoComSucesso)
                UtilitariosSAT.SalvarXmlVenda(retorno.DadosXmlAssinado, retorno.ChaveAcesso, pastaArmazenamento);

            return retorno;
        }

        public string ExtrairLogs(string codigoAtivacao)
        {
            return emissorSAT.ExtrairLogs(codigoAtivacao);
        }

        /// <summary>
        /// Returns the raw reply without parsing or saving anything, unlike EnviarDadosVenda.
        /// </summary>
        public string TesteFimAFim(DadosVendaSAT dadosVenda)
        {
            return emissorSAT.TesteFimAFim(dadosVenda);
        }

        public RetornoSAT TratarRetorno(string retornoSat, TipoFuncaoSat tipoFuncao)
        {
            return emissorSAT.TratarRetorno(retornoSat, tipoFuncao);
        }

        public void EnviarListaXmlPorEmail(string emailDestinatario, string empresaNome, string emailReply, string cnpj,
                                            string pastaArmazenamento, DateTime referencia, DataTable dtItens)
        {
            throw new NotImplementedException("ESTA FUNÇÃO AINDA NÃO ESTA DISPONIVEL NESSA VERSÃO.");
        }

        #endregion
    }
}
