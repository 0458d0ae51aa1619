// Stand-in for DevExpress (DevExpress.XtraCharts): a ChartControl that draws its series (bars, or lines for the line
// views) over their arguments with GDI+, with titles, axis titles, point labels and legend, and prints through a
// print preview. Only what SydeLix's ctrGrafico uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts.Printing
{
    public enum PrintSizeMode { None, Stretch }
}

namespace DevExpress.XtraCharts
{
    using DevExpress.XtraCharts.Printing;

    public enum ViewType { Bar, Line }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, params object[] values)
        {
            Argument = Convert.ToString(argument, CultureInfo.CurrentCulture);
            Valor = values.Length > 0 ? Convert.ToDouble(values[0], CultureInfo.CurrentCulture) : 0;
        }
        internal string Argument { get; }
        internal double Valor { get; }
    }

    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        internal ChartControl Grafico;
        protected override void InsertItem(int index, SeriesPoint item) { base.InsertItem(index, item); Grafico?.Invalidate(); }
    }

    public class Series
    {
        DefaultBoolean labelsVisibility = DefaultBoolean.Default;
        internal ChartControl Grafico;

        public Series(string name, ViewType viewType) { Name = name; View = viewType; }

        internal string Name { get; }
        internal ViewType View { get; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
        public DefaultBoolean LabelsVisibility { get => labelsVisibility; set { labelsVisibility = value; Grafico?.Invalidate(); } }
    }

    public class SeriesCollection : Collection<Series>
    {
        internal ChartControl Grafico;
        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            item.Grafico = Grafico;
            item.Points.Grafico = Grafico;
            Grafico.Invalidate();
        }
    }

    public class ChartTitle
    {
        public string Text { get; set; } = "";
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
        public DefaultBoolean EnableAntialiasing { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public int Indent { get; set; }
    }

    public class ChartTitleCollection : Collection<ChartTitle>
    {
        internal ChartControl Grafico;
        public void AddRange(ChartTitle[] titulos) { foreach (var t in titulos) Add(t); Grafico.Invalidate(); }
    }

    public class AxisTitle : ChartTitle
    {
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
    }

    public class NumericScaleOptions
    {
        public double GridSpacing { get; set; }
    }

    public class Axis
    {
        public AxisTitle Title { get; } = new AxisTitle();
        public NumericScaleOptions NumericScaleOptions { get; } = new NumericScaleOptions();
    }

    public class Diagram { }

    public class XYDiagram : Diagram
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
    }

    public class ChartOptionsPrint
    {
        public PrintSizeMode SizeMode { get; set; }
    }

    public class ChartControl : Control, ISupportInitialize
    {
        static readonly Color[] Cores = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.DarkOrange, Color.MediumPurple, Color.Goldenrod };

        public ChartControl()
        {
            Series = new SeriesCollection { Grafico = this };
            Titles = new ChartTitleCollection { Grafico = this };
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.White;
        }

        public SeriesCollection Series { get; }
        public ChartTitleCollection Titles { get; }
        public Diagram Diagram { get; } = new XYDiagram();
        public Legend Legend { get; } = new Legend();
        public ChartOptionsPrint OptionsPrint { get; } = new ChartOptionsPrint();

        public Series[] SeriesSerializable
        {
            get => Series.ToArray();
            set { Series.Clear(); foreach (var s in value) Series.Add(s); }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Desenhar(e.Graphics, ClientRectangle);
        }

        /// <summary>Prints the chart through a print preview; Stretch fills the page's margins, otherwise the chart keeps its size.</summary>
        public void ShowRibbonPrintPreview()
        {
            using (var documento = new PrintDocument { DocumentName = Name })
            using (var previa = new PrintPreviewDialog { Document = documento })
            {
                documento.PrintPage += (s, e) =>
                {
                    var area = OptionsPrint.SizeMode == PrintSizeMode.Stretch ? e.MarginBounds : new Rectangle(e.MarginBounds.Location, Size);
                    Desenhar(e.Graphics, area);
                };
                previa.ShowDialog(FindForm());
            }
        }

        void Desenhar(Graphics g, Rectangle area)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int topo = area.Top + 4;
            foreach (var t in Titles)
            {
                var fonte = t.Font ?? Font;
                var tamanho = g.MeasureString(t.Text, fonte);
                float x = t.Alignment == StringAlignment.Center ? area.Left + (area.Width - tamanho.Width) / 2
                        : t.Alignment == StringAlignment.Far ? area.Right - tamanho.Width : area.Left;
                using (var pincel = new SolidBrush(t.TextColor)) g.DrawString(t.Text, fonte, pincel, x, topo);
                topo += (int)tamanho.Height + t.Indent;
            }
            var xy = (XYDiagram)Diagram;
            bool legenda = Legend.Visibility != DefaultBoolean.False && Series.Count > 0;
            int larguraLegenda = legenda ? 150 : 0;
            int baseTituloX = xy.AxisX.Title.Visibility == DefaultBoolean.True ? (int)g.MeasureString(xy.AxisX.Title.Text, xy.AxisX.Title.Font ?? Font).Height : 0;
            int margemTituloY = xy.AxisY.Title.Visibility == DefaultBoolean.True ? (int)g.MeasureString(xy.AxisY.Title.Text, xy.AxisY.Title.Font ?? Font).Height : 0;
            var plot = Rectangle.FromLTRB(area.Left + 50 + margemTituloY, topo + 10, area.Right - 10 - larguraLegenda, area.Bottom - 25 - baseTituloX);
            if (plot.Width <= 10 || plot.Height <= 10) return;

            var argumentos = Series.SelectMany(s => s.Points.Select(p => p.Argument)).Distinct().ToList();
            var valores = Series.SelectMany(s => s.Points.Select(p => p.Valor)).ToList();
            double max = Math.Max(0, valores.DefaultIfEmpty(0).Max()), min = Math.Min(0, valores.DefaultIfEmpty(0).Min());
            if (max == min) max = min + 1;
            float Y(double v) => plot.Bottom - (float)((v - min) / (max - min) * plot.Height);

            g.DrawLine(Pens.Gray, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Gray, plot.Left, Y(0), plot.Right, Y(0));
            double passo = xy.AxisY.NumericScaleOptions.GridSpacing > 0 ? xy.AxisY.NumericScaleOptions.GridSpacing : (max - min) / 5;
            for (double v = min; v <= max + passo / 1000 && passo > 0; v += passo)
            {
                g.DrawLine(Pens.Gainsboro, plot.Left, Y(v), plot.Right, Y(v));
                g.DrawString(v.ToString("n0"), Font, Brushes.Black, area.Left + margemTituloY, Y(v) - Font.Height / 2);
            }
            float larguraArg = argumentos.Count == 0 ? plot.Width : (float)plot.Width / argumentos.Count;
            for (int a = 0; a < argumentos.Count; a++)
                g.DrawString(argumentos[a], Font, Brushes.Black, plot.Left + a * larguraArg + 2, plot.Bottom + 4);

            var barras = Series.Where(s => s.View == ViewType.Bar).ToList();
            for (int i = 0; i < Series.Count; i++)
            {
                var serie = Series[i];
                using (var pincel = new SolidBrush(Cores[i % Cores.Length]))
                using (var caneta = new Pen(Cores[i % Cores.Length], 2))
                {
                    PointF? anterior = null;
                    foreach (var p in serie.Points)
                    {
                        int a = argumentos.IndexOf(p.Argument);
                        RectangleF caixa;
                        if (barras.Contains(serie))
                        {
                            float largura = larguraArg * 0.8f / barras.Count;
                            float x = plot.Left + a * larguraArg + larguraArg * 0.1f + barras.IndexOf(serie) * largura;
                            caixa = RectangleF.FromLTRB(x, Math.Min(Y(p.Valor), Y(0)), x + largura, Math.Max(Y(p.Valor), Y(0)));
                            g.FillRectangle(pincel, caixa);
                        }
                        else
                        {
                            var ponto = new PointF(plot.Left + a * larguraArg + larguraArg / 2, Y(p.Valor));
                            if (anterior.HasValue) g.DrawLine(caneta, anterior.Value, ponto);
                            anterior = ponto;
                            caixa = new RectangleF(ponto.X - 3, ponto.Y - 3, 6, 6);
                            g.FillEllipse(pincel, caixa);
                        }
                        if (serie.LabelsVisibility == DefaultBoolean.True)
                            g.DrawString(p.Valor.ToString("n2"), Font, Brushes.Black, caixa.Left, caixa.Top - Font.Height);
                    }
                }
            }
            DesenharTituloEixo(g, xy.AxisX.Title, new PointF(plot.Left + plot.Width / 2f, plot.Bottom + 22), false);
            DesenharTituloEixo(g, xy.AxisY.Title, new PointF(area.Left, plot.Top + plot.Height / 2f), true);
            if (legenda)
                for (int i = 0; i < Series.Count; i++)
                {
                    int y = plot.Top + i * (Font.Height + 4);
                    using (var pincel = new SolidBrush(Cores[i % Cores.Length])) g.FillRectangle(pincel, plot.Right + 15, y + 2, 10, 10);
                    g.DrawString(Series[i].Name, Font, Brushes.Black, plot.Right + 30, y);
                }
        }

        void DesenharTituloEixo(Graphics g, AxisTitle titulo, PointF centro, bool vertical)
        {
            if (titulo.Visibility != DefaultBoolean.True || string.IsNullOrEmpty(titulo.Text)) return;
            var fonte = titulo.Font ?? Font;
            var tamanho = g.MeasureString(titulo.Text, fonte);
            var estado = g.Save();
            g.TranslateTransform(centro.X, centro.Y);
            if (vertical) g.RotateTransform(-90);
            using (var pincel = new SolidBrush(titulo.TextColor))
                g.DrawString(titulo.Text, fonte, pincel, -tamanho.Width / 2, vertical ? 0 : -tamanho.Height / 2);
            g.Restore(estado);
        }
    }
}
