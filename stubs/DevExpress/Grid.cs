// Stand-in for DevExpress (DevExpress.XtraGrid, .Views.Base, .Views.Grid, .Columns; DevExpress.Data): GridControl is a
// DataGridView bound to DataSource, showing the MainView's visible columns (by VisibleIndex), their captions, widths and
// display formats, and a footer line with the columns' summaries. GridView answers for the focused and selected rows
// and raises DoubleClick and KeyDown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    public enum SummaryItemType { None, Sum }
}

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
        internal GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat;
        }
        internal SummaryItemType SummaryType { get; }
        internal string FieldName { get; }
        internal string DisplayFormat { get; }

        /// <summary>The sum of the values, formatted by DisplayFormat (e.g. "{0:n2}").</summary>
        internal string Calcular(IEnumerable<object> valores)
        {
            if (SummaryType != SummaryItemType.Sum) return "";
            decimal soma = valores.Where(v => v != null && !(v is DBNull)).Sum(v => Convert.ToDecimal(v));
            return string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(DisplayFormat) ? "{0}" : DisplayFormat, soma);
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
    }

    public class GridColumnSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] itens) { foreach (var i in itens) Add(i); }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }

    public class GridControl : Control, ISupportInitialize
    {
        internal readonly DataGridView Grade = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
            BackgroundColor = SystemColors.Window, ReadOnly = true
        };
        internal readonly Label Rodape = new Label { Dock = DockStyle.Bottom, Height = 20, Visible = false, TextAlign = ContentAlignment.MiddleRight };
        object dataSource;
        BaseView mainView;

        public GridControl()
        {
            Controls.Add(Grade);
            Controls.Add(Rodape);
            Grade.DataBindingComplete += (s, e) => (mainView as GridView)?.AtualizarRodape();
        }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public BaseView MainView
        {
            get => mainView;
            set { mainView = value; if (value != null) { value.GridControl = this; value.Montar(); } }
        }

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                Grade.DataSource = value;
                mainView?.Montar();
            }
        }

        public void BeginInit() { }
        public void EndInit() => mainView?.Montar();

        /// <summary>Writes the visible columns and rows to an Excel 2007 workbook (one sheet, values as shown).</summary>
        public void ExportToXlsx(string arquivo)
        {
            var colunas = Grade.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            var linhas = new StringBuilder();
            int r = 1;
            string Celula(string texto) => "<c t=\"inlineStr\"><is><t>" + SecurityElement.Escape(texto ?? "") + "</t></is></c>";
            linhas.Append("<row r=\"1\">").Append(string.Concat(colunas.Select(c => Celula(c.HeaderText)))).Append("</row>");
            foreach (DataGridViewRow linha in Grade.Rows)
                linhas.Append("<row r=\"").Append(++r).Append("\">")
                      .Append(string.Concat(colunas.Select(c => Celula(Convert.ToString(linha.Cells[c.Index].FormattedValue))))).Append("</row>");
            if (File.Exists(arquivo)) File.Delete(arquivo);
            using (var zip = ZipFile.Open(arquivo, ZipArchiveMode.Create))
            {
                void Parte(string nome, string xml)
                {
                    using (var w = new StreamWriter(zip.CreateEntry(nome).Open(), new UTF8Encoding(false)))
                        w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
                }
                const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
                Parte("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                Parte("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Parte("xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"Planilha1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Parte("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                Parte("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + linhas + "</sheetData></worksheet>");
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        public string Name { get; set; }

        public GridControl GridControl
        {
            get => gridControl;
            set { if (gridControl == value) return; gridControl = value; Ligar(value); }
        }

        public void BeginInit() { }
        public void EndInit() => Montar();

        internal virtual void Ligar(GridControl grid) { }
        internal virtual void Montar() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        bool visible;
        int visibleIndex = -1;

        public string Caption { get; set; }
        public string FieldName { get; set; } = "";
        public string Name { get; set; }
        public int Width { get; set; } = 75;
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

        /// <summary>Only visible columns are shown; a column made visible without an index goes last.</summary>
        public bool Visible
        {
            get => visible;
            set { visible = value; if (!value) visibleIndex = -1; else if (visibleIndex < 0) visibleIndex = int.MaxValue; }
        }

        public int VisibleIndex
        {
            get => visibleIndex;
            set { visibleIndex = value; visible = value >= 0; }
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        public void AddRange(GridColumn[] colunas) { foreach (var c in colunas) Add(c); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridViewAppearances
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class GridOptionsBehavior { public bool Editable { get; set; } = true; }
    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
    }
    public class GridOptionsView
    {
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;

        DataGridView Grade => GridControl?.Grade;

        internal override void Ligar(GridControl grid)
        {
            if (grid == null) return;
            grid.Grade.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            grid.Grade.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
        }

        /// <summary>Makes the DataGridView's columns from the visible GridColumns (all fields when none is declared).</summary>
        internal override void Montar()
        {
            var g = Grade;
            if (g == null) return;
            g.SuspendLayout();
            g.Columns.Clear();
            g.ReadOnly = !OptionsBehavior.Editable;
            g.MultiSelect = OptionsSelection.MultiSelect;
            if (Columns.Count == 0 && g.DataSource != null)
            {
                foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(g.DataSource))
                    g.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = p.Name, Name = p.Name, HeaderText = p.Name });
            }
            foreach (var c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                var col = new DataGridViewTextBoxColumn
                {
                    DataPropertyName = c.FieldName, Name = c.Name ?? c.FieldName, HeaderText = c.Caption ?? c.FieldName,
                    Width = c.Width, ReadOnly = c.OptionsColumn.ReadOnly
                };
                if (c.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(c.DisplayFormat.FormatString))
                    col.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                if (c.AppearanceCell.Options.UseTextOptions) col.DefaultCellStyle.Alignment = Alinhamento(c.AppearanceCell.TextOptions.HAlignment);
                if (c.AppearanceHeader.Options.UseTextOptions) col.HeaderCell.Style.Alignment = Alinhamento(c.AppearanceHeader.TextOptions.HAlignment);
                g.Columns.Add(col);
            }
            if (Appearance.Row.Options.UseFont && Appearance.Row.Font != null) g.DefaultCellStyle.Font = Appearance.Row.Font;
            if (Appearance.HeaderPanel.Options.UseFont && Appearance.HeaderPanel.Font != null) g.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
            if (Appearance.FocusedRow.Options.UseBackColor)
            {
                g.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
                g.DefaultCellStyle.SelectionForeColor = g.DefaultCellStyle.ForeColor;
            }
            g.ResumeLayout();
            AtualizarRodape();
        }

        static DataGridViewContentAlignment Alinhamento(HorzAlignment h)
            => h == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
             : h == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;

        internal void AtualizarRodape()
        {
            var grid = GridControl;
            if (grid == null) return;
            var resumos = Columns.SelectMany(c => c.Summary.Select(s => (c, s))).ToList();
            grid.Rodape.Visible = OptionsView.ShowFooter;
            grid.Rodape.Text = string.Join("   ", resumos.Select(r =>
                (r.c.Caption ?? r.c.FieldName) + ": " + r.s.Calcular(Itens().Select(i => Valor(i, string.IsNullOrEmpty(r.s.FieldName) ? r.c.FieldName : r.s.FieldName)))));
        }

        IEnumerable<object> Itens() => Grade == null ? Enumerable.Empty<object>()
            : Grade.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).Where(i => i != null);

        static object Valor(object item, string campo)
        {
            if (item == null) return null;
            var p = TypeDescriptor.GetProperties(item).Find(campo, true);
            return p?.GetValue(item);
        }

        public int SelectedRowsCount => Grade?.SelectedRows.Count ?? 0;

        /// <summary>The value of a field (shown or not) in the focused row; null when no row is focused.</summary>
        public object GetFocusedRowCellValue(string fieldName) => Valor(Grade?.CurrentRow?.DataBoundItem, fieldName);

        /// <summary>The handles (row indexes) of the selected rows, in row order.</summary>
        public int[] GetSelectedRows() => Grade == null ? new int[0]
            : Grade.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();

        /// <summary>The value of a field in the row with the given handle.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName) => Valor(Grade?.Rows[rowHandle].DataBoundItem, fieldName);

        /// <summary>Removes the selected rows from the data source (a DataRow is deleted, a list item removed).</summary>
        public void DeleteSelectedRows()
        {
            var g = Grade;
            if (g == null) return;
            var itens = g.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).Where(i => i != null).ToList();
            foreach (var item in itens)
            {
                if (item is DataRowView linha) linha.Delete();
                else if (ListBindingHelper.GetList(g.DataSource) is IList lista && !lista.IsFixedSize) lista.Remove(item);
            }
            if (!(ListBindingHelper.GetList(g.DataSource) is IBindingList))
                ((CurrencyManager)g.BindingContext[g.DataSource]).Refresh();
            AtualizarRodape();
        }

        /// <summary>Saves the columns' visibility, order and widths.</summary>
        public void SaveLayoutToXml(string arquivo)
        {
            new XElement("Layout", Columns.Select(c => new XElement("Coluna",
                new XAttribute("Nome", c.Name ?? c.FieldName), new XAttribute("VisibleIndex", c.VisibleIndex),
                new XAttribute("Width", Grade?.Columns[c.Name ?? c.FieldName]?.Width ?? c.Width)))).Save(arquivo);
        }

        public void RestoreLayoutFromXml(string arquivo)
        {
            foreach (var e in XElement.Load(arquivo).Elements("Coluna"))
            {
                var c = Columns.FirstOrDefault(x => (x.Name ?? x.FieldName) == (string)e.Attribute("Nome"));
                if (c == null) continue;
                c.VisibleIndex = (int)e.Attribute("VisibleIndex");
                c.Width = (int)e.Attribute("Width");
            }
            Montar();
        }
    }
}
