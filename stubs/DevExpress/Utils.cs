// Stand-in for DevExpress WinForms (DevExpress.Utils, .Data, .Skins, .LookAndFeel, .XtraPrinting) used by
// Presentation.Core and BOK.Presentation; written from their callers, on plain Windows Forms.
// Appearances, skins and tooltips are stored only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Display format of a column or editor: a .NET format string.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    /// <summary>Images of an <see cref="ImageCollection"/>, by index and by key.</summary>
    public class Images : IEnumerable
    {
        private readonly List<Image> images = new List<Image>();
        private readonly List<string> keys = new List<string>();
        public int Count => images.Count;
        public Image this[int index] => index >= 0 && index < images.Count ? images[index] : null;
        public Image this[string key] => this[keys.IndexOf(key)];
        public IEnumerable<string> Keys => keys;
        public void Insert(int index, Image image, string key)
        {
            index = Math.Max(0, Math.Min(index, images.Count));
            images.Insert(index, image);
            keys.Insert(index, key ?? "");
        }
        public void SetKeyName(int index, string key)
        {
            while (keys.Count <= index) { images.Add(null); keys.Add(""); }
            keys[index] = key;
        }
        public IEnumerator GetEnumerator() => images.GetEnumerator();
    }

    /// <summary>Serialized image list from designer resources (no content in this stand-in).</summary>
    [Serializable]
    public class ImageCollectionStreamer { }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container) { container?.Add(this); }
        public Images Images { get; } = new Images();
        public Size ImageSize { get; set; } = new Size(16, 16);
        /// <summary>
        /// Setting ImageStream loads nothing into Images, unlike DevExpress, where the designer's
        /// stream fills the collection. Only images added through InsertImage are held.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }
        public void InsertImage(Image image, string name, Type resourceType, int index) { Images.Insert(index, image, name); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BaseToolTipItem
    {
        public string Text { get; set; }
        public override string ToString() => Text;
    }
    public class ToolTipItem : BaseToolTipItem { }
    public class ToolTipTitleItem : BaseToolTipItem { }

    public class ToolTipItemCollection : List<BaseToolTipItem> { }

    /// <summary>A tooltip made of a title and lines; shown as plain text.</summary>
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public override string ToString() => string.Join(Environment.NewLine, Items.Where(i => !string.IsNullOrEmpty(i.Text)).Select(i => i.Text));
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; private set; }
        public void Dispose() { Graphics = null; }
    }

    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics => Cache?.Graphics;
    }

    /// <summary>Paints one element; the grid header painter fills the background.</summary>
    public class ObjectPainter
    {
        /// <summary>
        /// This only fills Bounds with the header appearance's BackColor, or with the system
        /// control colour when none is set. Unlike DevExpress painters, it draws no caption, border
        /// or glyph.
        /// </summary>
        public virtual void DrawObject(ObjectInfoArgs e)
        {
            if (e?.Graphics == null) return;
            var a = (e as DevExpress.XtraGrid.Drawing.GridColumnInfoArgs)?.Appearance;
            using (var b = new SolidBrush(a != null && a.BackColor != Color.Empty ? a.BackColor : SystemColors.Control))
                e.Graphics.FillRectangle(b, e.Bounds);
        }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItemCollection : List<DXMenuItem> { }

    /// <summary>A context-menu entry; shown through a ToolStripMenuItem.</summary>
    public class DXMenuItem
    {
        protected DXMenuItem() { }
        public DXMenuItem(string caption, EventHandler click, Image image) { Caption = caption; Image = image; if (click != null) Click += click; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        internal Image Image { get; set; }
        public event EventHandler Click;
        internal void OnClick() { Click?.Invoke(this, EventArgs.Empty); }

        internal virtual ToolStripItem ToToolStripItem()
        {
            return new ToolStripMenuItem(Caption, Image, (s, e) => OnClick());
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        private bool isChecked;
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, null, image)
        {
            isChecked = check;
            if (checkedChanged != null) CheckedChanged += checkedChanged;
        }
        /// <summary>
        /// Checked and CheckedChanged are not public here, whereas DevExpress makes them public.
        /// Outside code can set the check only through the constructor, and after that it changes
        /// only by clicking.
        /// </summary>
        internal bool Checked
        {
            get => isChecked;
            set { if (isChecked != value) { isChecked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); } }
        }
        private event EventHandler CheckedChanged;
        internal override ToolStripItem ToToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image) { Checked = Checked };
            item.Click += (s, e) => { Checked = !Checked; OnClick(); };
            return item;
        }
    }

    /// <summary>A popup menu; <see cref="ShowPopup"/> shows its visible items.</summary>
    public class DXPopupMenu : DXMenuItem
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        internal void ShowPopup(Control control, Point pos)
        {
            var strip = new ContextMenuStrip();
            foreach (var item in Items.Where(i => i.Visible))
            {
                if (item.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(item.ToToolStripItem());
            }
            if (strip.Items.Count > 0) strip.Show(control, pos);
        }
    }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>The application's look and feel: the name of the chosen skin (skins are looks: the controls do not change).</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        internal string SkinName { get; private set; }
        /// <summary>
        /// This only records the name and adds it to the gallery's list. No control's look changes,
        /// unlike DevExpress, which repaints with the chosen skin.
        /// </summary>
        public void SetSkinStyle(string skinName) { SkinName = skinName; DevExpress.Skins.SkinManager.Register(skinName); }
    }
}

