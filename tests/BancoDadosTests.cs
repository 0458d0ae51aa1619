using System;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using DorsaTra.ZenreLin;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // FuncoesCadastro/DbHelper (pela Localizacao de 007) e o frmBackupBancoDados no dublê do SQL Server (127.0.0.1,14330),
    // pela conexão do INI que o frmConfigDb e o frmSetarConfig gravam (ConfiguracaoBancoTests.ConfigurarBanco).
    public class BancoDadosTests
    {
        static string Nome(DataTable t) => (string)t.Rows[0]["Nome"];

        // A inclusão, a alteração e a exclusão pela tela estão em TelasCadastroTests; aqui, o que as telas não fazem.
        [Fact]
        public void CadastroNavegaAchaOIdLivreEDesfazTransacao()
        {
            ConfiguracaoBancoTests.ConfigurarBanco("Teste" + Guid.NewGuid().ToString("N"));
            var helper = new DbHelper();
            helper.IniciarTransacao();
            var locais = new[] { "Salao", "Area externa", "Terraco" }.Select(n => new Model.Localizacao(helper) { Nome = n }).ToList();
            locais.ForEach(l => l.Gravar());
            helper.FinalizarTransacao();

            var cadastro = locais[0];
            // por Nome: Area externa (2), Salao (1), Terraco (3)
            Assert.Equal("Area externa", Nome(cadastro.Navegar(AmbienteHelper.TipoNavegacao.Primeiro, "Nome", null, 0)));
            Assert.Equal("Terraco", Nome(cadastro.Navegar(AmbienteHelper.TipoNavegacao.Proximo, "Nome", "Salao", 1)));
            Assert.Equal("Salao", Nome(cadastro.Navegar(AmbienteHelper.TipoNavegacao.Anterior, "Nome", "Terraco", 3)));
            Assert.Equal("Terraco", Nome(cadastro.Navegar(AmbienteHelper.TipoNavegacao.Ultimo, "Nome", null, 0)));

            // sem buraco, o seguinte ao último; com buraco, o primeiro livre
            Assert.Equal(4, cadastro.GetProximoRegistro("Id", null));
            cadastro.Excluir(2);
            Assert.Equal(2, cadastro.GetProximoRegistro("Id", null));

            helper.IniciarTransacao();
            new Model.Localizacao(helper) { Nome = "Cozinha" }.Gravar();
            helper.CancelarTransacao();
            helper.Dispose();
            var nomes = cadastro.PesquisaDataTable(null, "Id").Rows.Cast<DataRow>().Select(r => (string)r["Nome"]);
            Assert.Equal(new[] { "Salao", "Terraco" }, nomes);
        }

        [Fact]
        public void BackupGravaArquivoERestauracaoTrazOsDadosDeVolta()
        {
            // o frmBackupBancoDados faz o backup e a restauração do banco DORSATRA
            ConfiguracaoBancoTests.ConfigurarBanco("DORSATRA");
            string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backup", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            var local = new Model.Localizacao(new DbHelper()) { Nome = "Antes do backup " + Guid.NewGuid() };
            local.Gravar();
            var form = new frmBackupBancoDados();
            form.Show();

            ((BaseEdit)form.Controls.Find("txtPastaBackup", true)[0]).EditValue = pasta;
            Assert.StartsWith("BACKUP FINALIZADO COM SUCESSO", Assert.Single(Telas.Clicar(form, "simpleButton1")));
            string arquivo = Directory.GetFiles(pasta, "DORSATRA-*.bak").Single();

            local.Excluir(local.Id);
            Assert.Null(local.ConsultaColunaTabela(local.Id.ToString(), "Nome"));
            ((BaseEdit)form.Controls.Find("txtArquivoRestore", true)[0]).EditValue = arquivo;
            Assert.StartsWith("RESTAURAÇÃO FINALIZADA COM SUCESSO", Assert.Single(Telas.Clicar(form, "simpleButton3")));

            Assert.Equal(local.Nome, local.ConsultaColunaTabela(local.Id.ToString(), "Nome"));
            form.Close();
        }
    }
}
