// Dublê da biblioteca Vip.Printer: os enums que ImpressaoTexto58mm/78mm (007) usam.
namespace Vip.Printer.Enums
{
    public enum PrinterType
    {
        Epson,
        Text
    }

    public enum PrinterModeState
    {
        On,
        Off
    }
}
