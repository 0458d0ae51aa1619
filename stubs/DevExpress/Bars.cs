// Stand-in for DevExpress (DevExpress.XtraBars and DevExpress.XtraBars.Ribbon): bar items shown as ToolStrip items.
// BarManager puts each Bar as a ToolStrip in its BarDockControl; RibbonControl shows its visible pages as tabs, each
// visible group as a ToolStrip of its items; RibbonStatusBar is a StatusStrip. Clicking an item (or PerformClick)
// raises its ItemClick with the item; Caption, Visibility, Enabled and images follow onto what is shown.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment { Default, Right }
    public enum BarItemVisibility { Always, Never }
    public enum BarStaticItemSize { None, Spring }
    public enum BarDockStyle { None, Top, Bottom }
    [Flags] public enum BarCanDockStyle { Bottom = 16, All = 63 }

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions
    {
        internal Action Alterou;
        Image image, largeImage;
        public Image Image { get => image; set { image = value; Alterou?.Invoke(); } }
        public Image LargeImage { get => largeImage; set { largeImage = value; Alterou?.Invoke(); } }
    }

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    public class BarItem : Component
    {
        string caption = "";
        BarItemVisibility visibility;
        internal event EventHandler Alterado;

        public BarItem() { ImageOptions.Alterou = Alterou; }

        public string Caption { get => caption; set { caption = value ?? ""; Alterou(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Alterou(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();

        public event ItemClickEventHandler ItemClick;

        public void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

        void Alterou() => Alterado?.Invoke(this, EventArgs.Empty);

        internal virtual ToolStripItem CriarVisual(bool grande)
        {
            var visual = new ToolStripButton();
            if (grande) visual.TextImageRelation = TextImageRelation.ImageAboveText;
            Ligar(visual, grande);
            return visual;
        }

        /// <summary>Keeps the shown ToolStripItem in step with the item and routes its click to ItemClick.</summary>
        internal void Ligar(ToolStripItem visual, bool grande)
        {
            void Atualizar()
            {
                visual.Text = caption;
                visual.Visible = visibility != BarItemVisibility.Never;
                var imagem = grande ? ImageOptions.LargeImage ?? ImageOptions.Image : ImageOptions.Image;
                if (imagem != null) visual.Image = imagem;
                if (ItemAppearance.Normal.Options.UseFont && ItemAppearance.Normal.Font != null) visual.Font = ItemAppearance.Normal.Font;
            }
            Atualizar();
            visual.Name = Name;
            visual.Tag = this;
            if (Alignment == BarItemLinkAlignment.Right) visual.Alignment = ToolStripItemAlignment.Right;
            EventHandler aoMudar = (s, e) => Atualizar();
            Alterado += aoMudar;
            visual.Disposed += (s, e) => Alterado -= aoMudar;
            visual.Click += (s, e) => PerformClick();
        }
    }

    public class BarButtonItem : BarItem
    {
        public bool ActAsDropDown { get; set; }
    }

    public class BarButtonGroup : BarItem { }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }
        public int Width { get; set; }

        internal override ToolStripItem CriarVisual(bool grande)
        {
            var visual = new ToolStripStatusLabel { Spring = AutoSize == BarStaticItemSize.Spring, TextAlign = ContentAlignment.MiddleLeft };
            Ligar(visual, false);
            return visual;
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        internal BarItem Item { get; }
        internal bool BeginGroup { get; }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        public BarItemLink Add(BarItem item) => Add(item, false);

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }

        /// <summary>The links as ToolStrip items: a separator before each link that begins a group.</summary>
        internal IEnumerable<ToolStripItem> CriarVisuais(bool grande)
        {
            foreach (var link in this)
            {
                if (link.BeginGroup) yield return new ToolStripSeparator { Alignment = link.Item.Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left };
                yield return link.Item.CriarVisual(grande);
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        internal BarItem Item { get; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links) { foreach (var l in links) Add(l); }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    public class Bars : Collection<Bar>
    {
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
    }

    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] itens) { foreach (var i in itens) Add(i); }
    }

    public class BarDockControls : Collection<BarDockControl> { }

    /// <summary>The strip along one side of the form where BarManager puts the bars docked there.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }

        internal void Mostrar(IEnumerable<ToolStrip> barras)
        {
            SuspendLayout();
            Controls.Clear();
            int altura = 0;
            // Docked Top in reverse, so that the first bar (lowest DockRow) ends at the top.
            foreach (var barra in barras.Reverse())
            {
                barra.Dock = DockStyle.Top;
                Controls.Add(barra);
                altura += barra.PreferredSize.Height;
            }
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) Height = altura;
            else Width = 0;
            ResumeLayout();
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container?.Add(this); }

        public Bars Bars { get; } = new Bars();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public BarItems Items { get; } = new BarItems();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }

        /// <summary>Builds each bar as a ToolStrip (the status bar as a StatusStrip) in the dock control of its side.</summary>
        public void EndInit()
        {
            foreach (var lado in DockControls)
            {
                var estilo = lado.Dock == DockStyle.Top ? BarDockStyle.Top : lado.Dock == DockStyle.Bottom ? BarDockStyle.Bottom : BarDockStyle.None;
                lado.Mostrar(Bars.Where(b => b.DockStyle == estilo).OrderBy(b => b.DockRow).ThenBy(b => b.DockCol).Select(CriarBarra).ToList());
            }
        }

        ToolStrip CriarBarra(Bar bar)
        {
            ToolStrip barra = bar == StatusBar ? new StatusStrip { SizingGrip = false } : bar == MainMenu ? new MenuStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            barra.Name = bar.BarName;
            barra.Text = bar.Text;
            var links = new BarItemLinkCollection();
            foreach (var l in bar.LinksPersistInfo) links.Add(l.Item);
            barra.Items.AddRange(links.CriarVisuais(false).ToArray());
            return barra;
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonQuickAccessToolbarLocation { Default, Hidden }

    public class RibbonPageGroup : Component
    {
        string text = "";
        bool visible = true;
        internal RibbonControl Ribbon;

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public bool AllowTextClipping { get; set; } = true;
        public bool ShowCaptionButton { get; set; } = true;
        public string Text { get => text; set { text = value ?? ""; Ribbon?.Reconstruir(); } }
        public bool Visible { get => visible; set { visible = value; Ribbon?.Reconstruir(); } }
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        internal RibbonPage Pagina;
        public void AddRange(RibbonPageGroup[] grupos) { foreach (var g in grupos) Add(g); }
        protected override void InsertItem(int index, RibbonPageGroup item)
        {
            base.InsertItem(index, item);
            item.Ribbon = Pagina.Ribbon;
            Pagina.Ribbon?.Reconstruir();
        }
    }

    public class RibbonPage : Component
    {
        string text = "";
        bool visible = true;
        RibbonControl ribbon;

        public RibbonPage() { Groups = new RibbonPageGroupCollection { Pagina = this }; }

        internal RibbonControl Ribbon
        {
            get => ribbon;
            set { ribbon = value; foreach (var g in Groups) g.Ribbon = value; }
        }

        public RibbonPageGroupCollection Groups { get; }
        public string Name { get; set; }
        public string Text { get => text; set { text = value ?? ""; Ribbon?.Reconstruir(); } }
        public bool Visible { get => visible; set { visible = value; Ribbon?.Reconstruir(); } }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        internal RibbonControl Ribbon;
        public void AddRange(RibbonPage[] paginas) { foreach (var p in paginas) Add(p); }
        protected override void InsertItem(int index, RibbonPage item)
        {
            base.InsertItem(index, item);
            item.Ribbon = Ribbon;
            Ribbon.Reconstruir();
        }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] itens) { foreach (var i in itens) Add(i); }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
    }

    /// <summary>The ribbon: a tab per visible page; in it, each visible group is a captioned ToolStrip of its items.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        readonly TabControl abas = new TabControl { Dock = DockStyle.Fill };
        bool iniciando;

        public RibbonControl()
        {
            Pages = new RibbonPageCollection { Ribbon = this };
            Dock = DockStyle.Top;
            Height = 116;
            Controls.Add(abas);
        }

        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem { Visibility = BarItemVisibility.Never };
        public BarItems Items { get; } = new BarItems();
        public RibbonPageCollection Pages { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public int MaxItemId { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; } = true;
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        internal RibbonPage SelectedPage
        {
            get => abas.SelectedTab?.Tag as RibbonPage;
            set { foreach (TabPage aba in abas.TabPages) if (aba.Tag == value) abas.SelectedTab = aba; }
        }

        public void BeginInit() => iniciando = true;

        public void EndInit()
        {
            iniciando = false;
            Reconstruir();
        }

        internal void Reconstruir()
        {
            if (iniciando) return;
            var selecionada = SelectedPage;
            abas.SuspendLayout();
            foreach (var aba in abas.TabPages.Cast<TabPage>().ToList()) aba.Dispose();
            abas.TabPages.Clear();
            foreach (var pagina in Pages.Where(p => p.Visible))
            {
                var aba = new TabPage(pagina.Text) { Name = pagina.Name, Tag = pagina };
                var faixa = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (var grupo in pagina.Groups.Where(g => g.Visible))
                    faixa.Controls.Add(CriarGrupo(grupo));
                aba.Controls.Add(faixa);
                abas.TabPages.Add(aba);
            }
            abas.ResumeLayout();
            if (selecionada != null) SelectedPage = selecionada;
        }

        static Control CriarGrupo(RibbonPageGroup grupo)
        {
            var barra = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(24, 24), LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow };
            barra.Items.AddRange(grupo.ItemLinks.CriarVisuais(true).ToArray());
            var painel = new Panel { Name = grupo.Name, Height = 68, Margin = new Padding(2) };
            var legenda = new Label { Text = grupo.Text, Dock = DockStyle.Bottom, Height = 15, TextAlign = ContentAlignment.MiddleCenter };
            painel.Controls.Add(barra);
            painel.Controls.Add(legenda);
            painel.Width = Math.Max(60, barra.PreferredSize.Width + 4);
            return painel;
        }
    }

    /// <summary>The status bar under a ribbon: a StatusStrip of its item links.</summary>
    public class RibbonStatusBar : Control
    {
        readonly StatusStrip barra = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 27;
            Controls.Add(barra);
            ItemLinks = new LinksDaBarra(this);
        }

        public BarItemLinkCollection ItemLinks { get; }
        public RibbonControl Ribbon { get; set; }

        sealed class LinksDaBarra : BarItemLinkCollection
        {
            readonly RibbonStatusBar dono;
            public LinksDaBarra(RibbonStatusBar dono) { this.dono = dono; }
            protected override void InsertItem(int index, BarItemLink item)
            {
                base.InsertItem(index, item);
                foreach (var visual in dono.barra.Items.Cast<ToolStripItem>().ToList()) visual.Dispose();
                dono.barra.Items.AddRange(CriarVisuais(false).ToArray());
            }
        }
    }
}
