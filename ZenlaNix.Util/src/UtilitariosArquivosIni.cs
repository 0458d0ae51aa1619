using System.Windows.Forms;
using DorsaTra.SydeLix;

namespace ZenlaNix.Util
{
    public static class UtilitariosArquivosIni
    {
        /// <summary>
        /// Lê a chave na seção do programa (Application.ProductName) do DorsaTra.ini, como o configurador grava.
        /// </summary>
        public static string IniReadValue(string chave, bool configuracaoUsuario)
        {
            return ArquivosIni.IniReadValue(Application.ProductName, chave, configuracaoUsuario);
        }
    }
}
