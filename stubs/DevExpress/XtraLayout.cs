// Stand-in for the DevExpress layout control (DevExpress.XtraLayout) used by Presentation.Core and
// BOK.Presentation; written from their callers, on a Windows Forms panel. The hosted controls keep the
// places the designer gave them; each item shows its caption in a label beside its control, hides both
// when it is hidden, and a group passes Enabled and visibility on to every control inside it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>Base of the items and groups of a layout.</summary>
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private string text;
        private LayoutVisibility visibility;
        internal LayoutControlGroup ParentGroup;

        public string Name { get; set; }
        public string Text { get => text; set { text = value; Changed(); } }
        public string CustomizationFormText { get; set; }
        /// <summary>
        /// Location and Size are only stored in this stub, and each hosted control stays where the
        /// designer placed it. DevExpress instead positions the hosted controls itself from the
        /// layout items.
        /// </summary>
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        public Locations TextLocation { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public bool AllowHotTrack { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();

        /// <summary>Shown or hidden; hiding an item hides its control and caption.</summary>
        public LayoutVisibility Visibility { get => visibility; set { visibility = value; Changed(); } }

        private bool IsHidden => visibility == LayoutVisibility.Never || visibility == LayoutVisibility.OnlyInCustomization;

        internal LayoutControl Owner => ParentGroup?.Owner;
        internal bool ShownInParents => !IsHidden && (ParentGroup == null || (ParentGroup.Expanded && ParentGroup.ShownInParents));
        internal bool EnabledInParents => ParentGroup == null || (ParentGroup.Enabled && ParentGroup.EnabledInParents);

        protected void Changed() { Owner?.UpdateItem(this); }
        public void BeginInit() { }
        public void EndInit() { Changed(); }
    }

    /// <summary>An item that holds one control and its caption.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;
        public Control Control { get => control; set { control = value; Changed(); } }
    }

    /// <summary>Empty space of a layout.</summary>
    public class EmptySpaceItem : BaseLayoutItem { }

    public class LayoutGroupItemCollection : List<BaseLayoutItem>
    {
        internal LayoutControlGroup group;
        public void AddRange(BaseLayoutItem[] items)
        {
            base.AddRange(items);
            foreach (var i in items) { i.ParentGroup = group; group.Owner?.UpdateItem(i); }
        }
    }

    /// <summary>A group of items; its Enabled, Expanded and visibility reach every control in it.</summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        private bool enabled = true, expanded = true;
        internal LayoutControl RootOwner;

        public LayoutControlGroup() { Items = new LayoutGroupItemCollection { group = this }; }
        public LayoutGroupItemCollection Items { get; }
        internal new LayoutControl Owner => RootOwner ?? ParentGroup?.Owner;
        public bool Enabled { get => enabled; set { enabled = value; ApplyEnabled(); } }
        public bool Expanded { get => expanded; set { expanded = value; UpdateAll(); } }
        /// <summary>
        /// ExpandButtonVisible, GroupBordersVisible and CaptionImage are only stored, because this
        /// stub draws no group caption, border or expand button, all of which DevExpress draws on a
        /// group.
        /// </summary>
        public bool ExpandButtonVisible { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public Image CaptionImage { get; set; }

        /// <summary>Sets Enabled of every control in the group (and its groups) to the group's state.</summary>
        internal void ApplyEnabled(bool onlyDisable = false)
        {
            foreach (var item in Items)
            {
                if (item is LayoutControlItem li && li.Control != null && !(onlyDisable && li.EnabledInParents)) li.Control.Enabled = li.EnabledInParents;
                (item as LayoutControlGroup)?.ApplyEnabled(onlyDisable);
            }
            UpdateAll();
        }

        internal void UpdateAll()
        {
            var owner = Owner;
            if (owner == null) return;
            foreach (var item in Items)
            {
                owner.UpdateItem(item);
                (item as LayoutControlGroup)?.UpdateAll();
            }
        }
    }

    /// <summary>The layout control: a panel with the hosted controls and the items' captions.</summary>
    public class LayoutControl : Panel, ISupportInitialize, IStyleController
    {
        private LayoutControlGroup root;
        private readonly Dictionary<LayoutControlItem, Label> captions = new Dictionary<LayoutControlItem, Label>();
        private bool initializing;

        public LayoutControl() { Root = new LayoutControlGroup(); AutoScroll = true; }

        public LayoutControlGroup Root
        {
            get => root;
            set
            {
                if (root != null) root.RootOwner = null;
                root = value;
                if (root != null) { root.RootOwner = this; root.UpdateAll(); }
            }
        }

        /// <summary>
        /// AllowCustomizationMenu and the customization-form options are only stored, so this stub
        /// offers no customization menu or form, unlike DevExpress, which provides them.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; } = true;
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        internal void UpdateItem(BaseLayoutItem item)
        {
            if (initializing) return;
            if (item is LayoutControlGroup g) { g.UpdateAll(); return; }
            if (!(item is LayoutControlItem li) || li.Control == null) return;
            var c = li.Control;
            if (c.Parent == null) Controls.Add(c);
            bool visible = li.ShownInParents;
            c.Visible = visible;
            if (!captions.TryGetValue(li, out var label))
            {
                label = new Label { AutoSize = true, BackColor = Color.Transparent };
                captions[li] = label;
                Controls.Add(label);
                c.LocationChanged += (s, e) => UpdateItem(li);
                c.SizeChanged += (s, e) => UpdateItem(li);
            }
            label.Text = li.Text ?? "";
            label.Visible = visible && li.TextVisible && !string.IsNullOrEmpty(li.Text);
            label.Enabled = c.Enabled;
            int width = li.TextSize.Width > 0 ? li.TextSize.Width : label.PreferredWidth;
            label.Location = li.TextLocation == Locations.Top
                ? new Point(c.Left, c.Top - label.PreferredHeight - 2)
                : new Point(c.Left - width - li.TextToControlDistance, c.Top + Math.Max(0, (c.Height - label.PreferredHeight) / 2));
            if (li.AppearanceItemCaption.TextOptions.HAlignment == HorzAlignment.Far || li.ParentGroup?.AppearanceItemCaption.TextOptions.HAlignment == HorzAlignment.Far)
                label.Left = c.Left - label.PreferredWidth - li.TextToControlDistance;
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; root?.ApplyEnabled(true); }

        /// <summary>Captions are placed again after every layout (scaling moves the controls and the labels alike).</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            foreach (var item in captions.Keys.ToList()) UpdateItem(item);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseControl bc && bc.StyleController == null) bc.StyleController = this;
        }
    }
}
