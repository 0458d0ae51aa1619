// Dublê da API do caixa (o servidor em ConfiguracaoSistema.EndPointCaixa), que 008 chama quando o aplicativo móvel está
// ativo: ServiceApi faz POST usuarios/login {idUsuario, senha} e Pedido.ImprimirPedido faz POST pedidos/{id}/imprimir com
// "Authorization: Bearer <token>". Servidor HTTP (HttpListener) em 127.0.0.1:
//   usuarios/login        -> 200 {autenticado:true, usuario:{id}, token} se o id e a senha são de um dos --usuario;
//                            senão 401 {autenticado:false, mensagem}
//   pedidos/{id}/imprimir -> 401 sem um token emitido aqui; 404 se RestaurantePedido não tem o id; 200 depois de
//                            imprimir o pedido (número, conta, itens com quantidade) na saída de impressoras
//                            (stubs/Impressoras), arquivo <impressora>.txt
// Os pedidos e itens são lidos do banco pelo dublê do SQL Server (System.Data.SqlClient, a conexão do --conexao).
// Uso: mono CaixaApiDuble.exe --conexao "Data Source=127.0.0.1,14330;Initial Catalog=X;User ID=u;Password=p"
//        --usuario 1:senha [--usuario 2:outra ...] [--porta 5080] [--impressora Caixa]
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WeldeVan.Dubles
{
    internal static class Program
    {
        private static readonly Dictionary<long, string> usuarios = new Dictionary<long, string>();
        private static readonly HashSet<string> tokens = new HashSet<string>();
        private static string conexao, impressora = "Caixa";

        private static int Main(string[] args)
        {
            int porta = 5080;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string valor = args[i + 1];
                switch (args[i])
                {
                    case "--porta": porta = int.Parse(valor); break;
                    case "--conexao": conexao = valor; break;
                    case "--impressora": impressora = valor; break;
                    case "--usuario":
                        int dois = valor.IndexOf(':');
                        usuarios[long.Parse(valor.Substring(0, dois))] = valor.Substring(dois + 1);
                        break;
                    default: Console.Error.WriteLine("argumento desconhecido: " + args[i]); return 2;
                }
            }
            if (conexao == null || usuarios.Count == 0)
            {
                Console.Error.WriteLine("uso: CaixaApiDuble.exe --conexao <connection string> --usuario <id>:<senha> ... [--porta 5080] [--impressora Caixa]");
                return 2;
            }

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{porta}/");
            listener.Start();
            Console.WriteLine($"API do caixa (dublê) em http://127.0.0.1:{porta}/, impressora {impressora}");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                int status;
                object resposta;
                try
                {
                    string corpo = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    status = Atender(ctx.Request, corpo, out resposta);
                }
                catch (Exception ex)
                {
                    status = 500;
                    resposta = new { mensagem = ex.Message };
                }
                Console.WriteLine($"{ctx.Request.HttpMethod} {ctx.Request.Url.AbsolutePath} -> {status}");
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(resposta));
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        private static int Atender(HttpListenerRequest pedido, string corpo, out object resposta)
        {
            string caminho = pedido.Url.AbsolutePath.TrimEnd('/');
            if (pedido.HttpMethod == "POST" && caminho.EndsWith("/usuarios/login"))
            {
                JObject login = JObject.Parse(corpo);
                long id = (long?)login["idUsuario"] ?? 0;
                string senha = (string)login["senha"];
                if (!usuarios.TryGetValue(id, out string certa) || certa != senha)
                {
                    resposta = new { autenticado = false, mensagem = "USUÁRIO OU SENHA INVÁLIDOS" };
                    return 401;
                }
                string token = Guid.NewGuid().ToString("N");
                tokens.Add(token);
                resposta = new { autenticado = true, usuario = new { id }, token };
                return 200;
            }

            Match imprimir = Regex.Match(caminho, @"/pedidos/(\d+)/imprimir$");
            if (pedido.HttpMethod == "POST" && imprimir.Success)
            {
                string autorizacao = pedido.Headers["Authorization"] ?? "";
                if (!autorizacao.StartsWith("Bearer ") || !tokens.Contains(autorizacao.Substring(7).Trim()))
                {
                    resposta = new { mensagem = "TOKEN AUSENTE OU INVÁLIDO" };
                    return 401;
                }
                long idPedido = long.Parse(imprimir.Groups[1].Value);
                if (!ImprimirPedido(idPedido))
                {
                    resposta = new { mensagem = "PEDIDO NÃO CADASTRADO" };
                    return 404;
                }
                resposta = new { impresso = true };
                return 200;
            }

            resposta = new { mensagem = "recurso não existe: " + pedido.HttpMethod + " " + caminho };
            return 404;
        }

        // O pedido (RestaurantePedido), a conta dele (RestauranteConta + RestauranteTipoConta) e os seus itens
        // (RestauranteContaItem.IdPedido); o nome do item é o do próprio item ou, vazio, o do produto, como em ContaItem.
        private static bool ImprimirPedido(long idPedido)
        {
            var pt = new CultureInfo("pt-BR");
            var texto = new StringBuilder();
            using (var con = new SqlConnection(conexao))
            {
                con.Open();
                var cmd = new SqlCommand(@"
select tip.Nome as TipoConta, cta.Codigo
from RestaurantePedido as ped
left join RestauranteConta as cta on cta.Id = ped.IdConta
left join RestauranteTipoConta as tip on tip.Id = cta.IdTipoConta
where ped.Id = @id", con);
                cmd.Parameters.AddWithValue("@id", idPedido);
                using (var dr = cmd.ExecuteReader())
                {
                    if (!dr.Read())
                        return false;
                    texto.AppendLine($"PEDIDO {idPedido}");
                    texto.AppendLine($"CONTA: {$"{dr["TipoConta"]} {dr["Codigo"]}".Trim()}");
                }

                cmd = new SqlCommand(@"
select ite.Quantidade, ite.MeiaPorcao, ite.Observacao,
    (case when isnull(ite.Nome,'') = '' then pro.Nome else ite.Nome end) as Nome
from RestauranteContaItem as ite
left join Produto as pro on pro.Id = ite.IdProduto
where ite.IdPedido = @id
order by ite.Item", con);
                cmd.Parameters.AddWithValue("@id", idPedido);
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read())
                    {
                        // Meia porção sai como "1/2", como nas impressões de 007.
                        string quantidade = dr["MeiaPorcao"] is bool meia && meia
                            ? "1/2" : Convert.ToDecimal(dr["Quantidade"] is DBNull ? 0m : dr["Quantidade"]).ToString("0.###", pt);
                        texto.AppendLine($"{quantidade} x {dr["Nome"]}");
                        if (!string.IsNullOrWhiteSpace(dr["Observacao"] as string))
                            texto.AppendLine($"    {dr["Observacao"]}");
                    }
            }
            texto.AppendLine(new string('-', 40));
            SaidaImpressora.Acrescentar(impressora, texto.ToString());
            return true;
        }
    }
}
