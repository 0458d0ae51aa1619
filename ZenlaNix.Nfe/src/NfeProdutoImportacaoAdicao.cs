/*
 * Plain data holder for one addition of an import declaration on an item: addition number, code
 * and manufacturer code.
 */
namespace ZenlaNix.Nfe
{
    public class NfeProdutoImportacaoAdicao
    {
        #region Properties

        public string NumeroAdicao { get; set; }


        public string Codigo { get; set; }


        public string CodigoFabricante { get; set; }


        #endregion Properties
        public NfeProdutoImportacaoAdicao()
        {
        }
    }

}
