/*
 * Plain data holder for the issuer: identity, four tax rates, an address and a sale CFOP, with no
 * validation and no defaults beyond the language's own.
 */
namespace DorsaTra.ObdaLin.Model
{
    /// <summary>
    /// Issuer data. The rate fields are percentages (AliquotaPis 0.65 = 0,65%).
    /// </summary>
    public class EmpresaEmitenteSAT
    {
        #region Emitente

        public string Nome { get; set; }

        public string Cnpj { get; set; }

        public string InsEstadual { get; set; }

        public decimal AliquotaPis { get; set; }

        public decimal AliquotaCofins { get; set; }

        public decimal AliquotaTributosFederais { get; set; }

        public decimal AliquotaTributosEstaduais { get; set; }

        /// <summary>
        /// Starts null and no constructor here sets it, so it must be assigned before its fields
        /// are read.
        /// </summary>
        public EnderecoSAT Endereco { get; set; }

        public long CfopVenda { get; set; }

        #endregion
    }    
}
