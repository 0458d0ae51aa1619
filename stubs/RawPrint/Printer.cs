// Dublê da biblioteca RawPrint (envio dos bytes de um arquivo direto à fila da impressora, usado por DanfeService em 001):
// os bytes do arquivo são acrescentados, sem conversão, ao arquivo da impressora (SaidaImpressora).
using System.IO;
using WeldeVan.Dubles;

namespace RawPrint
{
    public interface IPrinter
    {
        void PrintRawFile(string printer, string path, bool paused);
    }

    public class Printer : IPrinter
    {
        // paused deixaria o trabalho retido na fila; a saída em arquivo não tem fila, e o único chamador passa false.
        public void PrintRawFile(string printer, string path, bool paused)
        {
            SaidaImpressora.Acrescentar(printer, File.ReadAllBytes(path));
        }
    }
}
