namespace ZenlaNix.Util
{
    public static class UtilitariosArquivo
    {
        /// <summary>
        /// true enquanto outro processo tem o arquivo aberto (arquivo inexistente: false).
        /// </summary>
        public static bool ChecarSeEstaEmUso(string fileName)
        {
            return DorsaTra.SydeLix.Utilitarios.ChecaSeArquivoEstaEmUso(fileName);
        }
    }
}
