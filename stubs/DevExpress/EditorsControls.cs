// Stand-in for DevExpress (DevExpress.XtraEditors.Controls and .Mask): editor buttons, combo items, the localizer
// and the mask settings, as the WeldeVan screens and SydeLix's UtilitariosDevExpress use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, HotFlat }
    public enum ButtonPredefines { Ellipsis, Combo, Delete, Plus, Glyph }
    public enum ShowDropDown { SingleClick, Never }
    public enum TextEditStyles { Standard, DisableTextEditor }
    public enum PopupBorderStyles { Default, NoBorder }

    /// <summary>A button drawn at the right of a ButtonEdit; clicking it (or pressing its Shortcut) raises ButtonClick.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance,
            AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled,
            string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible;
            Image = image; Shortcut = shortcut ?? KeyShortcut.Empty;
        }

        public ButtonPredefines Kind { get; set; }
        public KeyShortcut Shortcut { get; set; } = KeyShortcut.Empty;
        internal string Caption { get; } = "";
        internal int Width { get; } = -1;
        internal bool Enabled { get; } = true;
        internal bool Visible { get; } = true;
        internal Image Image { get; }

        /// <summary>The text shown on the button: its caption, or a sign for its kind.</summary>
        internal string Legenda
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo: return "▼";
                    case ButtonPredefines.Delete: return "✕";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Glyph: return Image == null ? "…" : "";
                    default: return "…";
                }
            }
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Alterada;
        public void AddRange(EditorButton[] botoes) { foreach (var b in botoes) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Alterada?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Alterada?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Alterada?.Invoke(this, EventArgs.Empty); }
        protected override void SetItem(int index, EditorButton item) { base.SetItem(index, item); Alterada?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        internal ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>An item of an image combo: the text shown and the value that becomes EditValue.</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description; Value = value;
        }
        public string Description { get; }
        public object Value { get; }
        public override string ToString() => Description;
    }

    /// <summary>Items of a combo; the owning editor rebuilds its list whenever they change.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal event EventHandler Alterada;
        public void AddRange(IEnumerable itens) { foreach (var i in itens) Add(i); }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Alterada?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Alterada?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Alterada?.Invoke(this, EventArgs.Empty); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); Alterada?.Invoke(this, EventArgs.Empty); }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        /// <summary>One item per member of the enum: its [Description] (its name, without one) as text and the member itself as value.</summary>
        public void AddEnum(Type tipoEnum)
        {
            foreach (var valor in Enum.GetValues(tipoEnum))
            {
                string nome = Enum.GetName(tipoEnum, valor);
                var descricao = (DescriptionAttribute)Attribute.GetCustomAttribute(tipoEnum.GetField(nome), typeof(DescriptionAttribute));
                Add(new ImageComboBoxItem(descricao?.Description ?? nome, valor));
            }
        }

        /// <summary>The item whose Value equals the given value (numbers compared by value, enums by their number too).</summary>
        internal ImageComboBoxItem GetItem(object valor)
        {
            foreach (ImageComboBoxItem item in this)
                if (ValoresIguais(item.Value, valor)) return item;
            return null;
        }

        internal static bool ValoresIguais(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull;
            if (b == null || b is DBNull) return false;
            if (a.Equals(b)) return true;
            if (a.GetType() == b.GetType()) return false;
            try
            {
                if (a is string || b is string) return Convert.ToString(a) == Convert.ToString(b);
                return Convert.ToDecimal(a) == Convert.ToDecimal(b);
            }
            catch { return false; }
        }
    }

    /// <summary>An item of a checked list: value, text and whether it is checked.</summary>
    public class CheckedListBoxItem
    {
        internal CheckedListBoxItem(object value, string description) { Value = value; Description = description; }
        internal object Value { get; }
        internal string Description { get; }
        internal CheckState CheckState { get; set; }
        public override string ToString() => Description;
    }

    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        internal event EventHandler Alterada;
        public void Add(object value, string description) => Add(new CheckedListBoxItem(value, description));
        public List<object> GetCheckedValues() => this.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value).ToList();
        protected override void InsertItem(int index, CheckedListBoxItem item) { base.InsertItem(index, item); Alterada?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Alterada?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Alterada?.Invoke(this, EventArgs.Empty); }
    }

    public enum StringId { MsgButtonOK, MsgButtonCancel, MsgButtonYes, MsgButtonNo, MsgButtonAbort, MsgButtonRetry, MsgButtonIgnore }

    /// <summary>Texts of the editors' own buttons; XtraMessageBox takes its button captions from Localizer.Active.</summary>
    public class Localizer
    {
        public static Localizer Active { get; set; } = new Localizer();

        public virtual string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.MsgButtonOK: return "OK";
                case StringId.MsgButtonCancel: return "Cancel";
                case StringId.MsgButtonYes: return "&Yes";
                case StringId.MsgButtonNo: return "&No";
                case StringId.MsgButtonAbort: return "&Abort";
                case StringId.MsgButtonRetry: return "&Retry";
                default: return "&Ignore";
            }
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, RegEx, Numeric, DateTime }

    /// <summary>Mask of a text editor: Numeric and DateTime masks decide what EditValue holds and how it is shown.</summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
    }
}
