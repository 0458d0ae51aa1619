using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Model;
using DorsaTra.ZenreLin;
using WeldeVan.Dubles;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // Aplicativo móvel ativo: login na API do caixa (008) e impressão do pedido do item lançado, contra o dublê
    // stubs/CaixaApi, iniciado pelo teste com o banco do teste.
    public class CaixaApiTests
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

        [Fact]
        public void ItemSemPedidoPedeImpressaoNaApiDoCaixaSoComOAplicativoAtivo()
        {
            AmbienteHelper.connectionString = $"Data Source=127.0.0.1,14330;Initial Catalog=caixaapi_{Guid.NewGuid():N};User ID=sa; Password=x";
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
            long pedido;
            try
            {
                for (int i = 0; i < 60 && !duble.HasExited; i++, Thread.Sleep(500))
                    try { new TcpClient("127.0.0.1", porta).Close(); break; } catch (SocketException) { }

                // Aplicativo desligado: nada vai à API.
                Configurar(false, url, "certa");
                new Turno().AbrirEncerrarTurno(Ambiente.usuarioLogado);
                var conta = new Conta { IdTipoConta = 1, Codigo = "3" };
                conta.Gravar();
                var produto = new Produto { Codigo = "10", Nome = "X-SALADA", Preco = 20.00M, IdGrupo = 1 };
                produto.Gravar();
                Func<ContaItem> lancar = () => new ContaItem { IdConta = conta.Id, IdProduto = produto.Id, Preco = produto.Preco, Quantidade = 2 };
                lancar().Gravar();

                // Senha errada: o login do Startup falha calado; o caixa vê a recusa do servidor ao lançar.
                Configurar(true, url, "errada");
                Assert.Equal("USUÁRIO OU SENHA INVÁLIDOS", Assert.Throws<Exception>(() => lancar().Gravar()).Message);

                Configurar(true, url, "certa");
                var item = lancar();
                item.Gravar();
                pedido = item.IdPedido;
                string texto = File.ReadAllText(SaidaImpressora.Arquivo(impressora));
                Assert.Contains($"PEDIDO {pedido}\nCONTA: 3\n2 x X-SALADA", texto.Replace("\r", ""));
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
