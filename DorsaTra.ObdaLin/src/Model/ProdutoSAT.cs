/*
 * Plain data holder for one sale line; nothing here computes totals or checks that BaseIcm,
 * AliquotaIcm and ValorIcm agree.
 */
namespace DorsaTra.ObdaLin.Model
{
    /// <summary>
    /// One sale item with its tax classification and per-item tax codes. Quantidade, PrecoUnitario,
    /// Desconto and OutrosAcrescimos are all decimals.
    /// </summary>
    public class ProdutoSAT
    {
        #region Itens (Produtos)

        public string Codigo { get; set; }

        public string Nome { get; set; }

        public string ClassificacaoFiscal { get; set; }

        /// <summary>
        /// Per-item CFOP, kept apart from the issuer's CfopVenda; nothing here copies one into the
        /// other.
        /// </summary>
        public long Cfop { get; set; }

        public string Unidade { get; set; }

        public decimal Quantidade { get; set; }

        public decimal PrecoUnitario { get; set; }

        public decimal Desconto { get; set; }

        public decimal OutrosAcrescimos { get; set; }

        public long OrigemMercadoria { get; set; }

        /// <summary>
        /// Tax situation codes are strings, unlike the numeric OrigemMercadoria and Cfop, so any
        /// leading zeros stay as given.
        /// </summary>
        public string CstIcm { get; set; }

        public decimal AliquotaIcm { get; set; }

        public decimal BaseIcm { get; set; }

        public decimal ValorIcm { get; set; }

        public string CstPis { get; set; }

        public string CstCofins { get; set; }

        public string CstIpi { get; set; }

        public string DadosAdicionais { get; set; }

        #endregion
    }
}
