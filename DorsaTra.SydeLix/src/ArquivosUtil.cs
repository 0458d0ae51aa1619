namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Utilitários de arquivos
    /// </summary>
    public static class ArquivosUtil
    {
        /// <summary>
        /// True quando o arquivo existe e está aberto por outro processo (mesma checagem de Utilitarios.ChecaSeArquivoEstaEmUso)
        /// </summary>
        public static bool ChecarSeEstaEmUso(string fileName)
        {
            return Utilitarios.ChecaSeArquivoEstaEmUso(fileName);
        }
    }
}
