// Dublê da SEFAZ (inalcançável): a pasta onde a SEFAZ de mentira guarda o que autorizou — notas com protocolo,
// eventos, inutilizações, NFS-e — e os contadores (protocolos, NSU, números de NFS-e). Fica em $WELDEVAN_SEFAZ ou,
// sem a variável, em <temp>/WeldeVan-Sefaz. Um arquivo de trava serializa os pedidos entre processos.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Unimake.Business.DFe.Servicos
{
    internal static class Armazem
    {
        static readonly object TravaLocal = new object();

        internal static string Pasta
        {
            get
            {
                string pasta = Environment.GetEnvironmentVariable("WELDEVAN_SEFAZ");
                return string.IsNullOrEmpty(pasta) ? Path.Combine(Path.GetTempPath(), "WeldeVan-Sefaz") : pasta;
            }
        }

        static string Subpasta(string sub) => Directory.CreateDirectory(Path.Combine(Pasta, sub)).FullName;

        static string Caminho(string sub, string nome) => Path.Combine(Subpasta(sub), nome);

        internal static void Gravar(string sub, string nome, string conteudo) => File.WriteAllText(Caminho(sub, nome), conteudo);

        internal static string Ler(string sub, string nome)
        {
            string arquivo = Caminho(sub, nome);
            return File.Exists(arquivo) ? File.ReadAllText(arquivo) : null;
        }

        internal static bool Existe(string sub, string nome) => File.Exists(Caminho(sub, nome));

        /// <summary>Nomes dos arquivos da subpasta que casam com o padrão, em ordem.</summary>
        internal static IEnumerable<string> Listar(string sub, string padrao) =>
            Directory.GetFiles(Subpasta(sub), padrao).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal);

        /// <summary>O próximo número do contador (começa em 1).</summary>
        internal static long Proximo(string contador)
        {
            string texto = Ler("contadores", contador + ".txt");
            long numero = (texto == null ? 0 : long.Parse(texto)) + 1;
            Gravar("contadores", contador + ".txt", numero.ToString());
            return numero;
        }

        /// <summary>Protocolo de 15 dígitos: 1, código da UF, ano com dois dígitos e sequência de 10.</summary>
        internal static string Protocolo(UFBrasil uf) =>
            "1" + ((int)uf).ToString("00") + DateTime.Now.ToString("yy") + Proximo("protocolo").ToString("0000000000");

        /// <summary>Põe o documento na distribuição de DF-e: um NSU novo, para cada CNPJ/CPF interessado.</summary>
        internal static void Distribuir(string sub, string nome, IEnumerable<string> interessados)
        {
            var lista = interessados.Where(i => !string.IsNullOrEmpty(i)).Distinct().ToList();
            if (lista.Count == 0)
                return;
            string linha = Proximo("nsu").ToString("000000000000000") + ";" + string.Join(",", lista) + ";" + sub + "/" + nome;
            File.AppendAllLines(Caminho("", "distribuicao.txt"), new[] { linha });
        }

        /// <summary>Os documentos distribuídos a um CNPJ, em ordem de NSU: (NSU, subpasta/arquivo).</summary>
        internal static List<Tuple<string, string>> DistribuidosPara(string cnpj)
        {
            string arquivo = Caminho("", "distribuicao.txt");
            if (!File.Exists(arquivo))
                return new List<Tuple<string, string>>();
            return File.ReadAllLines(arquivo).Select(l => l.Split(';')).Where(c => c[1].Split(',').Contains(cnpj))
                .Select(c => Tuple.Create(c[0], c[2])).ToList();
        }

        /// <summary>Trava a pasta (neste processo e entre processos) durante o atendimento de um pedido.</summary>
        internal static IDisposable Travar()
        {
            Monitor.Enter(TravaLocal);
            string arquivo = Caminho("", ".trava");
            for (int tentativa = 0; ; tentativa++)
            {
                try
                {
                    var trava = new FileStream(arquivo, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    return new Liberacao(trava);
                }
                catch (IOException) when (tentativa < 200)
                {
                    Thread.Sleep(50);
                }
                catch
                {
                    Monitor.Exit(TravaLocal);
                    throw;
                }
            }
        }

        sealed class Liberacao : IDisposable
        {
            readonly FileStream trava;
            internal Liberacao(FileStream trava) { this.trava = trava; }
            public void Dispose()
            {
                trava.Dispose();
                Monitor.Exit(TravaLocal);
            }
        }
    }
}
