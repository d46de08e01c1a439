// Stand-in for the DevExpress bars and ribbon (DevExpress.XtraBars and its sub-namespaces) used by
// Presentation.Core and BOK.Presentation; written from their callers, on Windows Forms tool strips.
// The ribbon shows its application menu, the item links of its visible pages and its page-header links in a
// tool strip, and runs an item's click when its shortcut is pressed on the form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A key (with modifiers) or a two-key chord that runs an item.</summary>
    public class BarShortcut
    {
        private readonly Keys secondKey;
        public BarShortcut(Keys key) { Key = key; }
        public BarShortcut(Keys key, Keys secondKey) { Key = key; this.secondKey = secondKey; }
        public Keys Key { get; }
        public string DisplayString { get; set; }

        public override string ToString()
        {
            var conv = new KeysConverter();
            string text = Key == Keys.None ? "" : conv.ConvertToString(Key);
            return secondKey == Keys.None ? text : text + ", " + conv.ConvertToString(secondKey);
        }
    }

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    /// <summary>An item of a ribbon, bar or status bar.</summary>
    public class BarItem : Component
    {
        private string caption;
        private SuperToolTip superTip;
        internal event Action Changed;

        public string Caption { get => caption; set { caption = value; Changed?.Invoke(); } }
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; Changed?.Invoke(); } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public int Id { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public BarShortcut ItemShortcut { get; set; } = new BarShortcut(Keys.None);
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public BarItemLinkAlignment Alignment { get; set; }

        public event ItemClickEventHandler ItemClick;

        internal void OnChanged() { Changed?.Invoke(); }
        internal void PerformClick() { ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }
    }

    public enum BarItemLinkAlignment { Default, Left, Right }

    public class BarButtonItem : BarItem { }

    /// <summary>A text item (status bars).</summary>
    public class BarStaticItem : BarItem { }

    /// <summary>A gallery item; filled with the skins by SkinHelper, choosing one sets the application's skin.</summary>
    public class RibbonGalleryBarItem : BarItem
    {
        internal bool ListsSkins { get; set; }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item) { Item = item; }
        internal BarItem Item { get; }
    }

    /// <summary>Links to items, shown by their owner (menu, page group, header, status bar).</summary>
    public class BarItemLinkCollection : List<BarItemLink>
    {
        internal event Action Changed;
        public BarItemLink Add(BarItem item) { var link = new BarItemLink(item); base.Add(link); item.Changed += () => Changed?.Invoke(); Changed?.Invoke(); return link; }
    }

    public class BarItems : List<BarItem>
    {
        public void AddRange(BarItem[] items) { base.AddRange(items); }
    }

    public class BarDockControls : List<BarDockControl> { }

    /// <summary>A docking area of a bar manager (an empty docked control).</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { Size = Size.Empty; }
    }

    /// <summary>The bar manager of a form or control (its bars are not used here).</summary>
    public class BarManager : Component, ISupportInitialize
    {
        internal BarManager() { }
        public BarManager(IContainer container) { container?.Add(this); }
        public BarDockControls DockControls { get; } = new BarDockControls();
        public Control Form { get; set; }
        public int MaxItemId { get; set; }
        public bool UseF10KeyForMenu { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    public static class SkinHelper
    {
        /// <summary>Fills a gallery with the skins: skins are looks here, so there are none to list.</summary>
        /// <summary>Makes the gallery list the skins (shown by the ribbon as a drop-down of skin names).</summary>
        public static void InitSkinGallery(RibbonGalleryBarItem galleryItem, bool useDefaultCustomization) { galleryItem.ListsSkins = true; galleryItem.OnChanged(); }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public class RibbonPageGroupViewInfo
    {
        public Rectangle Bounds { get; internal set; }
    }

    public class RibbonPageGroupViewInfoCollection : List<RibbonPageGroupViewInfo> { }

    public class RibbonPanelViewInfo
    {
        public Rectangle Bounds { get; internal set; }
        public RibbonPageGroupViewInfoCollection Groups { get; } = new RibbonPageGroupViewInfoCollection();
    }

    /// <summary>Where the ribbon's parts are: the panel is the ribbon's client area, one group per shown item.</summary>
    public class RibbonViewInfo
    {
        public RibbonPanelViewInfo Panel { get; internal set; }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    using DevExpress.XtraBars.Ribbon.ViewInfo;

    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, Office2019 }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    public class RibbonBarManager : BarManager { internal RibbonBarManager() { } }

    public class RibbonExpandCollapseItem : BarButtonItem { }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
    }

    public class RibbonBarItems : BarItems { }

    public class RibbonPageGroup : Component
    {
        public string Text { get; set; }
        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        internal RibbonPage Page { get; set; }
        public RibbonControl Ribbon => Page?.Ribbon;
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        internal RibbonPage page;
        public void AddRange(RibbonPageGroup[] groups)
        {
            base.AddRange(groups);
            foreach (var g in groups) { g.Page = page; g.ItemLinks.Changed += () => page.Ribbon?.Rebuild(); }
            page.Ribbon?.Rebuild();
        }
    }

    public class RibbonPage : Component
    {
        private bool visible = true;
        public RibbonPage() { Groups = new RibbonPageGroupCollection { page = this }; }
        public string Text { get; set; }
        public string Name { get; set; }
        public bool Visible { get => visible; set { visible = value; Ribbon?.Rebuild(); } }
        public RibbonPageGroupCollection Groups { get; }
        internal RibbonControl Ribbon { get; set; }
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        internal RibbonControl ribbon;
        public void AddRange(RibbonPage[] pages) { base.AddRange(pages); foreach (var p in pages) p.Ribbon = ribbon; ribbon.Rebuild(); }
    }

    /// <summary>The application menu: its item links drop down from the ribbon's application button.</summary>
    public class ApplicationMenu : Component, ISupportInitialize
    {
        private RibbonControl ribbon;
        public ApplicationMenu() { ItemLinks.Changed += () => ribbon?.Rebuild(); }
        public ApplicationMenu(IContainer container) : this() { container?.Add(this); }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public RibbonControl Ribbon { get => ribbon; set { ribbon = value; if (ribbon != null) ribbon.ApplicationButtonDropDownControl = this; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The ribbon: a tool strip at the top of the form with the application menu, the item links of
    /// the visible pages' groups and the page-header links; also runs the items' shortcuts on the form.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
        private ApplicationMenu applicationMenu;
        private Form form;
        private bool initializing;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Pages = new RibbonPageCollection { ribbon = this };
            PageHeaderItemLinks.Changed += Rebuild;
            Controls.Add(strip);
        }

        /// <summary>The ribbon keeps the height of its tool strip, whatever size the designer gives it.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) =>
            base.SetBoundsCore(x, y, width, strip.PreferredSize.Height + 4, specified);

        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public RibbonPageCollection Pages { get; }
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonBarManager Manager { get; } = new RibbonBarManager();
        public RibbonExpandCollapseItem ExpandCollapseItem { get; } = new RibbonExpandCollapseItem();
        public RibbonStatusBar StatusBar { get; set; }
        public string ApplicationButtonText { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public int MaxItemId { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        /// <summary>The application menu shown by the application button.</summary>
        public object ApplicationButtonDropDownControl
        {
            get => applicationMenu;
            set { applicationMenu = value as ApplicationMenu; Rebuild(); }
        }

        public RibbonViewInfo ViewInfo
        {
            get
            {
                var panel = new RibbonPanelViewInfo { Bounds = ClientRectangle };
                foreach (ToolStripItem i in strip.Items) if (i.Visible && i.Alignment == ToolStripItemAlignment.Left) panel.Groups.Add(new RibbonPageGroupViewInfo { Bounds = i.Bounds });
                return new RibbonViewInfo { Panel = panel };
            }
        }

        internal void Rebuild()
        {
            if (initializing) return;
            strip.SuspendLayout();
            strip.Items.Clear();
            if (applicationMenu != null && applicationMenu.ItemLinks.Count > 0 && ShowApplicationButton != DefaultBoolean.False)
            {
                var menu = new ToolStripDropDownButton(string.IsNullOrEmpty(ApplicationButtonText) ? "Menu" : ApplicationButtonText);
                foreach (var link in applicationMenu.ItemLinks) menu.DropDownItems.Add(MakeItem(link.Item, () => new ToolStripMenuItem()));
                strip.Items.Add(menu);
            }
            foreach (var page in Pages.Where(p => p.Visible))
                foreach (var group in page.Groups)
                {
                    if (strip.Items.Count > 0 && group.ItemLinks.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    foreach (var link in group.ItemLinks)
                        strip.Items.Add(link.Item is RibbonGalleryBarItem gallery ? MakeGallery(gallery) : MakeItem(link.Item, () => new ToolStripButton()));
                }
            foreach (var link in PageHeaderItemLinks)
            {
                var item = MakeItem(link.Item, () => new ToolStripButton());
                item.Alignment = ToolStripItemAlignment.Right;
                strip.Items.Add(item);
            }
            strip.ResumeLayout();
        }

        private static ToolStripItem MakeItem(BarItem barItem, Func<ToolStripItem> make)
        {
            var item = make();
            item.Text = barItem.Caption;
            item.ToolTipText = barItem.SuperTip?.ToString();
            item.Click += (s, e) => barItem.PerformClick();
            return item;
        }

        /// <summary>A skin gallery: one entry per skin, the chosen one ticked; choosing one sets the application's skin.</summary>
        private ToolStripItem MakeGallery(RibbonGalleryBarItem gallery)
        {
            var button = new ToolStripDropDownButton(gallery.Caption) { Enabled = gallery.ListsSkins };
            if (!gallery.ListsSkins) return button;
            foreach (var name in DevExpress.Skins.SkinManager.SkinNames)
            {
                var entry = new ToolStripMenuItem(name) { Checked = name == DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName };
                entry.Click += (s, e) => { DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(name); Rebuild(); };
                button.DropDownItems.Add(entry);
            }
            return button;
        }

        /// <summary>Runs the item whose shortcut is pressed anywhere on the form.</summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled) return;
            var item = Items.Concat(PageHeaderItemLinks.Select(l => l.Item)).Concat(applicationMenu?.ItemLinks.Select(l => l.Item) ?? Enumerable.Empty<BarItem>())
                .FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key != Keys.None && i.ItemShortcut.Key == e.KeyData);
            if (item == null) return;
            e.Handled = true;
            item.PerformClick();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (form != null) form.KeyDown -= Form_KeyDown;
            form = FindForm();
            if (form != null) { form.KeyPreview = true; form.KeyDown += Form_KeyDown; }
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Rebuild(); }
    }

    /// <summary>The status bar: shows its item links' captions (kept up to date when they change).</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            SizingGrip = false;
            ItemLinks.Changed += Rebuild;
        }

        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        private void Rebuild()
        {
            if (InvokeRequired) { BeginInvoke((Action)Rebuild); return; }
            Items.Clear();
            foreach (var link in ItemLinks)
            {
                var i = link.Item;
                Items.Add(new ToolStripStatusLabel(i.Caption)
                {
                    ToolTipText = i.SuperTip?.ToString(),
                    ForeColor = i.ItemAppearance.Normal.ForeColor.IsEmpty ? SystemColors.ControlText : i.ItemAppearance.Normal.ForeColor,
                    Spring = link == ItemLinks.LastOrDefault(l => l.Item.Alignment != BarItemLinkAlignment.Right),
                    TextAlign = ContentAlignment.MiddleLeft
                });
            }
        }
    }

    /// <summary>A form that hosts a ribbon and a status bar (<see cref="AllowDisplayRibbon"/> false hides the ribbon).</summary>
    public class RibbonForm : Form
    {
        private RibbonControl ribbon;
        private bool allowDisplayRibbon = true;
        public RibbonControl Ribbon { get => ribbon; set { ribbon = value; if (value != null) value.Visible = allowDisplayRibbon; } }
        public RibbonStatusBar StatusBar { get; set; }
        public bool AllowDisplayRibbon { get => allowDisplayRibbon; set { allowDisplayRibbon = value; if (ribbon != null) ribbon.Visible = value; } }

        /// <summary>The MDI client (the designer makes every ribbon form an MDI container) is shown only once it holds a child form.</summary>
        protected override void OnLoad(EventArgs e)
        {
            foreach (var client in Controls.OfType<MdiClient>())
            {
                client.SendToBack();
                client.Visible = client.Controls.Count > 0;
                client.ControlAdded += (s, a) => client.Visible = true;
            }
            base.OnLoad(e);
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum TabsPosition { Bottom, Top, Left, Right }

    public class DockPanelOptions
    {
        public bool AllowDockLeft { get; set; } = true;
        public bool AllowDockRight { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
    }

    /// <summary>A dock panel: a panel docked on a side of its form, or a floating panel.</summary>
    public class DockPanel : Panel
    {
        private DockingStyle dock = DockingStyle.Float;
        public new DockingStyle Dock
        {
            get => dock;
            set
            {
                dock = value;
                base.Dock = value == DockingStyle.Float ? DockStyle.None : (DockStyle)Enum.Parse(typeof(DockStyle), value.ToString());
            }
        }
        public DockPanel RootPanel => Parent as DockPanel ?? this;
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Size FloatSize { get; set; }
        public bool FloatVertical { get; set; }
        public Size OriginalSize { get; set; }
        public bool Tabbed { get; set; }
        public TabsPosition TabsPosition { get; set; }
        public bool TabsScroll { get; set; }
    }

    public class DockPanelCollection : List<DockPanel>
    {
        public void AddRange(DockPanel[] panels) { base.AddRange(panels); }
    }

    /// <summary>Holds the dock panels of a form.</summary>
    public class DockManager : Component
    {
        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
    }
}
