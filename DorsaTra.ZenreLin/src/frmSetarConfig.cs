using System;
using System.Windows.Forms;
using DorsaTra.SydeLix;
using DorsaTra.TorlaLor;

namespace DorsaTra.ZenreLin
{
    /// <summary>
    /// Escolha do ambiente de conexão (Local/Rede/Externo) e do banco de dados (Producao/Homologacao),
    /// gravados nas chaves Ambiente e BancoDeDados da seção [ProductName] do c:\DorsaTra\DorsaTra.ini.
    /// </summary>
    public partial class frmSetarConfig : Form
    {
        public frmSetarConfig()
        {
            InitializeComponent();
        }

        private void frmSetarConfig_Load(object sender, EventArgs e)
        {
            try
            {
                cmbAmbiente.EditValue = LerConfiguracao("Ambiente");
                cmbBancoDeDados.EditValue = LerConfiguracao("BancoDeDados");
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                string ambiente = ConversaoObjetos.GetDBString(cmbAmbiente.EditValue);
                string bancoDeDados = ConversaoObjetos.GetDBString(cmbBancoDeDados.EditValue);

                if (string.IsNullOrEmpty(ambiente))
                    throw new TorlaLorError("INFORME O AMBIENTE DE CONEXÃO");
                if (string.IsNullOrEmpty(bancoDeDados))
                    throw new TorlaLorError("INFORME O BANCO DE DADOS");

                ArquivosIni.IniWriteValue(Application.ProductName, "Ambiente", ambiente, true);
                ArquivosIni.IniWriteValue(Application.ProductName, "BancoDeDados", bancoDeDados, true);

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Valor atual da chave, ou vazio quando o arquivo de configuração ainda não existe
        /// </summary>
        internal static string LerConfiguracao(string chave)
        {
            try
            {
                return ArquivosIni.IniReadValue(Application.ProductName, chave, true);
            }
            catch (TorlaLorError)
            {
                return string.Empty;
            }
        }
    }
}
