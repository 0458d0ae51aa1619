using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace DorsaTra.ObdaLin.Sat
{
    /// <summary>
    /// Crystal report steps used by EmissorSAT.EnviarListaXmlPorEmail: the report is
    /// Reports\&lt;nome&gt;.rpt beside the program, filled by SetDataSource and exported to PDF.
    /// </summary>
    public static class ImpressaoCrystalReport
    {
        public static ReportClass CriarReport(string nomeRelatorio)
        {
            ReportClass report = new ReportClass();
            report.FileName = "Reports\\" + nomeRelatorio + ".rpt";
            return report;
        }

        /// <summary>
        /// The parameter every report prints: the date and time it was made.
        /// </summary>
        public static void SetParametrosDefault(ReportClass report)
        {
            report.SetParameterValue("DataImpressao", DateTime.Now);
        }

        public static void SetParametros(ReportClass report, string nomeParametro, object valor)
        {
            report.SetParameterValue(nomeParametro, valor);
        }

        public static void ExportaToPdf(ReportClass report, string fileNamePdf)
        {
            report.ExportToDisk(ExportFormatType.PortableDocFormat, fileNamePdf);
        }
    }
}
