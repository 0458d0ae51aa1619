namespace System
{
    /// <summary>
    /// Teste de vazio que o ZenlaNix.Nfe chama como System.ObjectExtensions.IsNullOrEmpty(valor, true).
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Vazio quando null, DBNull ou texto em branco; com zeroEhVazio, o número 0 também.
        /// </summary>
        public static bool IsNullOrEmpty(object valor, bool zeroEhVazio)
        {
            if (ZenlaNix.Util.UtilitariosConversao.IsNullOrEmpty(valor))
                return true;

            return zeroEhVazio && !(valor is string) && DorsaTra.SydeLix.ConversaoObjetos.GetDBDecimal(valor) == 0;
        }
    }
}
