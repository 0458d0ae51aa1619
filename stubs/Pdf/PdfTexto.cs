// Gravador de PDF de texto simples, comum aos dublês que "renderizam" documentos (DanfeSharp, Crystal Reports, o DANFSe
// da SEFAZ de mentira do Unimake) e ao conversor de DANFE do ZenlaNix.Util (FSist, que sem rede gera o PDF aqui): cada
// linha de texto vira uma linha da página (Helvetica 10, A4, 60 linhas por página). pdftotext lê o texto de volta.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WeldeVan.Dubles
{
    internal static class PdfTexto
    {
        private const int LinhasPorPagina = 60;

        internal static void Gravar(string arquivo, IList<string> linhas)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(arquivo)));
            File.WriteAllBytes(arquivo, Bytes(linhas));
        }

        /// <summary>Quebra as linhas mais longas que <paramref name="largura"/> caracteres em várias.</summary>
        internal static List<string> Quebrar(IEnumerable<string> linhas, int largura)
        {
            var quebradas = new List<string>();
            foreach (string linha in linhas)
                for (string resto = linha; ; resto = resto.Substring(largura))
                {
                    quebradas.Add(resto.Length > largura ? resto.Substring(0, largura) : resto);
                    if (resto.Length <= largura) break;
                }
            return quebradas;
        }

        internal static byte[] Bytes(IList<string> linhas)
        {
            var paginas = new List<List<string>>();
            for (int i = 0; i < linhas.Count || paginas.Count == 0; i += LinhasPorPagina)
            {
                var pagina = new List<string>();
                for (int j = i; j < linhas.Count && j < i + LinhasPorPagina; j++)
                    pagina.Add(linhas[j] ?? string.Empty);
                paginas.Add(pagina);
            }

            // Objetos: 1 catálogo, 2 árvore de páginas, 3 fonte, depois página e conteúdo de cada página.
            var objetos = new List<string> { null, null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
            var filhos = new StringBuilder();
            foreach (var pagina in paginas)
            {
                int numeroPagina = objetos.Count + 1;
                filhos.Append(numeroPagina).Append(" 0 R ");
                var conteudo = new StringBuilder("BT /F1 10 Tf 12 TL 40 800 Td\n");
                foreach (string linha in pagina)
                    conteudo.Append('(').Append(Escapar(linha)).Append(") Tj T*\n");
                conteudo.Append("ET");
                objetos.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (numeroPagina + 1) + " 0 R >>");
                objetos.Add("<< /Length " + Latin1.GetByteCount(conteudo.ToString()) + " >>\nstream\n" + conteudo + "\nendstream");
            }
            objetos[0] = "<< /Type /Catalog /Pages 2 0 R >>";
            objetos[1] = "<< /Type /Pages /Kids [" + filhos.ToString().Trim() + "] /Count " + paginas.Count + " >>";

            using (var saida = new MemoryStream())
            {
                var posicoes = new List<long>();
                Escrever(saida, "%PDF-1.4\n");
                for (int i = 0; i < objetos.Count; i++)
                {
                    posicoes.Add(saida.Length);
                    Escrever(saida, (i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
                }
                long inicioXref = saida.Length;
                var xref = new StringBuilder("xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long posicao in posicoes)
                    xref.Append(posicao.ToString("0000000000")).Append(" 00000 n \n");
                xref.Append("trailer\n<< /Size " + (objetos.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + inicioXref + "\n%%EOF\n");
                Escrever(saida, xref.ToString());
                return saida.ToArray();
            }
        }

        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        private static void Escrever(Stream saida, string texto)
        {
            byte[] bytes = Latin1.GetBytes(texto);
            saida.Write(bytes, 0, bytes.Length);
        }

        private static string Escapar(string linha)
        {
            var retorno = new StringBuilder();
            foreach (char c in linha)
            {
                if (c == '(' || c == ')' || c == '\\')
                    retorno.Append('\\').Append(c);
                else if (c < ' ')
                    retorno.Append(' ');
                else
                    retorno.Append(c > 'ÿ' ? '?' : c);
            }
            return retorno.ToString();
        }
    }
}
