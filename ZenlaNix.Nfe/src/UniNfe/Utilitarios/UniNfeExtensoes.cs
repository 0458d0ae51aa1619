namespace ZenlaNix.Nfe.UniNfe.Utilitarios
{
    /// <summary>
    /// A sigla da UF como extensão (uf.GetUfByString()), como UniNfeNFeService chama: passa a UniNfeUtilitarios.
    /// </summary>
    public static class UniNfeExtensoes
    {
        public static Unimake.Business.DFe.Servicos.UFBrasil GetUfByString(this string uf)
        {
            return UniNfeUtilitarios.GetUfByString(uf);
        }
    }
}
