using System;

namespace ZenlaNix.Util
{
    /// <summary>
    /// A tela de espera: passa a DorsaTra.SydeLix.UtilitariosDevExpress.
    /// </summary>
    public static class UtilitariosDevExpress
    {
        public static void ShowLoading(Type tipoWaitForm)
        {
            DorsaTra.SydeLix.UtilitariosDevExpress.ShowLoading(tipoWaitForm);
        }

        public static void CloseLoading()
        {
            DorsaTra.SydeLix.UtilitariosDevExpress.CloseLoading();
        }

        public static void SetWaitDescription(string mensagem)
        {
            DorsaTra.SydeLix.UtilitariosDevExpress.SetWaitDescription(mensagem);
        }
    }
}
