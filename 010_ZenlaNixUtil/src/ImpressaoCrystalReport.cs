using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace ZenlaNix.Util
{
    public static class ImpressaoCrystalReport
    {
        /// <summary>
        /// Exporta o relatório, com a fonte de dados já dada, para o arquivo PDF.
        /// </summary>
        public static void ExportaToPdf(ReportClass relatorio, string fileNamePdf)
        {
            relatorio.ExportToDisk(ExportFormatType.PortableDocFormat, fileNamePdf);
        }
    }
}
