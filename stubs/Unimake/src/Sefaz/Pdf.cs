// Dublê da SEFAZ (inalcançável): um PDF de uma página com linhas de texto (Helvetica, WinAnsi), para o DANFSe que a
// SEFAZ de mentira devolve.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Unimake.Business.DFe.Servicos
{
    internal static class Pdf
    {
        internal static byte[] Texto(IEnumerable<string> linhas)
        {
            var conteudo = new StringBuilder("BT /F1 11 Tf 14 TL 50 800 Td\n");
            foreach (string linha in linhas)
                for (string resto = linha; resto.Length > 0; resto = resto.Length > 90 ? resto.Substring(90) : "")
                {
                    string trecho = resto.Length > 90 ? resto.Substring(0, 90) : resto;
                    conteudo.Append('(').Append(trecho.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                }
            conteudo.Append("ET");
            Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
            byte[] fluxo = latin1.GetBytes(conteudo.ToString());
            string[] objetos =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + fluxo.Length + " >>\nstream\n" + latin1.GetString(fluxo) + "\nendstream",
            };
            var pdf = new MemoryStream();
            var posicoes = new List<long>();
            void Escrever(string s) { byte[] b = latin1.GetBytes(s); pdf.Write(b, 0, b.Length); }
            Escrever("%PDF-1.4\n");
            for (int i = 0; i < objetos.Length; i++)
            {
                posicoes.Add(pdf.Position);
                Escrever((i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
            }
            long xref = pdf.Position;
            Escrever("xref\n0 " + (objetos.Length + 1) + "\n0000000000 65535 f \n");
            foreach (long p in posicoes)
                Escrever(p.ToString("0000000000") + " 00000 n \n");
            Escrever("trailer\n<< /Size " + (objetos.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return pdf.ToArray();
        }
    }
}
