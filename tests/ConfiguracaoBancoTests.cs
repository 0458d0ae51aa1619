using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaTra.ZenreLin;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // configdb + configconexao gravam o c:\DorsaTra\DorsaTra.ini (c:/DorsaTra/DorsaTra.ini na pasta atual, no Mono) e o
    // DbHelper.SetarAmbiente monta a connection string com o que foi gravado.
    public class ConfiguracaoBancoTests
    {
        static void Gravar(Form form, params (string nome, object valor)[] campos)
        {
            form.Show();
            foreach (var (nome, valor) in campos)
                ((BaseEdit)form.Controls.Find(nome, true)[0]).EditValue = valor;
            ((SimpleButton)form.Controls.Find("btnGravar", true)[0]).PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        // A pasta de trabalho preparada como o scripts/iniciar.sh a prepara (scripts/preparar-pasta.sh): pastas c:\... e INI.
        internal static void PrepararPasta(string pasta)
        {
            var bash = Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../scripts/preparar-pasta.sh")}\" \"{pasta}\"") { UseShellExecute = false });
            bash.WaitForExit();
            Assert.Equal(0, bash.ExitCode);
        }

        // As duas telas gravam, na pasta preparada como a do iniciar.sh, o INI com o servidor do dublê do SQL Server e o
        // banco dado; o DbHelper.SetarAmbiente o lê e monta a conexão que os testes do banco usam. Devolve o texto do INI.
        internal static string ConfigurarBanco(string banco)
        {
            string anterior = Environment.CurrentDirectory;
            string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pasta_ini");
            PrepararPasta(pasta);
            try
            {
                Environment.CurrentDirectory = pasta;
                Gravar(new frmConfigDb(), ("txtServidorLocal", "127.0.0.1,14330"), ("txtServidorRede", "servidor\\SQL"),
                    ("txtDataBase", banco), ("txtUsuario", "UsuarioSistema"), ("txtSenha", "s3nh@"), ("chkSegurancaIntegrada", false));
                Gravar(new frmSetarConfig(), ("cmbAmbiente", "Local"), ("cmbBancoDeDados", "Homologacao"));

                Assert.True(DbHelper.SetarAmbiente());
                return File.ReadAllText("c:/DorsaTra/DorsaTra.ini");
            }
            finally
            {
                Environment.CurrentDirectory = anterior;
            }
        }

        [Fact]
        public void TelasGravamOIniQueODbHelperLe()
        {
            string ini = ConfigurarBanco("CONFIGDB");

            Assert.Equal("Data Source=127.0.0.1,14330;Initial Catalog=CONFIGDB;User ID=UsuarioSistema; Password=s3nh@", AmbienteHelper.connectionString);
            Assert.Equal("Homologacao", AmbienteHelper.ambienteBancoDeDados);
            Assert.DoesNotContain("s3nh@", ini);
        }
    }
}
