// Dublê da biblioteca Vip.Printer (impressora térmica ESC/POS). Em vez de comandos ESC/POS, o documento é montado como
// linhas de texto simples (alinhamento feito com espaços na largura em colunas do modo; negrito não aparece; corte vira
// uma linha "[corte parcial]") e PrintDocument o acrescenta ao arquivo da impressora (SaidaImpressora).
using System.Text;
using Vip.Printer.Enums;
using WeldeVan.Dubles;

namespace Vip.Printer
{
    public class Printer
    {
        private readonly string _impressora;
        private readonly int _colunasNormal;
        private readonly int _colunasCondensado;
        private readonly int _colunasExpandido;
        private readonly StringBuilder _documento = new StringBuilder();
        private bool _centralizado;

        public Printer(string printerName, PrinterType type, int colsNormal, int colsCondensed, int colsExpanded)
        {
            _impressora = printerName;
            _colunasNormal = colsNormal;
            _colunasCondensado = colsCondensed;
            _colunasExpandido = colsExpanded;
        }

        private void Linha(string texto, int colunas)
        {
            texto = texto ?? "";
            if (_centralizado && texto.Length < colunas)
                texto = new string(' ', (colunas - texto.Length) / 2) + texto;
            _documento.Append(texto).Append('\n');
        }

        public void WriteLine(string value) => Linha(value, _colunasNormal);

        public void CondensedMode(string value) => Linha(value, _colunasCondensado);

        public void ExpandedMode(string value) => Linha(value, _colunasExpandido);

        public void Separator() => Linha(new string('-', _colunasNormal), _colunasNormal);

        public void NewLine() => _documento.Append('\n');

        public void NewLines(int lines)
        {
            for (int i = 0; i < lines; i++)
                NewLine();
        }

        public void AlignCenter() => _centralizado = true;

        public void AlignLeft() => _centralizado = false;

        // Negrito, largura normal e largura dupla mudam só a aparência na impressora; no texto simples não há o que escrever.
        public void BoldMode(PrinterModeState state) { }

        public void NormalWidth() { }

        public void DoubleWidth3() { }

        public void PartialPaperCut() => _documento.Append("[corte parcial]\n");

        // Envia o documento montado (copies vezes) e começa um novo.
        public void PrintDocument(int copies = 1)
        {
            var texto = _documento.ToString();
            for (int i = 0; i < copies; i++)
                SaidaImpressora.Acrescentar(_impressora, texto);
            _documento.Clear();
        }
    }
}
