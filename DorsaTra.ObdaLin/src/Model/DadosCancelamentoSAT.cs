namespace DorsaTra.ObdaLin.Model
{
    /// <summary>
    /// What CancelarUltimaVenda sends to the device: the activation code, the key of the coupon
    /// being cancelled ("CFe" + 44 digits, as the sale returned it), and the ide group of the
    /// CFeCanc (software house CNPJ, signAC and cash register).
    /// </summary>
    public class DadosCancelamentoSAT
    {
        public string CodigoAtivacao { get; set; }
        public string ChaveAcesso { get; set; }
        public string CnpjEmitente { get; set; }
        public string Certificado { get; set; }
        public int NumeroCaixa { get; set; }
    }
}
