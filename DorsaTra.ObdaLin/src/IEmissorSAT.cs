/*
 * Defines the contract for a SAT emitter. Each operation returns the device's raw string reply,
 * and TratarRetorno turns such a reply into a RetornoSAT.
 */
using DorsaTra.ObdaLin.Model;

namespace DorsaTra.ObdaLin.Sat
{
    public interface IEmissorSAT
    {
        string EnviarDadosVenda(DadosVendaSAT dadosVenda);

        string CancelarUltimaVenda(DadosCancelamentoSAT dadosCancelamento);

        string TesteFimAFim(DadosVendaSAT dadosVenda);

        string ConsultarSAT();

        string ConsultarStatusOperacional(string codigoAtivacao);

        string ExtrairLogs(string codigoAtivacao);
        string AssociarAssinatura(string codigoAtivacao, string cnpjs, string assinaturaCnpjs);
        /// <summary>
        /// tipoFuncao uses TipoFuncaoSat numbering, not CodigoFuncaoSat.
        /// </summary>
        RetornoSAT TratarRetorno(string retornoSat, Ambiente.TipoFuncaoSat tipoFuncao);
    }
}
