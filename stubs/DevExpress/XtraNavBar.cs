// Stand-in for the DevExpress navigation bar (DevExpress.XtraNavBar) used by Presentation.Core and
// BOK.Presentation; written from their callers, on a Windows Forms panel with one button per group and
// per item link. Selecting a link (by click or from code) raises SelectedLinkChanged; activating a group
// raises ActiveGroupChanged.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// Imitates a navigation bar on a Windows Forms panel. Groups and item links are held in list
    /// collections that point back to their group and bar, and changes to captions, enabled state,
    /// expansion, selection or collection contents call the bar's Rebuild. Rebuild removes and
    /// disposes every child control except group control containers. It then docks a header button
    /// per group and, under each open group, either that group's container or a button per link
    /// whose item is not null. In NavigationPane view the open group is the active one (or the
    /// first); otherwise each expanded group is open. Clicking an enabled link selects it when
    /// AllowSelectedLink is set, selecting a link in another group first activates that group, and
    /// Rebuild does nothing between BeginInit and EndInit.
    /// </summary>
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }
    public enum NavBarImage { Default, Large, Small }
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
    public enum NavPaneState { Expanded, Collapsed }

    public class NavBarGroupEventArgs : EventArgs
    {
        internal NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavPaneOptions
    {
        public bool AllowOptionsMenuItem { get; set; }
        public int ExpandedWidth { get; set; } = 160;
        public bool ShowGroupImageInHeader { get; set; }
        public bool ShowOverflowPanel { get; set; } = true;
        public bool ShowSplitter { get; set; } = true;
        /// <summary>
        /// This is fixed at false in this stub, which never animates, whereas in DevExpress it
        /// reports whether the navigation pane is in the middle of an animation.
        /// </summary>
        public bool IsAnimationInProgress => false;
        internal NavBarControl owner;
        private NavPaneState state;
        /// <summary>Collapsed shrinks the bar to its collapsed width; Expanded gives it ExpandedWidth.</summary>
        public NavPaneState NavPaneState
        {
            get => state;
            set { state = value; if (owner != null) owner.Width = value == NavPaneState.Collapsed ? owner.CalcCollapsedPaneWidth() : ExpandedWidth; }
        }
    }

    /// <summary>A navigation entry; shown in groups through its links.</summary>
    public class NavBarItem : Component
    {
        private bool enabled = true;
        private string caption;
        public NavBarItem() { }
        public NavBarItem(string caption) { Caption = caption; }
        public string Caption { get => caption; set { caption = value; Changed(); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed(); } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public int SmallImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public NavLinkCollection Links { get; } = new NavLinkCollection();
        private void Changed() { foreach (var l in Links) l.Group?.NavBar?.Rebuild(); }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; item?.Links.Add(this); }
        public NavBarItem Item { get; }
        internal NavBarGroup Group { get; set; }
    }

    public class NavLinkCollection : List<NavBarItemLink>
    {
        internal NavBarGroup group;
        public NavBarItemLink Add(NavBarItem item) { var l = new NavBarItemLink(item); AddRange(new[] { l }); return l; }
        public void AddRange(NavBarItemLink[] links)
        {
            base.AddRange(links);
            if (group == null) return;
            foreach (var l in links) l.Group = group;
            group.NavBar?.Rebuild();
        }
    }

    /// <summary>A container shown in a group of style ControlContainer.</summary>
    public class NavBarGroupControlContainer : ContainerControl
    {
        public NavBarGroupControlContainer() { BackColor = SystemColors.Control; }
    }

    /// <summary>A group of links (or a control container).</summary>
    public class NavBarGroup : Component
    {
        private string caption;
        private bool expanded = true;
        public NavBarGroup() { ItemLinks = new NavLinkCollection { group = this }; }
        public NavBarGroup(string caption) : this() { Caption = caption; }
        public string Caption { get => caption; set { caption = value; NavBar?.Rebuild(); } }
        public string Name { get; set; }
        public bool Expanded { get => expanded; set { expanded = value; NavBar?.Rebuild(); } }
        public NavLinkCollection ItemLinks { get; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public int GroupClientHeight { get; set; }
        public int SmallImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public Size LargeImageSize { get; set; }
        public NavBarImage GroupCaptionUseImage { get; set; }
        public bool NavigationPaneVisible { get; set; } = true;
        internal NavBarControl NavBar { get; set; }

        /// <summary>Selecting a link of the group selects it in the nav bar (and raises SelectedLinkChanged).</summary>
        public NavBarItemLink SelectedLink
        {
            get => NavBar?.SelectedLink?.Group == this ? NavBar.SelectedLink : null;
            set { if (NavBar != null) NavBar.SelectedLink = value; }
        }

        public int SelectedLinkIndex
        {
            get => SelectedLink == null ? -1 : ItemLinks.IndexOf(SelectedLink);
            set => SelectedLink = value >= 0 && value < ItemLinks.Count ? ItemLinks[value] : null;
        }
    }

    public class NavBarGroupCollection : List<NavBarGroup>
    {
        internal NavBarControl navBar;
        public new void Add(NavBarGroup group) { AddRange(new[] { group }); }
        public void AddRange(NavBarGroup[] groups) { base.AddRange(groups); foreach (var g in groups) g.NavBar = navBar; navBar.Rebuild(); }
    }

    public class NavItemCollection : List<NavBarItem>
    {
        public void AddRange(NavBarItem[] items) { base.AddRange(items); }
    }

    /// <summary>The navigation bar: a header button per group and, under the active group, a button per link.</summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        private NavBarGroup activeGroup;
        private NavBarItemLink selectedLink;
        private bool initializing;

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection { navBar = this };
            OptionsNavPane.owner = this;
            BackColor = SystemColors.Window;
            AutoScroll = true;
        }

        public NavBarGroupCollection Groups { get; }
        public NavItemCollection Items { get; } = new NavItemCollection();
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        public bool AllowSelectedLink { get; set; }
        public NavBarViewKind PaintStyleKind { get; set; }
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }

        public event NavBarGroupEventHandler ActiveGroupChanged;
        public event NavBarSelectedLinkChangedEventHandler SelectedLinkChanged;

        public NavBarGroup ActiveGroup
        {
            get => activeGroup;
            set
            {
                if (activeGroup == value) return;
                activeGroup = value;
                Rebuild();
                ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value));
            }
        }

        /// <summary>The selected link; setting it (also from code) raises SelectedLinkChanged.</summary>
        public NavBarItemLink SelectedLink
        {
            get => selectedLink;
            set
            {
                if (selectedLink == value) return;
                selectedLink = value;
                if (value?.Group != null && value.Group != activeGroup) ActiveGroup = value.Group;
                Rebuild();
                SelectedLinkChanged?.Invoke(this, new NavBarSelectedLinkChangedEventArgs(value));
            }
        }

        /// <summary>
        /// This stub returns a fixed 32 pixels, whereas DevExpress works out the collapsed pane
        /// width from the current view.
        /// </summary>
        public int CalcCollapsedPaneWidth() => 32;

        internal void Rebuild()
        {
            if (initializing) return;
            SuspendLayout();
            foreach (var c in Controls.OfType<Control>().Where(c => !(c is NavBarGroupControlContainer)).ToList()) { Controls.Remove(c); c.Dispose(); }
            foreach (var container in Controls.OfType<NavBarGroupControlContainer>()) container.Visible = false;
            // Docked controls are laid out from the back of the z-order, so the first part is sent to the back last.
            var parts = new List<Control>();
            foreach (var group in Groups)
            {
                var header = new Button { Text = group.Caption, Dock = DockStyle.Top, Height = 28, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font, FontStyle.Bold) };
                header.Click += (s, e) => ActiveGroup = group;
                parts.Add(header);
                bool open = PaintStyleKind == NavBarViewKind.NavigationPane ? group == (activeGroup ?? Groups.FirstOrDefault()) : group.Expanded;
                if (!open) continue;
                if (group.GroupStyle == NavBarGroupStyle.ControlContainer && group.ControlContainer != null)
                {
                    var cc = group.ControlContainer;
                    cc.Dock = DockStyle.Top;
                    cc.Height = group.GroupClientHeight > 0 ? group.GroupClientHeight : 100;
                    cc.Visible = true;
                    parts.Add(cc);
                    continue;
                }
                foreach (var link in group.ItemLinks.Where(l => l.Item != null))
                {
                    bool selected = AllowSelectedLink && link == selectedLink;
                    var b = new Button
                    {
                        Text = link.Item.Caption, Dock = DockStyle.Top, Height = 26, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft,
                        Enabled = link.Item.Enabled, BackColor = selected ? SystemColors.Highlight : BackColor, ForeColor = selected ? SystemColors.HighlightText : SystemColors.ControlText
                    };
                    b.FlatAppearance.BorderSize = 0;
                    b.Click += (s, e) => ClickLink(link);
                    parts.Add(b);
                }
            }
            for (int i = parts.Count - 1; i >= 0; i--) { if (!Controls.Contains(parts[i])) Controls.Add(parts[i]); parts[i].SendToBack(); }
            ResumeLayout();
        }

        private void ClickLink(NavBarItemLink link)
        {
            if (link.Item.Enabled && AllowSelectedLink) SelectedLink = link;
        }

        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; Rebuild(); }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class NavBarSelectedLinkChangedEventArgs : EventArgs
    {
        internal NavBarSelectedLinkChangedEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }

    public delegate void NavBarSelectedLinkChangedEventHandler(object sender, NavBarSelectedLinkChangedEventArgs e);
}
