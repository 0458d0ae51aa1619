namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Base das telas de DorsaTra.WeldeVan.Forms: é a frmBase de ZenlaNix.Nfe (espera com ShowLoading/CloseLoading,
    /// menu "Copiar Tela", KeyPreview) com o nome que as telas usam.
    /// </summary>
    public class frmBase : ZenlaNix.Nfe.frmBase
    {
    }
}
