// Stand-in for DevExpress (DevExpress.XtraEditors editors): each editor is a Windows Forms control that hosts a plain
// WinForms control (TextBox, CheckBox, TrackBar) and holds its value in EditValue. Typing updates EditValue (as a
// decimal under a Numeric mask, a DateTime under a DateTime mask, else the text); setting EditValue shows its text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleCenter }

    /// <summary>The TextBox inside every text editor (DevExpress names it so; screens look for it among the controls).</summary>
    public class TextBoxMaskBox : TextBox { }

    public abstract class BaseEdit : Control
    {
        object editValue;
        internal readonly RepositoryItem props;
        internal Control Editor;

        protected BaseEdit(RepositoryItem propriedades)
        {
            props = propriedades;
            props.Dono = this;
            SetStyle(ControlStyles.Selectable, false);
        }

        public bool EnterMoveNextControl { get; set; }
        public string ToolTip { get; set; }

        public virtual object EditValue
        {
            get => editValue;
            set => DefinirValor(value, true);
        }

        /// <summary>Stores the value; shows its text when it comes from code (not from what the user typed).</summary>
        internal void DefinirValor(object valor, bool exibir)
        {
            editValue = valor;
            if (exibir) ExibirValor();
        }
        internal virtual void ExibirValor() { }
        internal virtual void PropriedadesAlteradas() { }

        public new bool TabStop { get => Editor?.TabStop ?? base.TabStop; set { if (Editor != null) Editor.TabStop = value; base.TabStop = value; } }

        public new bool Focus() => Editor != null ? Editor.Focus() : base.Focus();

        protected override void Select(bool directed, bool forward)
        {
            if (Editor != null) Editor.Select(); else base.Select(directed, forward);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Editor?.Focus();
        }

        public override Color BackColor
        {
            get => base.BackColor;
            set { base.BackColor = value; if (Editor != null) Editor.BackColor = value; }
        }

        /// <summary>The inner control's keys and clicks are the editor's own (KeyDown, KeyPress, Click...).</summary>
        internal void Encaminhar(Control interno)
        {
            interno.KeyDown += (s, e) => { OnKeyDown(e); if (!e.Handled) TeclaDoEditor(e); };
            interno.KeyPress += (s, e) => OnKeyPress(e);
            interno.KeyUp += (s, e) => OnKeyUp(e);
            interno.Click += (s, e) => OnClick(e);
            interno.DoubleClick += (s, e) => OnDoubleClick(e);
            interno.MouseUp += (s, e) => OnMouseUp(e);
        }

        internal virtual void TeclaDoEditor(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !e.Shift && !e.Control && EnterMoveNextControl)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // Starting from the inner control, the next stop is the control after this editor.
                (FindForm() ?? Parent)?.SelectNextControl(Editor, true, true, true, true);
            }
        }

        internal static void AplicarAparencia(Control c, AppearanceObject a)
        {
            if (a.Options.UseFont && a.Font != null) c.Font = a.Font;
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) c.ForeColor = a.ForeColor;
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty) c.BackColor = a.BackColor;
        }
    }

    public class TextEdit : BaseEdit
    {
        internal readonly TextBoxMaskBox caixa;
        bool escrevendo;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        internal TextEdit(RepositoryItemTextEdit propriedades) : base(propriedades)
        {
            caixa = new TextBoxMaskBox { Dock = DockStyle.Fill };
            caixa.ReadOnly = TextoSomenteLeitura;
            Editor = caixa;
            Controls.Add(caixa);
            caixa.TextChanged += (s, e) =>
            {
                if (!escrevendo) DefinirValor(ValorDoTexto(caixa.Text), false);
                OnTextChanged(e);
            };
            caixa.KeyPress += FiltrarTecla;
            caixa.Leave += (s, e) => ExibirValor();
            Encaminhar(caixa);
            Size = new Size(100, 20);
        }

        public RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)props;

        public override string Text
        {
            get => caixa?.Text ?? base.Text;
            set { if (caixa != null) caixa.Text = value ?? ""; else base.Text = value; }
        }

        public void SelectAll() => caixa.SelectAll();

        internal override void ExibirValor()
        {
            escrevendo = true;
            try { caixa.Text = TextoDoValor(EditValue); }
            finally { escrevendo = false; }
        }

        internal override void PropriedadesAlteradas()
        {
            if (caixa == null) return;
            var p = Properties;
            caixa.ReadOnly = TextoSomenteLeitura;
            caixa.PasswordChar = p.PasswordChar;
            caixa.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            AplicarAparencia(caixa, p.Appearance);
            if (p.Appearance.Options.UseTextOptions)
                caixa.TextAlign = p.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
                    : p.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }

        internal virtual bool TextoSomenteLeitura => Properties.ReadOnly;

        /// <summary>The text shown for a value: by the mask when it is the display format, else by DisplayFormat.</summary>
        internal virtual string TextoDoValor(object valor)
        {
            if (valor == null || valor is DBNull) return "";
            var m = Properties.Mask;
            if (m.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(m.EditMask))
            {
                if (m.MaskType == MaskType.Numeric) return FormatarNumero(valor, m.EditMask);
                if (m.MaskType == MaskType.DateTime && valor is DateTime d) return d.ToString(m.EditMask, CultureInfo.CurrentCulture);
            }
            if (Properties.DisplayFormat.FormatType != FormatType.None) return Properties.DisplayFormat.GetDisplayText(valor);
            return Convert.ToString(valor, CultureInfo.CurrentCulture);
        }

        static string FormatarNumero(object valor, string mascara)
        {
            try
            {
                decimal d = Convert.ToDecimal(valor, CultureInfo.CurrentCulture);
                return mascara.StartsWith("d", StringComparison.OrdinalIgnoreCase)
                    ? ((long)decimal.Truncate(d)).ToString(mascara, CultureInfo.CurrentCulture)
                    : d.ToString(mascara, CultureInfo.CurrentCulture);
            }
            catch (FormatException) { return Convert.ToString(valor, CultureInfo.CurrentCulture); }
        }

        /// <summary>The value for what the user typed: a decimal under a Numeric mask, a DateTime under a DateTime mask.</summary>
        internal virtual object ValorDoTexto(string texto)
        {
            var m = Properties.Mask;
            if (m.MaskType == MaskType.Numeric)
                return decimal.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out var d) ? (object)d : null;
            if (m.MaskType == MaskType.DateTime)
                return LerData(texto, m.EditMask);
            return texto;
        }

        internal static object LerData(string texto, string mascara)
        {
            if (string.IsNullOrWhiteSpace(texto)) return null;
            if (!string.IsNullOrEmpty(mascara) && DateTime.TryParseExact(texto.Trim(), mascara, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d))
                return d;
            return DateTime.TryParse(texto, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? (object)d : null;
        }

        /// <summary>A Numeric mask takes digits, the sign and the decimal separator (either '.' or ',' key gives it).</summary>
        void FiltrarTecla(object sender, KeyPressEventArgs e)
        {
            var m = Properties.Mask;
            if (m.MaskType != MaskType.Numeric || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == '-') return;
            e.Handled = true;
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool inteiro = m.EditMask.StartsWith("d", StringComparison.OrdinalIgnoreCase);
            if ((e.KeyChar == '.' || e.KeyChar == ',') && !inteiro && !caixa.Text.Contains(sep))
                caixa.SelectedText = sep;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit())
        {
            caixa.Multiline = true;
            caixa.AcceptsReturn = true;
            caixa.WordWrap = true;
            caixa.ScrollBars = ScrollBars.Vertical;
            Size = new Size(100, 96);
        }

        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)props;

        internal override void PropriedadesAlteradas()
        {
            base.PropriedadesAlteradas();
            if (caixa != null) caixa.ScrollBars = Properties.ScrollBars;
        }

        internal override void TeclaDoEditor(KeyEventArgs e) { }
    }

    /// <summary>A text editor with buttons at its right; a button click (or its Shortcut key) raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly Panel painelBotoes = new Panel { Dock = DockStyle.Right, Width = 0 };
        List<EditorButton> montados = new List<EditorButton>();

        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }

        internal ButtonEdit(RepositoryItemButtonEdit propriedades) : base(propriedades)
        {
            Controls.Add(painelBotoes);
        }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)props;

        public event ButtonPressedEventHandler ButtonClick
        {
            add => Properties.ButtonClick += value;
            remove => Properties.ButtonClick -= value;
        }

        public void PerformClick(EditorButton botao) => ClicarBotao(botao);

        internal virtual void ClicarBotao(EditorButton botao)
        {
            if (!Enabled || !botao.Enabled) return;
            Properties.DispararButtonClick(this, botao);
        }

        internal override void PropriedadesAlteradas()
        {
            base.PropriedadesAlteradas();
            if (caixa == null || montados.SequenceEqual(Properties.Buttons)) return;
            montados = Properties.Buttons.ToList();
            foreach (Control c in painelBotoes.Controls.Cast<Control>().ToList()) c.Dispose();
            int largura = 0;
            foreach (var b in Properties.Buttons.Where(b => b.Visible).Reverse())
            {
                var botao = new Button
                {
                    Text = b.Legenda, Image = b.Image, Enabled = b.Enabled, TabStop = false, Dock = DockStyle.Right,
                    Width = b.Width > 0 ? b.Width : 22, FlatStyle = FlatStyle.Flat, Margin = Padding.Empty
                };
                var eb = b;
                botao.Click += (s, e) => ClicarBotao(eb);
                painelBotoes.Controls.Add(botao);
                largura += botao.Width;
            }
            painelBotoes.Width = largura;
        }

        internal override bool TextoSomenteLeitura => Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;

        internal override void TeclaDoEditor(KeyEventArgs e)
        {
            var atalho = Properties.Buttons.FirstOrDefault(b => b.Shortcut.Key != Keys.None && b.Shortcut.Key == e.KeyData);
            if (atalho != null) { e.Handled = true; ClicarBotao(atalho); return; }
            base.TeclaDoEditor(e);
        }
    }

    /// <summary>A combo: its Combo button, F4, Alt+Down or a click on its text opens the list; Up/Down step through it.</summary>
    public class ComboBoxEdit : ButtonEdit
    {
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }

        internal ComboBoxEdit(RepositoryItemComboBox propriedades) : base(propriedades)
        {
            caixa.Click += (s, e) => { if (caixa.ReadOnly && !Properties.ReadOnly && AbrirAoClicar) ShowPopup(); };
        }

        internal virtual bool AbrirAoClicar => true;

        internal override void ClicarBotao(EditorButton botao)
        {
            if (botao.Kind == ButtonPredefines.Combo) { if (Enabled && !Properties.ReadOnly) ShowPopup(); }
            else base.ClicarBotao(botao);
        }

        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)props;

        internal int SelectedIndex
        {
            get => IndiceDoValor(EditValue);
            set => EditValue = value >= 0 && value < Properties.Itens.Count ? ValorDoItem(Properties.Itens[value]) : null;
        }

        internal virtual object ValorDoItem(object item) => item;

        internal int IndiceDoValor(object valor)
        {
            for (int i = 0; i < Properties.Itens.Count; i++)
                if (ImageComboBoxItemCollection.ValoresIguais(ValorDoItem(Properties.Itens[i]), valor)) return i;
            return -1;
        }

        internal void ShowPopup()
        {
            var menu = new ContextMenuStrip();
            foreach (var item in Properties.Itens)
            {
                var i = item;
                var m = new ToolStripMenuItem(Convert.ToString(item)) { Checked = ImageComboBoxItemCollection.ValoresIguais(ValorDoItem(i), EditValue) };
                m.Click += (s, e) => { EditValue = ValorDoItem(i); caixa.Focus(); };
                menu.Items.Add(m);
            }
            menu.Show(this, new Point(0, Height));
        }

        internal override void TeclaDoEditor(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.F4 && e.Modifiers == Keys.None) || e.KeyData == (Keys.Down | Keys.Alt))
            {
                e.Handled = true;
                if (!Properties.ReadOnly) ShowPopup();
                return;
            }
            if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && e.Modifiers == Keys.None && Properties.Itens.Count > 0 && !Properties.ReadOnly)
            {
                int i = SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                SelectedIndex = Math.Max(0, Math.Min(Properties.Itens.Count - 1, i));
                e.Handled = true;
                return;
            }
            base.TeclaDoEditor(e);
        }
    }

    /// <summary>A combo of ImageComboBoxItems: EditValue is the chosen item's Value, the text its Description.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit() : base(new RepositoryItemImageComboBox()) { }

        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)props;

        internal override object ValorDoItem(object item) => (item as ImageComboBoxItem)?.Value ?? item;

        internal override string TextoDoValor(object valor)
        {
            var item = Properties.Items.GetItem(valor);
            return item != null ? item.Description : base.TextoDoValor(valor);
        }

        internal override object ValorDoTexto(string texto)
        {
            foreach (ImageComboBoxItem item in Properties.Items)
                if (item.Description == texto) return item.Value;
            return texto.Length == 0 ? null : EditValue;
        }

        internal override bool TextoSomenteLeitura => true;
        internal override bool AbrirAoClicar => Properties.ShowDropDown != ShowDropDown.Never;

        internal override void PropriedadesAlteradas()
        {
            base.PropriedadesAlteradas();
            if (caixa != null) ExibirValor();
        }
    }

    /// <summary>A date editor: EditValue is a DateTime (or null), read from the text by its DateTime mask.</summary>
    public class DateEdit : ButtonEdit
    {
        public DateEdit() : base(new RepositoryItemDateEdit())
        {
            Properties.Mask.MaskType = MaskType.DateTime;
            Properties.Mask.EditMask = "d";
            Properties.Mask.UseMaskAsDisplayFormat = true;
        }

        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)props;
    }

    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() : base(new RepositoryItemSpinEdit()) { }
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)props;
    }

    /// <summary>A check box: EditValue and Checked are the same bool; the caption is Properties.Caption.</summary>
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox caixa = new CheckBox { Dock = DockStyle.Fill };

        public CheckEdit() : base(new RepositoryItemCheckEdit())
        {
            Editor = caixa;
            Controls.Add(caixa);
            caixa.CheckedChanged += (s, e) =>
            {
                if (!Equals(base.EditValue, caixa.Checked)) DefinirValor(caixa.Checked, false);
            };
            Encaminhar(caixa);
            base.EditValue = false;
            Size = new Size(75, 19);
        }

        public RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)props;

        public bool Checked { get => caixa.Checked; set => caixa.Checked = value; }

        public override object EditValue
        {
            get => base.EditValue;
            set => base.EditValue = value is bool b ? b : value != null && !(value is DBNull) && Convert.ToBoolean(value);
        }

        public override string Text { get => Properties.Caption; set => Properties.Caption = value ?? ""; }

        internal override void ExibirValor() => caixa.Checked = (bool)base.EditValue;

        internal override void PropriedadesAlteradas()
        {
            caixa.Text = Properties.Caption;
            caixa.AutoCheck = !Properties.ReadOnly;
            caixa.CheckAlign = Properties.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            AplicarAparencia(caixa, Properties.Appearance);
        }
    }

    /// <summary>A combo of checked items; the code only fills its items and reads the checked values.</summary>
    public class CheckedComboBoxEdit : ButtonEdit
    {
        public CheckedComboBoxEdit() : base(new RepositoryItemCheckedComboBoxEdit()) { }
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)props;
    }

    /// <summary>A track bar; its Properties.ReadOnly makes it unmovable.</summary>
    public class TrackBarControl : BaseEdit
    {
        readonly TrackBar barra = new TrackBar { Dock = DockStyle.Fill };

        public TrackBarControl() : base(new RepositoryItemTrackBar())
        {
            Editor = barra;
            Controls.Add(barra);
            barra.ValueChanged += (s, e) => DefinirValor(barra.Value, false);
            Encaminhar(barra);
            base.EditValue = 0;
        }

        public RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)props;

        internal override void ExibirValor() => barra.Value = Convert.ToInt32(EditValue ?? 0);
        internal override void PropriedadesAlteradas() => barra.Enabled = !Properties.ReadOnly;
    }
}
