namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Base of the DorsaTra.WeldeVan.Forms screens: ZenlaNix.Nfe.frmBase (wait form through ShowLoading/CloseLoading,
    /// the "Copiar Tela" menu, KeyPreview) under the name the screens use.
    /// </summary>
    public class frmBase : ZenlaNix.Nfe.frmBase
    {
    }
}
