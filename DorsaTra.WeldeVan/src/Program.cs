/*
 * Starts the WinForms desktop application. It sets up DevExpress localization and skins, checks
 * the licence through Auth, then picks the window from the first command-line argument. With no
 * argument the main menu runs and is kept in a static field. The arguments configdb and
 * configconexao show a configuration dialog and then exit, and caixa calls
 * Startup.ConfigurarAmbiente before running frmMenuCaixa.
 */
using System;
using System.Windows.Forms;
using DorsaTra.ZenreLin;
using DorsaTra.WeldeVan.Forms;
using DorsaTra.WeldeVan.Model;
using DorsaTra.SydeLix;
using DevExpress.XtraEditors;
using DevExpress.UserSkins;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace DorsaTra.WeldeVan
{
    static class Program
    {
        /// <summary>
        /// Set only when started without arguments; stays null in the other modes.
        /// </summary>
        public static frmMenuBar frmMenuSistema;

        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main(string[] comando)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Configuração de localização e estilos
            DevExpress.XtraEditors.Controls.Localizer.Active = new NewLocalizerDX();
            BonusSkins.Register();
            SkinManager.EnableFormSkins();
            UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");
            SkinManager.EnableMdiFormSkins();

            // Validação da licença
            var auth = new Auth();
            var autorizado = auth.ValidarLicenca("cliente-exemplo");
            if (!autorizado) {
                XtraMessageBox.Show("SUA LICENÇA DE USO DO SISTEMA VENCEU, ENTRE EM CONTATO COM O SUPORTE!");
                // Called before any message loop starts, so Main simply returns and no form opens.
                Application.Exit();
            }
            else if (comando.Length > 0)
            {
                // Matching ignores case; an unrecognized first argument opens no form.
                if (comando[0].ToLower() == "configdb")
                {
                    frmConfigDb frmConfig = new frmConfigDb();
                    frmConfig.ShowDialog();
                    Application.Exit();
                }

                if (comando[0].ToLower() == "configconexao")
                {
                    frmSetarConfig frmComp = new frmSetarConfig();
                    frmComp.ShowDialog();
                    Application.Exit();
                }

                if (comando[0].ToLower() == "caixa")
                {
                    Startup.ConfigurarAmbiente();
                    Application.Run(new frmMenuCaixa());
                }
            }
            else
            {
                frmMenuSistema = new frmMenuBar();
                Application.Run(frmMenuSistema);
            }
        }
    }
}
