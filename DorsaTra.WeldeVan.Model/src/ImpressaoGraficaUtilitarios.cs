/*
 * Draws receipt text and lines onto a GDI+ Graphics surface and tracks the vertical position
 * through a ref offSetY. Callers set graphics, usually from PrintPageEventArgs as
 * MetodoImprimirRegua does, and then call the Imprimir* helpers in order. Each helper reads the
 * current Y and, unless its name ends in SemAvanco, moves it down by the font height plus
 * alturaLinha. The shared fields hold fonts, alignments, brush and paper width. Static helpers
 * look up printers by default, by name, or through a dialog.
 */
using DorsaTra.TorlaLor;
using DorsaTra.SydeLix;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DorsaTra.WeldeVan.Model
{
    // Textos em retângulo saem com NoClip: o libgdiplus do Mono recorta fora do lugar na página da impressora.
    public class ImpressaoGraficaUtilitarios
    {
        /// <summary>
        /// Read only by the font field initializers, so changing it after construction leaves an
        /// existing instance's fonts as they were.
        /// </summary>
        public static string nomeFonte = "Segoe UI";
        public Graphics graphics;
        /// <summary>
        /// Extra gap in points added below every advancing line.
        /// </summary>
        public int alturaLinha = 2;
        /// <summary>
        /// Drawable width used by ImprimirLinha. The default of 280 matches the 80 mm setting in
        /// AjustarLarguraPapel.
        /// </summary>
        public int larguraPapel = 280;
        public SolidBrush brush = new SolidBrush(Color.Black);
        public Font fonte10Bold = new Font(nomeFonte, 10, FontStyle.Bold);
        public Font fonte10Regular = new Font(nomeFonte, 10, FontStyle.Regular);
        public Font fonte9Bold = new Font(nomeFonte, 9, FontStyle.Bold);
        public Font fonte9Regular = new Font(nomeFonte, 9, FontStyle.Regular);
        public Font fonte8Bold = new Font(nomeFonte, 8, FontStyle.Bold);
        public Font fonte8Regular = new Font(nomeFonte, 8, FontStyle.Regular);
        public Font fonte7Bold = new Font(nomeFonte, 7, FontStyle.Bold);
        public Font fonte7Regular = new Font(nomeFonte, 7, FontStyle.Regular);
        public Font fonte6Bold = new Font(nomeFonte, 6, FontStyle.Bold);
        public Font fonte6Regular = new Font(nomeFonte, 6, FontStyle.Regular);
        public Font fonte5Regular = new Font(nomeFonte, 5, FontStyle.Regular);
        public Font fonte5Bold = new Font(nomeFonte, 5, FontStyle.Bold);

        /// <summary>
        /// These formats are used for drawing at a point, so the text is positioned around
        /// (offSetX, offSetY) rather than placed in a box.
        /// </summary>
        public StringFormat alinharCentro = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };
        public StringFormat alinharEsquerda = new StringFormat
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center
        };
        public StringFormat alinharDireta = new StringFormat
        {
            Alignment = StringAlignment.Far,
            LineAlignment = StringAlignment.Center
        };

        /// <summary>
        /// Only 57 and 80 are accepted, giving 220 and 280. Any other width, such as 58, throws
        /// TorlaLorError.
        /// </summary>
        public void AjustarLarguraPapel(long larguraCupom)
        {
            if (larguraCupom == 57)
                larguraPapel = 220;
            else if (larguraCupom == 80)
                larguraPapel = 280;
            else throw new TorlaLorError("LARGURA DO CUPOM NÃO EXISTE: " + larguraCupom + " mm");
        }

        /// <summary>
        /// Multiplies by 3.5 and converts the result with GetDBInt32. For example, 72 mm gives 252
        /// points.
        /// </summary>
        public static int ConverteMilimetroEmPonto(int medidaMM)
        {
            //1 ponto=0,285 mm
            //180mm=622 pontos
            //1mm =3.5 pontos
            return (medidaMM * 3.5d).GetDBInt32();
        }

        /// <summary>
        /// Prints a calibration ruler of x-position labels every 10 points up to 252. Labels go at
        /// 0, 10 … 250 on one row without advancing. At 250, 260 exceeds 252, so the last label
        /// advances offSetY. The outer loop runs 10 times and only sets the row count, giving 10
        /// identical rows.
        /// </summary>
        public void MetodoImprimirRegua(object send, PrintPageEventArgs e)
        {
            graphics = e.Graphics;
            int offSetY = 0;
            int larguraMilimetro = ConverteMilimetroEmPonto(72);
            for (int altura = 0; altura < 100; altura += 10)
            {
                for (int largura = 0; largura <= larguraMilimetro; largura += 10)
                {
                    if (largura + 10 <= larguraMilimetro) //Não flue para a próxima linha
                        ImprimirEsquerdaSemAvanco(largura.ToString(), fonte7Bold, largura, ref offSetY, 10, false);
                    else
                        ImprimirEsquerda(largura.ToString(), fonte7Bold, largura, ref offSetY, 10, false);
                }
            }
            e.HasMorePages = false;
        }

        /// <summary>
        /// Draws with its top-left at the point and leaves offSetY unchanged, so further text can
        /// share the row.
        /// </summary>
        public void ImprimirSemAvanco(string texto, Font font, int offSetX, ref int offSetY)
        {
            graphics.DrawString(texto, font, brush, offSetX, offSetY);
        }

        public void Imprimir(string texto, Font font, int offSetX, ref int offSetY)
        {
            graphics.DrawString(texto, font, brush, offSetX, offSetY);
            offSetY = offSetY + font.Height + alturaLinha;
        }

        /// <summary>
        /// Insets both ends by offSetX. For example, offSetX 10 with larguraPapel 280 draws from 10
        /// to 270, then advances only 2 points.
        /// </summary>
        public void ImprimirLinha(int offSetX, ref int offSetY)
        {
            int larguraComAjuste = larguraPapel - offSetX;
            graphics.DrawLine(Pens.Black, offSetX, offSetY, larguraComAjuste, offSetY);
            offSetY = offSetY + 2;
        }

        /// <summary>
        /// With the centered point format, the text is centered horizontally on offSetX. So offSetX
        /// should be the row's midpoint, not its left edge.
        /// </summary>
        public void ImprimirCentralizado(string texto, Font font, int offSetX, ref int offSetY)
        {
            graphics.DrawString(texto, font, brush, offSetX, offSetY, alinharCentro);
            offSetY = offSetY + font.Height + alturaLinha;
        }

        /// <summary>
        /// Far alignment at a point makes offSetX the right edge of the text.
        /// </summary>
        public void ImprimirDireita(string texto, Font font, int offSetX, ref int offSetY)
        {
            graphics.DrawString(texto, font, brush, offSetX, offSetY, alinharDireta);
            offSetY = offSetY + font.Height + alturaLinha;
        }

        public void ImprimirEsquerda(string texto, Font font, int offSetX, ref int offSetY)
        {
            graphics.DrawString(texto, font, brush, offSetX, offSetY, alinharEsquerda);
            offSetY = offSetY + font.Height + alturaLinha;
        }

        /// <summary>
        /// Lays the text out in a box larguraQuadro wide and font.Height + 2 tall starting at
        /// (offSetX, offSetY). The box outline is drawn only when imprimirQuadro is true.
        /// </summary>
        public void ImprimirCentralizado(string texto, Font font, int offSetX, ref int offSetY, int larguraQuadro, bool imprimirQuadro)
        {
            Rectangle rectangle = new Rectangle(offSetX, offSetY, larguraQuadro, font.Height + 2);
            StringFormat format = new StringFormat(StringFormatFlags.NoClip);
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            graphics.DrawString(texto, font, brush, rectangle, format);
            if (imprimirQuadro)
                graphics.DrawRectangle(Pens.Black, rectangle);
            offSetY = offSetY + font.Height + alturaLinha;
        }

        public void ImprimirEsquerda(string texto, Font font, int offSetX, ref int offSetY, int larguraQuadro, bool imprimirQuadro)
        {
            Rectangle rectangle = new Rectangle(offSetX, offSetY, larguraQuadro, font.Height + 2);
            StringFormat format = new StringFormat(StringFormatFlags.NoClip);
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            graphics.DrawString(texto, font, brush, rectangle, format);
            if (imprimirQuadro)
                graphics.DrawRectangle(Pens.Black, rectangle);
            offSetY = offSetY + font.Height + alturaLinha;
        }

        public void ImprimirDireita(string texto, Font font, int offSetX, ref int offSetY, int larguraQuadro, bool imprimirQuadro)
        {
            Rectangle rectangle = new Rectangle(offSetX, offSetY, larguraQuadro, font.Height + 2);
            StringFormat format = new StringFormat(StringFormatFlags.NoClip);
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            graphics.DrawString(texto, font, brush, rectangle, format);
            if (imprimirQuadro)
                graphics.DrawRectangle(Pens.Black, rectangle);
            offSetY = offSetY + font.Height + alturaLinha;
        }

        /// <summary>
        /// Same box layout as the advancing version, but offSetY stays put. This lets the centered,
        /// left and right SemAvanco variants fill columns of one row before a final advancing call.
        /// </summary>
        public void ImprimirCentralizadoSemAvanco(string texto, Font font, int offSetX, ref int offSetY, int larguraQuadro, bool imprimirQuadro)
        {
            Rectangle rectangle = new Rectangle(offSetX, offSetY, larguraQuadro, font.Height + 2);
            StringFormat format = new StringFormat(StringFormatFlags.NoClip);
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            graphics.DrawString(texto, font, brush, rectangle, format);
            if (imprimirQuadro)
                graphics.DrawRectangle(Pens.Black, rectangle);
        }

        public void ImprimirEsquerdaSemAvanco(string texto, Font font, int offSetX, ref int offSetY, int larguraQuadro, bool imprimirQuadro)
        {
            Rectangle rectangle = new Rectangle(offSetX, offSetY, larguraQuadro, font.Height + 2);
            StringFormat format = new StringFormat(StringFormatFlags.NoClip);
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            graphics.DrawString(texto, font, brush, rectangle, format);
            if (imprimirQuadro)
                graphics.DrawRectangle(Pens.Black, rectangle);
        }

        public void ImprimirDireitaSemAvanco(string texto, Font font, int offSetX, ref int offSetY, int larguraQuadro, bool imprimirQuadro)
        {
            Rectangle rectangle = new Rectangle(offSetX, offSetY, larguraQuadro, font.Height + 2);
            StringFormat format = new StringFormat(StringFormatFlags.NoClip);
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            graphics.DrawString(texto, font, brush, rectangle, format);
            if (imprimirQuadro)
                graphics.DrawRectangle(Pens.Black, rectangle);
        }

        /// <summary>
        /// Assigns each installed printer name to one PrinterSettings and returns the first that
        /// reports itself as default. Returns an empty string when none does.
        /// </summary>
        public static string GetImpressoraPadrao()
        {
            PrinterSettings settings = new PrinterSettings();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                settings.PrinterName = printer;
                if (settings.IsDefaultPrinter)
                    return printer;
            }
            return string.Empty;
        }

        /// <summary>
        /// Case-insensitive substring match returning the first installed printer found. An empty
        /// argument matches the first printer, and no match yields an empty string.
        /// </summary>
        public static string GetImpressoraPeloNome(string nomeImpressora)
        {
            PrinterSettings settings = new PrinterSettings();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                settings.PrinterName = printer;
                if (settings.PrinterName.ToLower().Contains(nomeImpressora.ToLower()))
                    return printer;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty string when the dialog is closed with anything other than OK.
        /// </summary>
        public static string SelecionarImpressora()
        {
            PrintDialog dialog = new PrintDialog();
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
                return dialog.PrinterSettings.PrinterName;
            else
                return string.Empty;
        }
    }
}
