using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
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
    // Aplicativo móvel ativo: login na API do caixa (008) e impressão do pedido do item lançado, contra o dublê
    // stubs/CaixaApi, iniciado pelo teste com o banco do teste.
    public class CaixaApiTests : Telas
    {
        static void Configurar(bool aplicativoMovel, string url, string senha)
        {
            var configuracao = new ConfiguracaoSistema().Consulta();
            configuracao.AplicativoMovelAtivo = aplicativoMovel;
            configuracao.EndPointCaixa = url;
            configuracao.Gravar();
            Ambiente.configuracaoSistema = new ConfiguracaoSistema().Consulta();
            var usuario = new Usuario().Consulta(1);
            usuario.Senha = senha;
            usuario.Gravar();
            Startup.ConfigurarUsuario(1);
            Startup.ConfigurarEmpresa(1);
        }

        // Pela tela de contas (item "Contas" do frmMenuCaixa criado como o Program.Main "caixa" o cria, login cancelado).
        [Fact]
        public void ItemLancadoPedeImpressaoNaApiDoCaixaSoComOAplicativoAtivo()
        {
            string estacao = UtilitariosSistema.GetTerminalName(), impressora = "pedidos-" + Guid.NewGuid().ToString("N");
            new ConfiguracaoEstacao { Estacao = estacao, ImprimirPedidoCaixa = true }.Gravar();
            Ambiente.configuracaoEstacao = new ConfiguracaoEstacao().ConsultaPorEstacao(estacao);

            var livre = new TcpListener(IPAddress.Loopback, 0); livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port; livre.Stop();
            string url = $"http://127.0.0.1:{porta}/";
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs/CaixaApi/bin/Debug/CaixaApiDuble.exe");
            var duble = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --porta {porta} --conexao \"{AmbienteHelper.connectionString}\" --usuario 1:certa --impressora {impressora}")
                { UseShellExecute = false, RedirectStandardOutput = true });
            var log = new StringBuilder();
            duble.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("POST")) lock (log) log.AppendLine(e.Data); };
            duble.BeginOutputReadLine();
            object pedido;
            try
            {
                for (int i = 0; i < 60 && !duble.HasExited; i++, Thread.Sleep(500))
                    try { new TcpClient("127.0.0.1", porta).Close(); break; } catch (SocketException) { }

                var menu = new frmMenuCaixa();
                Com(menu.Show, login => Campo<SimpleButton>(login, "btnCancelar").PerformClick());
                // Aplicativo desligado: nada vai à API.
                Configurar(false, url, "certa");
                new Turno().AbrirEncerrarTurno(Ambiente.usuarioLogado);
                new TipoConta { Codigo = 1, Nome = "MESA" }.Gravar();
                new Produto { Codigo = "10", Nome = "X-SALADA", Preco = 20.00M, IdGrupo = 1 }.Gravar();
                ((BarButtonItem)typeof(frmMenuCaixa).GetField("barButtonItem14", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu)).PerformClick();
                var tela = Application.OpenForms.OfType<frmLancamentoConta>().Single();
                Clicar(tela, "btnConta", f => { TelasContaTests.Digitar(f, "txtIdTipoConta", 1); TelasContaTests.Digitar(f, "txtCodigoConta", "3"); });
                Assert.Empty(TelasContaTests.Lancar(tela, "10", 2));

                // Senha errada: o login do Startup falha calado; o caixa vê a recusa do servidor ao lançar. O item fica
                // gravado, e o total da conta, na tela e no banco, acompanha os itens.
                Configurar(true, url, "errada");
                Assert.Contains("USUÁRIO OU SENHA INVÁLIDOS", Assert.Single(TelasContaTests.Lancar(tela, "10", 1)));
                Assert.Equal(60.00M, Valor(tela, "lblTotal"));
                Assert.Equal(60.00M, Linhas("RestauranteConta").Rows[0]["Total"]);

                Configurar(true, url, "certa");
                Assert.Empty(TelasContaTests.Lancar(tela, "10", 2));
                pedido = Linhas("RestauranteContaItem").Rows[2]["IdPedido"];
                string texto = File.ReadAllText(SaidaImpressora.Arquivo(impressora));
                Assert.Contains($"PEDIDO {pedido}\nCONTA: MESA 3\n2 x X-SALADA", texto.Replace("\r", ""));
            }
            finally
            {
                if (!duble.HasExited) duble.Kill();
                duble.WaitForExit();
            }
            // Cada login (do Startup e do lançamento) e o pedido de impressão, nesta ordem; nada com o aplicativo desligado.
            Assert.Equal($"POST /usuarios/login -> 401|POST /usuarios/login -> 401|POST /usuarios/login -> 200|POST /usuarios/login -> 200|POST /pedidos/{pedido}/imprimir -> 200|",
                log.ToString().Replace(Environment.NewLine, "|"));
        }
    }
}
