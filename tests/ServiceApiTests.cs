using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DorsaTra.WeldeVan.Services.Api;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // Pedido inexistente na API do caixa, contra um HttpListener do próprio teste; o login recusado e aceito e o pedido
    // impresso, contra o dublê da API, estão em CaixaApiTests.
    public class ServiceApiTests
    {
        static string Servir(Func<HttpListenerRequest, (int, string)> responder, out HttpListener listener)
        {
            var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
            int porta = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            var prefixo = $"http://127.0.0.1:{porta}/";
            listener = new HttpListener();
            listener.Prefixes.Add(prefixo);
            listener.Start();
            var lis = listener;
            new Thread(() =>
            {
                while (lis.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = lis.GetContext(); } catch { return; }
                    var (status, resposta) = responder(ctx.Request);
                    var bytes = Encoding.UTF8.GetBytes(resposta);
                    ctx.Response.StatusCode = status;
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return prefixo;
        }

        [Fact]
        public void ImpressaoDePedidoInexistenteFalha()
        {
            var url = Servir(req => req.Url.AbsolutePath == "/usuarios/login"
                ? (200, "{\"autenticado\":true,\"token\":\"t\"}") : (404, "{}"), out var listener);
            try
            {
                var api = new ServiceApi(1, "certa", url);
                Assert.Equal("Pedido não cadastrado", Assert.Throws<Exception>(() => new Pedido(api).ImprimirPedido(9)).Message);
            }
            finally { listener.Stop(); }
        }
    }
}
