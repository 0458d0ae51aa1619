using CrystalDecisions.CrystalReports.Engine;

namespace ZenlaNix.Util
{
    /// <summary>
    /// Exportação dos relatórios Crystal de 001: a de DorsaTra.ObdaLin.Sat.ImpressaoCrystalReport (004).
    /// </summary>
    public static class ImpressaoCrystalReport
    {
        public static void ExportaToPdf(ReportClass relatorio, string fileNamePdf)
        {
            DorsaTra.ObdaLin.Sat.ImpressaoCrystalReport.ExportaToPdf(relatorio, fileNamePdf);
        }
    }
}
