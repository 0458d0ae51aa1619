// Dublê das impressoras de dispositivo (térmicas de texto, impressão direta): tudo o que se "imprime" numa impressora é
// acrescentado a <pasta>/<nome da impressora>.txt, pasta = variável de ambiente WELDEVAN_IMPRESSORAS ou, sem ela,
// <pasta temporária>/WeldeVan-Impressoras. Compilado dentro dos dublês Vip.Printer, RawPrint e UniDanfe.
using System;
using System.IO;
using System.Text;

namespace WeldeVan.Dubles
{
    internal static class SaidaImpressora
    {
        internal static string Arquivo(string impressora)
        {
            if (string.IsNullOrEmpty(impressora))
                throw new ArgumentException("Impressora não informada.", nameof(impressora));

            string pasta = Environment.GetEnvironmentVariable("WELDEVAN_IMPRESSORAS");
            if (string.IsNullOrEmpty(pasta))
                pasta = Path.Combine(Path.GetTempPath(), "WeldeVan-Impressoras");
            Directory.CreateDirectory(pasta);

            // Nomes de impressora compartilhada (\\servidor\fila) viram um nome de arquivo só.
            return Path.Combine(pasta, impressora.Replace('/', '_').Replace('\\', '_') + ".txt");
        }

        internal static void Acrescentar(string impressora, byte[] dados)
        {
            using (var arquivo = new FileStream(Arquivo(impressora), FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                arquivo.Write(dados, 0, dados.Length);
        }

        internal static void Acrescentar(string impressora, string texto)
        {
            Acrescentar(impressora, new UTF8Encoding(false).GetBytes(texto));
        }
    }
}
