// Stand-in for DevExpress (DevExpress.XtraEditors controls, XtraForm, XtraMessageBox; DevExpress.LookAndFeel,
// DevExpress.Skins, DevExpress.UserSkins): Windows Forms Label, Button, Panel, GroupBox, ListBox and Form underneath.
// Skins and look-and-feel only style, so they are kept as settings and do nothing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Vertical }

    public class ImageOptions
    {
        internal Action<Image> AoMudar;
        Image image;
        public Image Image { get => image; set { image = value; AoMudar?.Invoke(value); } }
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode;

        public LabelControl() { AutoSize = true; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Default grows with the text; None keeps the size; Vertical wraps within the width.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            BaseEdit.AplicarAparencia(this, Appearance);
            if (Appearance.Options.UseTextOptions)
                TextAlign = Appearance.TextOptions.HAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight
                    : Appearance.TextOptions.HAlignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageOptions.AoMudar = i => { Image = i; ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public string ToolTip { get; set; }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            BaseEdit.AplicarAparencia(this, Appearance);
        }
    }

    /// <summary>A button that stays down: each click flips Checked and raises CheckedChanged.</summary>
    public class CheckButton : SimpleButton
    {
        bool marcado;
        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get => marcado;
            set
            {
                if (marcado == value) return;
                marcado = value;
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            BaseEdit.AplicarAparencia(this, Appearance);
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ListBoxControl : ListBox { }

    /// <summary>A checked list whose items carry a value and a description (Items.Add(value, description)).</summary>
    public class CheckedListBoxControl : CheckedListBox
    {
        public CheckedListBoxControl()
        {
            CheckOnClick = true;
            Items.Alterada += (s, e) =>
            {
                base.Items.Clear();
                foreach (var i in Items) base.Items.Add(i, i.CheckState);
            };
            ItemCheck += (s, e) => ((CheckedListBoxItem)base.Items[e.Index]).CheckState = e.NewValue;
        }

        public new CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
    }

    public class IconOptions
    {
        internal Form Dono;
        public Icon Icon { get => Dono.Icon; set => Dono.Icon = value; }
        public bool ShowIcon { get => Dono.ShowIcon; set => Dono.ShowIcon = value; }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new IconOptions { Dono = this }; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public IconOptions IconOptions { get; }

        protected override void OnLoad(EventArgs e)
        {
            BaseEdit.AplicarAparencia(this, Appearance);
            base.OnLoad(e);
        }
    }

    /// <summary>A message dialog whose button captions come from Localizer.Active; Show returns the button pressed.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string texto) => Show(texto, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        public static DialogResult Show(string texto, string titulo, MessageBoxButtons botoes, MessageBoxIcon icone) => Show(texto, titulo, botoes, icone, MessageBoxDefaultButton.Button1);

        public static DialogResult Show(string texto, string titulo, MessageBoxButtons botoes, MessageBoxIcon icone, MessageBoxDefaultButton padrao)
        {
            using (var form = new XtraMessageBoxForm(texto, titulo, botoes, icone, padrao))
                return form.ShowDialog();
        }
    }

    public class XtraMessageBoxForm : XtraForm
    {
        public XtraMessageBoxForm(string texto, string titulo, MessageBoxButtons botoes, MessageBoxIcon icone, MessageBoxDefaultButton padrao)
        {
            Text = titulo ?? "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            var resultados = Resultados(botoes);
            var linha = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(6) };
            var mensagem = new Label { Name = "lblMensagem", Text = texto ?? "", Dock = DockStyle.Fill, Padding = new Padding(12), AutoSize = false };
            var l = Localizer.Active;
            foreach (var r in resultados.Reverse())
            {
                var b = new Button { Text = Legenda(l, r), DialogResult = r, Width = 90, Name = "btn" + r };
                linha.Controls.Add(b);
                if (r == DialogResult.Cancel || resultados.Length == 1) CancelButton = b;
            }
            int indicePadrao = padrao == MessageBoxDefaultButton.Button3 ? 2 : padrao == MessageBoxDefaultButton.Button2 ? 1 : 0;
            var botaoPadrao = (Button)linha.Controls[linha.Controls.Count - 1 - Math.Min(indicePadrao, resultados.Length - 1)];
            AcceptButton = botaoPadrao;
            Controls.Add(mensagem);
            Controls.Add(linha);
            var tamanho = TextRenderer.MeasureText(mensagem.Text, Font, new Size(560, 0), TextFormatFlags.WordBreak);
            ClientSize = new Size(Math.Max(300, Math.Min(600, tamanho.Width + 40)), tamanho.Height + 40 + linha.Height);
            Shown += (s, e) => botaoPadrao.Focus();
        }

        static DialogResult[] Resultados(MessageBoxButtons botoes)
        {
            switch (botoes)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        static string Legenda(Localizer l, DialogResult r)
        {
            switch (r)
            {
                case DialogResult.Cancel: return l.GetLocalizedString(StringId.MsgButtonCancel);
                case DialogResult.Yes: return l.GetLocalizedString(StringId.MsgButtonYes);
                case DialogResult.No: return l.GetLocalizedString(StringId.MsgButtonNo);
                case DialogResult.Abort: return l.GetLocalizedString(StringId.MsgButtonAbort);
                case DialogResult.Retry: return l.GetLocalizedString(StringId.MsgButtonRetry);
                case DialogResult.Ignore: return l.GetLocalizedString(StringId.MsgButtonIgnore);
                default: return l.GetLocalizedString(StringId.MsgButtonOK);
            }
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "";
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public void SetSkinStyle(string skin) => SkinName = skin;
    }

    public static class LookAndFeelHelper
    {
        public static void ForceDefaultLookAndFeelChanged() { }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static void EnableFormSkins() { }
        public static void EnableMdiFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}
