using System.Reflection;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Informações do sistema em execução
    /// </summary>
    public static class InformacaoSistema
    {
        /// <summary>
        /// Versão do programa em execução (o .exe; na falta dele, esta DLL), ex.: "1.0.0.0"
        /// </summary>
        public static string GetVersionDllString()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return assembly.GetName().Version.ToString();
        }
    }
}
