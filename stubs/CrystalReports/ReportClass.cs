// Dublê do Crystal Reports (CrystalDecisions.CrystalReports.Engine / CrystalDecisions.Shared), que não é servido: o
// relatório (.rpt) não é lido; a exportação escreve um PDF de texto com o nome do relatório, os parâmetros e as linhas
// da tabela de dados (uma linha por registro, colunas separadas por " | ").
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat = 5
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        private DataTable dados;
        private readonly List<KeyValuePair<string, object>> parametros = new List<KeyValuePair<string, object>>();

        public string FileName { get; set; }

        public void SetDataSource(DataTable dataTable)
        {
            dados = dataTable;
        }

        public void SetParameterValue(string nome, object valor)
        {
            parametros.RemoveAll(p => p.Key == nome);
            parametros.Add(new KeyValuePair<string, object>(nome, valor));
        }

        public void ExportToDisk(ExportFormatType formato, string arquivo)
        {
            var linhas = new List<string> { Path.GetFileNameWithoutExtension((FileName ?? "").Replace('\\', '/')), "" };
            linhas.AddRange(parametros.Select(p => p.Key + ": " + Convert.ToString(p.Value, CultureInfo.CurrentCulture)));
            if (dados != null)
            {
                linhas.Add("");
                linhas.Add(string.Join(" | ", dados.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow linha in dados.Rows)
                    linhas.Add(string.Join(" | ", linha.ItemArray.Select(v => Convert.ToString(v, CultureInfo.CurrentCulture))));
            }
            File.WriteAllBytes(arquivo, Pdf(linhas));
        }

        // PDF de texto (Helvetica, WinAnsi), 60 linhas de até 95 caracteres por página A4.
        private static byte[] Pdf(List<string> linhas)
        {
            var quebradas = new List<string>();
            foreach (string linha in linhas)
                for (string resto = linha; ; resto = resto.Substring(95))
                {
                    quebradas.Add(resto.Length > 95 ? resto.Substring(0, 95) : resto);
                    if (resto.Length <= 95) break;
                }
            int paginas = Math.Max(1, (quebradas.Count + 59) / 60);
            var objetos = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
            var kids = new StringBuilder();
            for (int p = 0; p < paginas; p++)
            {
                var conteudo = new StringBuilder("BT /F1 10 Tf 13 TL 40 800 Td\n");
                foreach (string l in quebradas.Skip(p * 60).Take(60))
                    conteudo.Append('(').Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                conteudo.Append("ET");
                objetos.Add("<< /Length " + conteudo.Length + " >>\nstream\n" + conteudo + "\nendstream");
                objetos.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objetos.Count + " 0 R >>");
                kids.Append(objetos.Count).Append(" 0 R ");
            }
            objetos[1] = "<< /Type /Pages /Kids [" + kids + "] /Count " + paginas + " >>";

            Encoding latin1 = Encoding.GetEncoding("windows-1252");
            var pdf = new StringBuilder("%PDF-1.4\n");
            var posicoes = new List<int>();
            for (int i = 0; i < objetos.Count; i++)
            {
                posicoes.Add(latin1.GetByteCount(pdf.ToString()));
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objetos[i]).Append("\nendobj\n");
            }
            int xref = latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 ").Append(objetos.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int posicao in posicoes) pdf.Append(posicao.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objetos.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return latin1.GetBytes(pdf.ToString());
        }
    }

    public class ReportClass : ReportDocument
    {
    }
}
