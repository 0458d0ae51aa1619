namespace ZenlaNix.Util
{
    /// <summary>
    /// A tela de espera de frmBase: a de DorsaTra.SydeLix.
    /// </summary>
    public class frmWait : DorsaTra.SydeLix.frmWait
    {
    }
}