namespace DevExpress.Skins
{
    using DevExpress.LookAndFeel;

    /// <summary>Named colours of a skin, taken from the system colours.</summary>
    public class SkinColors
    {
        public bool Contains(string name) => GetColor(name) != Color.Empty;
        /// <summary>
        /// The name is looked up as a public static SystemColors property, case-sensitively. A name
        /// such as Control gives that system colour; any other name gives Color.Empty, which
        /// Contains reports as absent. DevExpress skins hold their own named colours.
        /// </summary>
        public Color GetColor(string name)
        {
            var p = typeof(SystemColors).GetProperty(name ?? "");
            return p != null ? (Color)p.GetValue(null) : Color.Empty;
        }
    }

    public class Skin
    {
        public SkinColors Colors { get; } = new SkinColors();
    }

    public static class CommonSkins
    {
        private static readonly Skin skin = new Skin();
        /// <summary>
        /// The look and feel is ignored, and one shared skin is returned for every call.
        /// </summary>
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => skin;
    }

    /// <summary>The skins of this stand-in: the two the program names, and any other name it chooses.</summary>
    public static class SkinManager
    {
        internal static readonly List<string> SkinNames = new List<string> { "Office 2013", "Office 2010 Silver" };
        internal static void Register(string skinName) { if (!string.IsNullOrEmpty(skinName) && !SkinNames.Contains(skinName)) SkinNames.Add(skinName); }
        /// <summary>
        /// This does nothing; in DevExpress it makes form title bars use the skin.
        /// </summary>
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>A control that can be printed.</summary>
    public interface IPrintable { }
}

namespace DevExpress.Data
{
    /// <summary>Reads the rows and fields of a data source (a BindingSource, a list, a DataTable or DataView).</summary>
    internal static class DataSourceReader
    {
        public static IList GetList(object dataSource) => (dataSource is IListSource source ? source.GetList() : dataSource) as IList;

        public static PropertyDescriptorCollection GetFields(object dataSource)
        {
            if (dataSource is IListSource source) dataSource = source.GetList();
            if (dataSource is ITypedList typed) return typed.GetItemProperties(null);
            if (dataSource is IList list)
            {
                var itemType = list.GetType().GetInterfaces().Concat(new[] { list.GetType() })
                    .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IList<>)).Select(t => t.GetGenericArguments()[0]).FirstOrDefault();
                if (itemType != null && itemType != typeof(object)) return TypeDescriptor.GetProperties(itemType);
                return list.Count > 0 && list[0] != null ? TypeDescriptor.GetProperties(list[0]) : PropertyDescriptorCollection.Empty;
            }
            return dataSource == null ? PropertyDescriptorCollection.Empty : TypeDescriptor.GetProperties(dataSource);
        }
    }
}
