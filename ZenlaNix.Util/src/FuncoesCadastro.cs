namespace ZenlaNix.Util
{
    /// <summary>
    /// Base dos Nfe_*Manager: o FuncoesCadastro de DorsaTra.ZenreLin, com o helper ZenlaNixHelper e a tabela em _tabelName.
    /// </summary>
    public class FuncoesCadastro : DorsaTra.ZenreLin.FuncoesCadastro
    {
        public FuncoesCadastro()
        {
            SetHelper(new ZenlaNixHelper());
        }

        public string _tabelName
        {
            get { return varTabela; }
        }

        public new ZenlaNixHelper Helper
        {
            get { return (ZenlaNixHelper)base.Helper; }
            set { base.Helper = value; }
        }
    }
}
