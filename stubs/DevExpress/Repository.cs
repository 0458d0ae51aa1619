// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): the editors' Properties objects. An editor reads its
// Properties (ReadOnly, PasswordChar, masks, buttons, items) and is told when they change.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        internal BaseEdit Dono;

        public void BeginInit() { }
        public void EndInit() => Alterou();

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public bool UseReadOnlyAppearance { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ReadOnly { get => readOnly; set { readOnly = value; Alterou(); } }

        internal void Alterou() => Dono?.PropriedadesAlteradas();
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char passwordChar;
        int maxLength;
        public MaskProperties Mask { get; } = new MaskProperties();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public bool ValidateOnEnterKey { get; set; }
        public char PasswordChar { get => passwordChar; set { passwordChar = value; Alterou(); } }
        public int MaxLength { get => maxLength; set { maxLength = value; Alterou(); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        ScrollBars scrollBars = ScrollBars.Vertical;
        public ScrollBars ScrollBars { get => scrollBars; set { scrollBars = value; Alterou(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit() { Buttons.Alterada += (s, e) => Alterou(); }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; Alterou(); } }

        /// <summary>Raised with the editor as sender when one of its buttons is pressed (ButtonEdit.ButtonClick is this event).</summary>
        public event ButtonPressedEventHandler ButtonClick;

        internal void DispararButtonClick(object editor, EditorButton botao) => ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(botao));
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Itens.Alterada += (s, e) => Alterou(); }
        internal virtual ComboBoxItemCollection Itens { get; } = new ComboBoxItemCollection();
        public ComboBoxItemCollection Items => Itens;
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        readonly ImageComboBoxItemCollection itens = new ImageComboBoxItemCollection();
        internal override ComboBoxItemCollection Itens => itens;
        public new ImageComboBoxItemCollection Items => itens;
        public object SmallImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
    }

    public class CalendarTimeProperties
    {
        public KeyShortcut CloseUpKey { get; set; } = KeyShortcut.Empty;
        public PopupBorderStyles PopupBorderStyle { get; set; }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public CalendarTimeProperties CalendarTimeProperties { get; } = new CalendarTimeProperties();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get => caption; set { caption = value; Alterou(); } }
        public HorzAlignment GlyphAlignment { get; set; }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemCheckedComboBoxEdit() { Items.Alterada += (s, e) => Alterou(); }
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
    }

    public class RepositoryItemTrackBar : RepositoryItem { }
}
