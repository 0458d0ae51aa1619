using System;
using System.Text;
using System.Windows.Forms;
using DorsaTra.SydeLix;
using DorsaTra.TorlaLor;

namespace DorsaTra.ZenreLin
{
    /// <summary>
    /// Configuração do banco de dados: servidores de cada ambiente, banco, usuário e senha (gravados criptografados),
    /// segurança integrada e arquivo MDF, nas chaves da seção [ProductName] do c:\DorsaTra\DorsaTra.ini que o
    /// DbHelper.GetConnectionString lê.
    /// </summary>
    public partial class frmConfigDb : Form
    {
        public frmConfigDb()
        {
            InitializeComponent();
        }

        private void frmConfigDb_Load(object sender, EventArgs e)
        {
            try
            {
                txtServidorLocal.EditValue = frmSetarConfig.LerConfiguracao("ServidorLocal");
                txtServidorRede.EditValue = frmSetarConfig.LerConfiguracao("ServidorRede");
                txtServidorExterno.EditValue = frmSetarConfig.LerConfiguracao("ServidorExterno");
                txtDataBase.EditValue = frmSetarConfig.LerConfiguracao("DataBase");
                txtUsuario.EditValue = ConversaoObjetos.Descriptografar(frmSetarConfig.LerConfiguracao("Usuario"));
                txtSenha.EditValue = ConversaoObjetos.Descriptografar(frmSetarConfig.LerConfiguracao("Senha"));
                chkSegurancaIntegrada.Checked = ConversaoObjetos.GetDBBool(frmSetarConfig.LerConfiguracao("SegurancaIntegrada"));
                chkUtilizarArquivoMdf.Checked = ConversaoObjetos.GetDBBool(frmSetarConfig.LerConfiguracao("UtilizarArquivoMFD"));
                txtArquivoMdf.EditValue = frmSetarConfig.LerConfiguracao("ArquivoMFD");
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void ValidarDados()
        {
            TorlaLorError erros = new TorlaLorError();
            if (string.IsNullOrEmpty(txtServidorLocal.Text) && string.IsNullOrEmpty(txtServidorRede.Text) && string.IsNullOrEmpty(txtServidorExterno.Text))
                erros.SetMesagem("INFORME O SERVIDOR");
            if (string.IsNullOrEmpty(txtDataBase.Text))
                erros.SetMesagem("INFORME O BANCO DE DADOS");
            if (!chkSegurancaIntegrada.Checked && string.IsNullOrEmpty(txtUsuario.Text))
                erros.SetMesagem("INFORME O USUÁRIO");
            if (chkUtilizarArquivoMdf.Checked && string.IsNullOrEmpty(txtArquivoMdf.Text))
                erros.SetMesagem("INFORME O ARQUIVO MDF");
            if (erros.ContemErros)
                throw erros;
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                ValidarDados();

                string secao = Application.ProductName;
                ArquivosIni.IniWriteValue(secao, "ServidorLocal", txtServidorLocal.Text, true);
                ArquivosIni.IniWriteValue(secao, "ServidorRede", txtServidorRede.Text, true);
                ArquivosIni.IniWriteValue(secao, "ServidorExterno", txtServidorExterno.Text, true);
                ArquivosIni.IniWriteValue(secao, "DataBase", txtDataBase.Text, true);
                ArquivosIni.IniWriteValue(secao, "Usuario", ConversaoObjetos.Criptografar(txtUsuario.Text), true);
                ArquivosIni.IniWriteValue(secao, "Senha", ConversaoObjetos.Criptografar(txtSenha.Text), true);
                ArquivosIni.IniWriteValue(secao, "SegurancaIntegrada", chkSegurancaIntegrada.Checked ? "1" : "0", true);
                ArquivosIni.IniWriteValue(secao, "UtilizarArquivoMFD", chkUtilizarArquivoMdf.Checked ? "1" : "0", true);
                ArquivosIni.IniWriteValue(secao, "ArquivoMFD", txtArquivoMdf.Text, true);

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        /// <summary>
        /// Testa a conexão com cada servidor informado, com os dados da tela (ainda não gravados)
        /// </summary>
        private void btnTestar_Click(object sender, EventArgs e)
        {
            string connectionStringAtual = AmbienteHelper.connectionString;
            try
            {
                ValidarDados();

                StringBuilder resultado = new StringBuilder();
                TestarServidor(resultado, "LOCAL", txtServidorLocal.Text);
                TestarServidor(resultado, "REDE", txtServidorRede.Text);
                TestarServidor(resultado, "EXTERNO", txtServidorExterno.Text);
                TorlaLorError.Show(resultado.ToString());
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
            finally
            {
                AmbienteHelper.connectionString = connectionStringAtual;
            }
        }

        private void TestarServidor(StringBuilder resultado, string ambiente, string servidor)
        {
            if (string.IsNullOrEmpty(servidor))
                return;

            AmbienteHelper.connectionString = DbHelper.MontaConnectionString(servidor, txtDataBase.Text, txtUsuario.Text, txtSenha.Text,
                chkUtilizarArquivoMdf.Checked, chkSegurancaIntegrada.Checked, txtArquivoMdf.Text, Application.ProductName, string.Empty);

            bool conectou = DbHelper.TestarConexaoComBanco();
            resultado.AppendLine(ambiente + " (" + servidor + "): " + (conectou ? "CONEXÃO OK" : "FALHA NA CONEXÃO"));
        }

        private void txtArquivoMdf_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                OpenFileDialog frm = new OpenFileDialog();
                frm.Filter = "Banco de dados (*.mdf)|*.mdf|Todos os arquivos (*.*)|*.*";
                if (frm.ShowDialog() != DialogResult.OK)
                    return;
                txtArquivoMdf.EditValue = frm.FileName;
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
    }
}
