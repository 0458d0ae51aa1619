using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DorsaTra.WeldeVan.Forms;
using DorsaTra.WeldeVan.Model;
using DorsaTra.ZenreLin;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // As janelas principais de Program.Main depois da licença: "caixa" (frmMenuCaixa) e sem argumento (frmMenuBar).
    public class InicioTests : Telas
    {
        public InicioTests()
        {
            var admin = new Usuario().Consulta(1);
            admin.Senha = "s3nh@";
            admin.Gravar();
        }

        static BarItem Item(Form tela, string nome) =>
            (BarItem)tela.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tela);

        static string Legenda(Form tela, string nome) => Item(tela, nome).Caption;

        // Resposta ao frmLogin: tenta as senhas dadas, uma após a outra, com o login ADMIN; sem senha, cancela. Os cliques
        // vão para a fila do login, para que a mensagem de senha inválida seja respondida fora do Tick que a provocou.
        static Action<Form> Entrar(params string[] senhas) => login => login.BeginInvoke((Action)(() =>
        {
            Assert.IsType<frmLogin>(login);
            foreach (string senha in senhas)
            {
                Preencher(login, ("txtLogin", "ADMIN"), ("txtSenha", senha));
                Campo<SimpleButton>(login, "btnEntrar").PerformClick();
            }
            if (senhas.Length == 0)
                Campo<SimpleButton>(login, "btnCancelar").PerformClick();
        }));

        [Fact]
        public void CaixaPedeLoginMostraUsuarioEmpresaEAmbienteELogOffRecusaTelas()
        {
            var menu = new frmMenuCaixa();
            var mensagens = Com(menu.Show, Entrar("errada", "s3nh@"));

            Assert.Equal(new[] { "USUÁRIO OU SENHA INVÁLIDOS" }, mensagens);
            Assert.Equal(new[] { "ADMINISTRADOR", "EMPRESA", "LOCAL", "HOMOLOGACAO", SydeLix.InformacaoSistema.GetVersionDllString() },
                new[] { "barUsuario", "barEmpresa", "barAmbiente", "barServidor", "barVersao" }.Select(n => Legenda(menu, n)));

            // LogOff pede o login de novo (cancelado); o status "ambiente" troca para produção e pede o login (cancelado).
            Com(Item(menu, "barButtonItem18").PerformClick, Entrar());
            Com(Item(menu, "barServidor").PerformClick,
                config => { Preencher(config, ("cmbBancoDeDados", "Producao")); Campo<SimpleButton>(config, "btnGravar").PerformClick(); }, Entrar());
            Assert.Equal(new[] { "", "", "PRODUCAO" }, new[] { "barUsuario", "barEmpresa", "barServidor" }.Select(n => Legenda(menu, n)));
            Assert.True(Ambiente.ambienteProducao);

            Assert.Equal(new[] { "USUARIO NÃO ESTA LOGADO, POR FAVOR REALIZE O LOGIN" }, Com(Item(menu, "barButtonItem54").PerformClick));
            Assert.Empty(menu.MdiChildren);

            Item(menu, "barButtonItem2").PerformClick();
            Assert.True(menu.IsDisposed);
        }

        [Fact]
        public void RetaguardaAbreCadaTelaPelosSeusItensDepoisDoLogin()
        {
            var menu = new frmMenuBar();
            Com(menu.Show, Entrar());
            Assert.Equal(new[] { "USUARIO NÃO ESTA LOGADO, POR FAVOR REALIZE O LOGIN" }, Com(Item(menu, "barButtonItemEmpresa").PerformClick));
            Com(Item(menu, "barButtonItemLogin").PerformClick, Entrar("s3nh@"));
            Assert.Equal("ADMINISTRADOR", Legenda(menu, "barUsuario"));

            var abertas = new System.Collections.Generic.List<string>();
            Action<Form> fechar = dialogo => { abertas.Add(dialogo.GetType().Name); dialogo.Close(); };
            foreach (string nome in new[] { "barButtonItemEmpresa", "barButtonItemGrupoFiscal", "barButtonItemGrupoImpressao",
                "barButtonItemGrupoProduto", "barButtonItemLocalizacao", "barButtonItemSerieNotaFiscal", "barButtonItemTipoConta",
                "barButtonItemConfiguracaoEstacao" })
                Assert.Empty(Com(Item(menu, nome).PerformClick));
            foreach (string nome in new[] { "barButtonItemConfiguracaoGeral", "barBackupSql", "barButtonItemConfiguraDB", "barButtonItemSelecionarAmbiente" })
                Com(Item(menu, nome).PerformClick, fechar);

            Assert.Equal(new[] { "frmEmpresa", "frmGrupoFiscal", "frmGrupoImpressao", "frmGrupoProduto", "frmLocalizacao", "frmSerieNotaFiscal",
                "frmTipoContaPesquisa", "frmConfiguracaoEstacao", "frmConfiguracaoGeral", "frmBackupBancoDados", "frmConfigDb", "frmSetarConfig" },
                menu.MdiChildren.Select(f => f.GetType().Name).Concat(abertas));

            Item(menu, "barButtonItemSair").PerformClick();
            Assert.True(menu.IsDisposed);
        }
    }
}
