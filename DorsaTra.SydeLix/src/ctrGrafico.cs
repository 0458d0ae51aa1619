/*
 * A user control holding one DevExpress chart, with buttons for print preview, value labels and
 * legend. Series are added in one of three ways: one at a time with InserirSerieNoGrafico followed
 * by InserirValorNaSerie, from parallel lists, or from a DataTable where each row becomes a
 * series. The axis helpers cast the diagram to XYDiagram, so they need that diagram type when
 * called. The Labels and Legenda buttons act only on the series present at the moment of the
 * click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraCharts;

namespace DorsaTra.SydeLix
{
    public partial class ctrGrafico : UserControl
    {
        public ctrGrafico() {
            InitializeComponent();
        }

        /// <summary>
        /// Count - 1 indexes the series just added, so its labels are shown whatever the Labels
        /// button says. The series is returned so points can be added with InserirValorNaSerie.
        /// </summary>
        public Series InserirSerieNoGrafico(string LegendaSerie, ViewType TipoGrafico) {
            Series mySeries = new Series(LegendaSerie, TipoGrafico);
            chartControl1.Series.Add(mySeries);
            HabilitaVisualizacaoValores(true, chartControl1.Series.Count - 1);
            return mySeries;
        }


        public void InserirValorNaSerie(Series _Serie, string _Legenda, decimal _Valor) {
            SeriesPoint point = new SeriesPoint(_Legenda, _Valor);
            // _Valor is stored unrounded, unlike the bulk inserts.
            _Serie.Points.Add(point);
        }

        /// <summary>
        /// Legenda needs at least Valores.Count entries. Math.Round rounds to even, so 2.345
        /// becomes 2.34 and 2.355 becomes 2.36. Label visibility is not touched.
        /// </summary>
        public void InserirSerie(string LegendaSerie, ViewType TipoGrafico, List<decimal> Valores, List<string> Legenda) {
            Series mySeries = new Series(LegendaSerie, TipoGrafico);
            for (int i = 0; i < Valores.Count; i++) {
                SeriesPoint pont = new SeriesPoint(Legenda[i], Math.Round(Valores[i],2));
                mySeries.Points.Add(pont);
            }
            chartControl1.Series.Add(mySeries);
        }

        public void InserirSerie(ViewType TipoGrafico, DataTable _DataTable) {

            // Each series is named from the row's first two columns, e.g. "10 - Norte", and each
            // column from index 2 on becomes a point. Columns Codigo, Nome, Jan and Fev with 3
            // rows give 3 series of 2 points each.
            foreach (DataRow datarow in _DataTable.Rows) {
                Series mySeries = new Series(ConversaoObjetos.GetString(datarow[0]) + " - " + ConversaoObjetos.GetString(datarow[1]), TipoGrafico);
                for (int i = 2; i < _DataTable.Columns.Count; i++) {
                    SeriesPoint pont = new SeriesPoint(ConversaoObjetos.GetString(_DataTable.Columns[i]), Math.Round(ConversaoObjetos.GetDecimal(datarow[i]),2));
                    mySeries.Points.Add(pont);
                }
                chartControl1.Series.Add(mySeries);
                HabilitaVisualizacaoValores(true, chartControl1.Series.Count - 1);
            }
        }

        public void InserirSerieTipado(ViewType TipoGrafico, DataTable _DataTable, string _NomeColuna) {

            foreach (DataRow datarow in _DataTable.Rows) {
                Series mySeries = new Series(ConversaoObjetos.GetString(datarow[0]) + " - " + ConversaoObjetos.GetString(datarow[1]), TipoGrafico);

                // The point uses the column name as its argument. A column name missing from the
                // table throws from the row indexer.
                SeriesPoint pont = new SeriesPoint(_NomeColuna, Math.Round(ConversaoObjetos.GetDecimal(datarow[_NomeColuna]),2));
                mySeries.Points.Add(pont);

                chartControl1.Series.Add(mySeries);
                HabilitaVisualizacaoValores(true, chartControl1.Series.Count - 1);
            }
        }

        public void SetEspacoEixoX(decimal _Valor) {
            // The cast fails unless the chart's diagram is already an XYDiagram.
            XYDiagram diagram = (XYDiagram)chartControl1.Diagram;
            diagram.AxisX.NumericScaleOptions.GridSpacing = ConversaoObjetos.GetDouble(_Valor);
        }

        public void SetEspacoEixoY(decimal _Valor) {
            XYDiagram diagram = (XYDiagram)chartControl1.Diagram;
            diagram.AxisY.NumericScaleOptions.GridSpacing = ConversaoObjetos.GetDouble(_Valor);
        }

        public void HabilitaLegenda(bool Habilita) {
            if (Habilita)
                chartControl1.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            else
                chartControl1.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
        }

        /// <summary>
        /// Serie must be between 0 and Series.Count - 1.
        /// </summary>
        public void HabilitaVisualizacaoValores(bool Habilita, int Serie) {
            if (Habilita)
                chartControl1.Series[Serie].LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            else
                chartControl1.Series[Serie].LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
        }

        //abre o gráfico no dialogo de impressão
        public void ImprimirGrafico() {
            // This leaves the print size mode as it is, so a Stretch set by the Imprimir button
            // stays in effect.
            chartControl1.ShowRibbonPrintPreview();
        }

        public void SetLegendaEixoY(string _Legenda) {
            XYDiagram diagram = (XYDiagram)chartControl1.Diagram;
            diagram.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            diagram.AxisY.Title.Alignment = System.Drawing.StringAlignment.Center;
            diagram.AxisY.Title.Text = _Legenda;
            diagram.AxisY.Title.TextColor = Color.Blue;
            diagram.AxisY.Title.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.True;
            diagram.AxisY.Title.Font = new Font("Tahoma", 14, FontStyle.Bold);
        }

        public void SetLegendaEixoX(string _Legenda) {
            XYDiagram diagram = (XYDiagram)chartControl1.Diagram;
            diagram.AxisX.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            diagram.AxisX.Title.Alignment = System.Drawing.StringAlignment.Center;
            diagram.AxisX.Title.Text = _Legenda;
            diagram.AxisX.Title.TextColor = Color.Blue;
            diagram.AxisX.Title.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.True;
            diagram.AxisX.Title.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.True;
            diagram.AxisX.Title.Font = new Font("Tahoma", 14, FontStyle.Bold);
        }

        public void SetTituloGrafico(string _Titulo) {

            // Each call adds one more title instead of replacing the earlier one.
            ChartTitle title = new ChartTitle();
            title.Text = _Titulo;
            title.Alignment = System.Drawing.StringAlignment.Center;
            title.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.True;
            title.Font = new Font("Tahoma", 14, FontStyle.Bold);
            title.TextColor = Color.Red;
            title.Indent = 10;

            chartControl1.Titles.AddRange(new ChartTitle[] { title });
        }

        private void checkButton1_CheckedChanged(object sender, EventArgs e) {
            for (int i = 0; i < chartControl1.Series.Count; i++) {
                // Series added later still start with labels shown.
                HabilitaVisualizacaoValores(checkButton1.Checked, i);
            }
        }

        private void checkButton2_CheckedChanged(object sender, EventArgs e) {
            for (int i = 0; i < chartControl1.Series.Count; i++) {
                // The legend setting is chart-wide, so repeating it changes nothing; with no
                // series the legend is left as it was.
                HabilitaLegenda(checkButton2.Checked);
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e) {
            chartControl1.OptionsPrint.SizeMode = DevExpress.XtraCharts.Printing.PrintSizeMode.Stretch;
            chartControl1.ShowRibbonPrintPreview();
        }
    }
}
