namespace ZenlaNix.Util
{
    /// <summary>
    /// VerificaSeProcessoEstaEmExecucao e os demais: os de DorsaTra.SydeLix.UtilitariosSistema.
    /// </summary>
    public class UtilitariosSistema : DorsaTra.SydeLix.UtilitariosSistema
    {
    }
}
