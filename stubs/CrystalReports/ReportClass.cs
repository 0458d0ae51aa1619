// Dublê do Crystal Reports (CrystalDecisions.CrystalReports.Engine.ReportClass, usado por DanfeService de 001 através de
// ZenlaNix.Util.ImpressaoCrystalReport): sem o arquivo .rpt nem o motor do Crystal, o relatório exportado é um PDF de
// texto com o nome do relatório e, para cada linha da tabela dada em SetDataSource, "Coluna: valor" de cada coluna.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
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
        private DataTable _dados;

        public string FileName { get; set; }

        public void SetDataSource(DataTable dados)
        {
            _dados = dados;
        }

        public void ExportToDisk(CrystalDecisions.Shared.ExportFormatType formato, string arquivo)
        {
            if (formato != CrystalDecisions.Shared.ExportFormatType.PortableDocFormat)
                throw new NotSupportedException("Formato de exportação não suportado: " + formato);

            var linhas = new List<string> { Path.GetFileNameWithoutExtension(FileName ?? string.Empty), string.Empty };
            if (_dados != null)
            {
                foreach (DataRow linha in _dados.Rows)
                {
                    foreach (DataColumn coluna in _dados.Columns)
                        linhas.Add(coluna.ColumnName + ": " + Convert.ToString(linha[coluna], CultureInfo.CurrentCulture));
                    linhas.Add(string.Empty);
                }
            }
            PdfTexto.Gravar(arquivo, linhas);
        }
    }
}
