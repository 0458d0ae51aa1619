// Dublê do SQL Server (stubs/SqlServer): fica no lugar do servidor SQL Server que o WeldeVan usa
// pelo System.Data.SqlClient. Escuta TDS em 127.0.0.1 e guarda cada banco num arquivo SQLite.
//   SqlServerDuble --porta 14330 --dados <pasta> --esquema <script.sql> [--log]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DorsaTra.Stubs.SqlServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            int porta = 14330;
            string dados = null, esquema = null;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--porta": porta = int.Parse(args[++i]); break;
                    case "--dados": dados = args[++i]; break;
                    case "--esquema": esquema = args[++i]; break;
                    case "--log": Sessao.Log = true; break;
                }
            }
            if (dados == null || esquema == null)
            {
                Console.Error.WriteLine("uso: SqlServerDuble --porta 14330 --dados <pasta> --esquema <script.sql> [--log]");
                return 2;
            }
            Directory.CreateDirectory(dados);
            Bancos.Pasta = Path.GetFullPath(dados);
            Bancos.ScriptEsquema = File.ReadAllText(esquema);

            var ouvinte = new TcpListener(IPAddress.Loopback, porta);
            ouvinte.Start();
            Console.WriteLine($"SQL Server (dublê) em 127.0.0.1,{porta}; bancos em {Bancos.Pasta}");
            while (true)
            {
                var cliente = ouvinte.AcceptTcpClient();
                cliente.NoDelay = true;
                new Thread(new Sessao(cliente).Rodar) { IsBackground = true }.Start();
            }
        }
    }
}
