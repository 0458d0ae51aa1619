using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DorsaTra.SydeLix
{
    public class UtilitariosImpressora
    {
        //METODO (RETORNA O NOME DA IMPRESSORA PADRÃO)
        public static string GetImpressoraPadrao()
        {
            // One PrinterSettings is reused by switching PrinterName to test each installed
            // printer. Returns an empty string when no printer is the default.
            PrinterSettings settings = new PrinterSettings();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                settings.PrinterName = printer;
                if (settings.IsDefaultPrinter == true)
                    return printer;
            }

            return string.Empty;
        }
        //METODO (RETORNA O NOME DA IMPRESSORA PESQUISANDO PELO NOME) - RECEBE COMO PARAMETRO NOME DA IMPRESSORA
        public static string GetImpressoraPeloNome(string nomeImpressora)
        {
            PrinterSettings settings = new PrinterSettings();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                settings.PrinterName = printer;
                // This is a case-insensitive substring match, and the first installed printer that
                // matches wins. An empty nomeImpressora matches the first printer, and null
                // throws.
                if (settings.PrinterName.ToLower().Contains(nomeImpressora.ToLower()))
                    return printer;
            }

            return string.Empty;
        }
        //METODO (RETORNA O NOME DA IMPRESSORA SELECIONADA)
        public static string SelecionarImpressora()
        {
            PrintDialog dialog = new PrintDialog();
            DialogResult result = dialog.ShowDialog();
            // Cancelling returns an empty string, the same value the other methods use for "not
            // found".
            if (result != DialogResult.OK)
                return string.Empty;

            return dialog.PrinterSettings.PrinterName;
        }
    }
}
