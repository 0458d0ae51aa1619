// Dublê do Crystal Reports (CrystalDecisions.CrystalReports.Engine / CrystalDecisions.Shared), que não é servido: o
// relatório (.rpt) não é lido; a exportação escreve um PDF de texto com o nome do relatório, os parâmetros e as linhas
// da tabela de dados (uma linha por registro, colunas separadas por " | ").
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using CrystalDecisions.Shared;
using WeldeVan.Dubles;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat = 5
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportClass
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
            // Linhas de até 95 caracteres (a largura da página A4).
            PdfTexto.Gravar(arquivo, PdfTexto.Quebrar(linhas, 95));
        }
    }
}
