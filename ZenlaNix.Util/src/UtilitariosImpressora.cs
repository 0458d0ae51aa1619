namespace ZenlaNix.Util
{
    /// <summary>
    /// GetImpressoraPadrao e SelecionarImpressora: os de DorsaTra.SydeLix.UtilitariosImpressora.
    /// </summary>
    public class UtilitariosImpressora : DorsaTra.SydeLix.UtilitariosImpressora
    {
    }
}
