using DorsaTra.TorlaLor;

using System;
using System.Windows.Forms;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Janela principal da retaguarda (Program.Main sem argumento): as telas de cadastro e configuração que só ela abre,
    /// login/logoff, conexão e ambiente, como o frmMenuCaixa (que é cópia dela) faz.
    /// </summary>
    public partial class frmMenuBar : frmBase
    {
        public frmMenuBar()
        {
            InitializeComponent();
        }

        private void frmMenuBar_Load(object sender, EventArgs e)
        {
            barVersao.Caption = SydeLix.InformacaoSistema.GetVersionDllString();

            AtualizaAmbiente();
            Login();
        }

        private void barButtonItemSair_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sem usuário logado nenhuma tela abre.
        /// </summary>
        private bool UsuarioLogado()
        {
            if (Model.Ambiente.usuarioLogado != null && Model.Ambiente.usuarioLogado.Id != 0)
                return true;

            TorlaLorError.Show("USUARIO NÃO ESTA LOGADO, POR FAVOR REALIZE O LOGIN");
            return false;
        }

        private void barButtonItemMdiParent_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (!UsuarioLogado())
                    return;

                // A Tag traz o nome de uma tela do namespace DorsaTra.WeldeVan.Forms, aberta como filha MDI.
                var tag = (e.Item as DevExpress.XtraBars.BarButtonItem)?.Tag;

                if (tag == null)
                    return;

                var telaPesquisa = System.Type.GetType("DorsaTra.WeldeVan.Forms." + tag.ToString());

                if (telaPesquisa != null)
                {
                    DevExpress.XtraEditors.XtraForm formAberto = (DevExpress.XtraEditors.XtraForm)Activator.CreateInstance(telaPesquisa);
                    formAberto.MdiParent = this;
                    formAberto.Show();
                }
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        private void barButtonItemConfiguracaoGeral_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!UsuarioLogado())
                return;

            frmConfiguracaoGeral _frmConfiguracaoGeral = new frmConfiguracaoGeral();

            if (_frmConfiguracaoGeral.ShowDialog() == DialogResult.OK)
                Model.Startup.ConfigurarAmbiente();
        }

        private void barBackupSql_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (!UsuarioLogado())
                    return;

                ZenreLin.frmBackupBancoDados _frmBackupBancoDados = new ZenreLin.frmBackupBancoDados();
                _frmBackupBancoDados.ShowDialog();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void barButtonItemLogOff_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Model.Ambiente.usuarioLogado = null;
            Model.Ambiente.empresaLogado = null;

            barUsuario.Caption = null;
            barEmpresa.Caption = null;

            Login();
        }

        private void barButtonItem_Login_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Login();
        }

        private void barButtonItemConfiguraDB_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ZenreLin.frmConfigDb frmConfiguracao = new ZenreLin.frmConfigDb();

                if (frmConfiguracao.ShowDialog() != DialogResult.OK)
                    return;

                AtualizaAmbiente();
                Login();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void barButtonItemSelecionarAmbiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ZenreLin.frmSetarConfig frmSetarConfiguracao = new ZenreLin.frmSetarConfig();

                if (frmSetarConfiguracao.ShowDialog() != DialogResult.OK)
                    return;

                AtualizaAmbiente();
                Login();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void barUsuario_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Login();
        }

        /// <summary>
        /// Troca de ambiente: larga usuário e empresa logados (quem chama pede o login de novo).
        /// </summary>
        private void AtualizaAmbiente()
        {
            Model.Startup.ConfigurarAmbiente();

            barAmbiente.Caption = ZenreLin.AmbienteHelper.ambienteConexao.ToUpper();
            barServidor.Caption = ZenreLin.AmbienteHelper.ambienteBancoDeDados.ToUpper();

            Model.Ambiente.usuarioLogado = null;
            Model.Ambiente.empresaLogado = null;

            barUsuario.Caption = null;
            barEmpresa.Caption = null;
        }

        private void Login()
        {
            try
            {
                frmLogin _frmLogin = new frmLogin(false);

                if (_frmLogin.ShowDialog() != DialogResult.OK)
                    return;

                Model.Startup.ConfigurarUsuario(_frmLogin.objUsuarioAutenticado.Id);
                Model.Startup.ConfigurarEmpresa(_frmLogin.objUsuarioAutenticado.IdEmpresa);

                barUsuario.Caption = Model.Ambiente.usuarioLogado.Nome.ToUpper();
                barEmpresa.Caption = Model.Ambiente.empresaLogado.Apelido.ToUpper();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }
    }
}
