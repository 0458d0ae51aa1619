using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Forms;
using DorsaTra.WeldeVan.Model;
using DorsaTra.ZenreLin;
using WeldeVan.Dubles;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // A tela de contas (frmLancamentoConta) aberta pelo item "Contas" do frmMenuCaixa, logado e com o turno aberto. A
    // impressora do caixa é de texto: o dublê escreve em $WELDEVAN_IMPRESSORAS/<impressora>.txt.
    public class TelasContaTests : Telas
    {
        readonly string impressora = "caixa-" + Guid.NewGuid().ToString("N");
        readonly frmLancamentoConta tela;

        public TelasContaTests()
        {
            new ConfiguracaoEstacao { Estacao = UtilitariosSistema.GetTerminalName(), ImpressoraCaixa = impressora, TipoImpressao = (int)Ambiente.TipoImpressao.ESCPOS80mm }.Gravar();
            var mesa = new TipoConta { Codigo = 1, Nome = "MESA", TaxaServico = 10, TipoTaxa = "P" };
            mesa.Gravar();
            DbHelper.ExecutaComando($"UPDATE ConfiguracaoSistema SET IdTipoContaPadrao = {mesa.Id}, ImprimirEncerramento = 1, AcumulaFormaPagamento = 1");
            DbHelper.ExecutaComando("INSERT INTO Usuario (Nome, Login) VALUES ('GARCOM', 'GARCOM')");

            // O frmMenuCaixa como o Program.Main ("caixa") o cria; o login é cancelado e o usuário posto como o login o põe.
            var menu = new frmMenuCaixa();
            Com(menu.Show, login => Campo<SimpleButton>(login, "btnCancelar").PerformClick());
            Startup.ConfigurarUsuario(1);
            Startup.ConfigurarEmpresa(1);
            new Turno().AbrirEncerrarTurno(Ambiente.usuarioLogado);
            new Produto { Codigo = "1", Nome = "PRATO", Preco = 25.00M, IdGrupo = 1 }.Gravar();
            new Produto { Codigo = "2", Nome = "SUCO", Preco = 8.00M, IdGrupo = 1 }.Gravar();
            new Produto { Codigo = "9", Nome = "DIVERSOS", SolicitaValor = true, IdGrupo = 1 }.Gravar();
            ((BarButtonItem)typeof(frmMenuCaixa).GetField("barButtonItem14", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu)).PerformClick();
            tela = Application.OpenForms.OfType<frmLancamentoConta>().Single();
        }

        string Impresso() => File.ReadAllText(SaidaImpressora.Arquivo(impressora));

        static void Enter(Form f, string campo) => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(Campo<Control>(f, campo), new object[] { new KeyEventArgs(Keys.Enter) });

        internal static void Digitar(Form f, string campo, object valor)
        {
            Preencher(f, (campo, valor));
            Enter(f, campo);
        }

        // Resposta ao frmGetConta: Enter no tipo padrão, depois o código da conta.
        internal static Action<Form> Conta(string codigo) => f =>
        {
            Enter(f, "txtIdTipoConta");
            Digitar(f, "txtCodigoConta", codigo);
        };

        // Lança o produto na conta aberta da tela: código e quantidade com Enter; devolve as mensagens.
        internal static List<string> Lancar(Form tela, string produto, decimal quantidade, params Action<Form>[] respostas)
        {
            Preencher(tela, ("txtCodigoProduto", produto));
            return Com(() => Digitar(tela, "txtQuantidade", quantidade), respostas);
        }

        static IEnumerable<object[]> Colunas(string tabela, params string[] colunas) =>
            Linhas(tabela).Rows.Cast<DataRow>().Select(r => colunas.Select(c => r[c]).ToArray());

        [Fact]
        public void ContaLancadaCanceladaTransferidaFechadaEReaberta()
        {
            // Sem turno aberto a conta não é aberta.
            new Turno().AbrirEncerrarTurno(Ambiente.usuarioLogado);
            Assert.Contains("CAIXA DEVE ESTAR ABERTO", Assert.Single(Clicar(tela, "btnConta", Conta("10"))));
            Assert.Empty(Linhas("RestauranteConta").Rows);
            new Turno().AbrirEncerrarTurno(Ambiente.usuarioLogado);

            Clicar(tela, "btnConta", Conta("10"));
            Lancar(tela, "1", 2);
            Lancar(tela, "2", 3);
            Lancar(tela, "9", 1, diversos =>
            {
                Preencher(diversos, ("txtDescricao", "ROLHA"));
                Digitar(diversos, "txtValor", 15m);
            });
            Assert.Contains("PRODUTO NÃO CADASTRADO", Assert.Single(Lancar(tela, "77", 1)));
            Assert.Equal(89.00M, Valor(tela, "lblTotal"));

            Focar(tela, "Nome", "SUCO");
            Assert.Equal(new[] { "CONFIRMA O CANCELAMENTO DOS ITENS SELECIONADOS?" }, Clicar(tela, "btnCancelarItens"));
            Focar(tela, "Nome", "PRATO");
            Clicar(tela, "btnTransferirItens", Conta("11"));
            // O timer que responde a uma janela não volta a disparar enquanto a resposta roda (Mono): as janelas que
            // se abrem dentro dela são respondidas por outro Com.
            Clicar(tela, "btnAlterarDados", dados =>
            {
                Preencher(dados, ("txtQuantidadePessoas", 4));
                var garcom = Campo<ButtonEdit>(dados, "txtIdGarcon");
                Com(() => garcom.PerformClick(garcom.Properties.Buttons[0]), Escolher("Nome", "GARCOM"));
                Com(() => Enter(dados, "txtIdCliente"));
            });
            Assert.Equal("GARCOM", Valor(tela, "lblGarcom"));

            Clicar(tela, "btnFechar");
            Assert.Equal("FECHADA", Valor(tela, "lblStatus"));
            Assert.Contains("CONTA: 10", Impresso());
            Assert.Matches(@"TOTAL\.+ +16,50", Impresso());
            Clicar(tela, "btnReabrir");
            Focar(tela, "Nome", "ROLHA");
            Clicar(tela, "btnCancelarItens");

            Clicar(tela, "btnConta", Conta("11"));
            Assert.Equal(50.00M, Valor(tela, "lblTotal"));
            Clicar(tela, "btnCancelarConta");

            Assert.Equal(new[] { new object[] { "10", 1L, 4L, 2L, 0.00M }, new object[] { "11", 5L, 1L, 0L, 50.00M } },
                Colunas("RestauranteConta", "Codigo", "IdStatus", "QuantidadePessoas", "IdGarcom", "Total"));
            Assert.Equal(new[] { new object[] { 2L, "PRATO", 50.00M, false }, new object[] { 1L, "SUCO", 24.00M, true }, new object[] { 1L, "ROLHA", 15.00M, true } },
                Colunas("RestauranteContaItem", "IdConta", "Nome", "Total", "Cancelado"));
        }

        [Fact]
        public void ContaRecebidaComTrocoEmValeEOutraSemTroco()
        {
            Clicar(tela, "btnConta", Conta("20"));
            Lancar(tela, "1", 2);
            Clicar(tela, "btnReceber", recebimento =>
            {
                Com(() => Digitar(recebimento, "txtCartao", 30m), Escolher("Nome", "VISA CRÉDITO"));
                Com(() => Digitar(recebimento, "txtDinheiro", 40m), troco => Campo<SimpleButton>(troco, "btnVale").PerformClick());
            });
            Assert.Equal("ENCERRADA", Valor(tela, "lblStatus"));

            Clicar(tela, "btnConta", Conta("21"));
            Lancar(tela, "2", 1);
            object saldoReaberto = null;
            Clicar(tela, "btnReceber", recebimento =>
            {
                Digitar(recebimento, "txtDinheiro", 5m);
                Digitar(recebimento, "txtDinheiro", -5m);
                saldoReaberto = Valor(recebimento, "lblSaldo");
                Digitar(recebimento, "txtDinheiro", 8.80m);
            });
            Assert.Equal(8.80M, saldoReaberto);

            Assert.Equal(new[] { new object[] { "20", 3L, 15.00M, 2L, 0.00M }, new object[] { "21", 3L, 0.00M, 0L, 0.00M } },
                Colunas("RestauranteConta", "Codigo", "IdStatus", "ValorTroco", "TipoTroco", "Saldo"));
            Assert.Equal(new[] { new object[] { 1L, 2L, 1L, 30.00M }, new object[] { 1L, 1L, 0L, 40.00M }, new object[] { 2L, 1L, 0L, 8.80M } },
                Colunas("RestauranteContaRecebimento", "IdConta", "IdFormaPagamento", "IdFormaPagamentoItem", "Valor"));
            string impresso = Impresso();
            Assert.Equal(2, Regex.Matches(impresso, "EXTRATO RECEBIMENTO").Count);
            Assert.Contains("VISA CR", impresso);
            Assert.Matches(@"VALE[\s\S]*CONTA: 20[\s\S]*15,00", impresso);
            Assert.Equal((-2M, -1M), (new ProdutoEstoque().Consultar(1, 1).Saldo, new ProdutoEstoque().Consultar(2, 1).Saldo));
        }
    }
}
