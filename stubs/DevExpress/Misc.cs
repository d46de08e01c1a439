// Stand-in for smaller DevExpress WinForms parts (XtraTab, XtraSplashScreen, XtraWaitForm, XtraRichEdit,
// XtraVerticalGrid, XtraTreeList) used by Presentation.Core and BOK.Presentation; written from their
// callers, each on the matching Windows Forms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public XtraTabPage() { UseVisualStyleBackColor = true; }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public enum ShowMode { Form, Image }

    /// <summary>A borderless splash form; in image mode it shows <see cref="SplashImage"/> at its size.</summary>
    public class SplashScreen : Form
    {
        private Image splashImage;
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }
        public ShowMode ShowMode { get; set; }
        public bool AllowControlsInImageMode { get; set; }
        public Image SplashImage
        {
            get => splashImage;
            set
            {
                splashImage = value;
                BackgroundImage = value;
                BackgroundImageLayout = ImageLayout.Stretch;
                if (value != null && ShowMode == ShowMode.Image) ClientSize = value.Size;
            }
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A wait indicator: a running bar with a caption and a description.</summary>
    public class ProgressPanel : Control
    {
        private readonly ProgressBar bar = new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30, Size = new Size(36, 12) };
        private string caption = "", description = "";
        public ProgressPanel() { Controls.Add(bar); SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true); }
        public string Caption { get => caption; set { caption = value ?? ""; Invalidate(); } }
        public string Description { get => description; set { description = value ?? ""; Invalidate(); } }
        public int CaptionToDescriptionDistance { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();

        /// <summary>
        /// Caption and description are both drawn in the control's ForeColor, and Appearance is
        /// never read; DevExpress, by contrast, takes colours from Appearance, AppearanceCaption
        /// and AppearanceDescription.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bar.Location = new Point(8, (Height - bar.Height) / 2);
            var f1 = AppearanceCaption.Options.UseFont && AppearanceCaption.Font != null ? AppearanceCaption.Font : Font;
            var f2 = AppearanceDescription.Options.UseFont && AppearanceDescription.Font != null ? AppearanceDescription.Font : Font;
            int x = bar.Right + 8, h1 = f1.Height, h2 = f2.Height;
            int y = (Height - h1 - h2 - CaptionToDescriptionDistance) / 2;
            TextRenderer.DrawText(e.Graphics, caption, f1, new Point(x, y), ForeColor);
            TextRenderer.DrawText(e.Graphics, description, f2, new Point(x, y + h1 + CaptionToDescriptionDistance), ForeColor);
        }
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { PrintLayout, Draft, Simple }
    public enum DragDropMode { Standard, Manual }

    public class RichEditControlOptions
    {
        public FieldOptions Fields { get; } = new FieldOptions();
        public MailMergeOptions MailMerge { get; } = new MailMergeOptions();
        public class FieldOptions { public bool UseCurrentCultureDateTimeFormat { get; set; } }
        public class MailMergeOptions { public bool KeepLastParagraph { get; set; } }
    }

    /// <summary>A read-mostly RTF viewer: <see cref="RtfText"/> is the RTF of the text box.</summary>
    public class RichEditControl : RichTextBox
    {
        /// <summary>Characters beyond ASCII written as they are are sent as \uN (Mono's reader would show '?').</summary>
        public string RtfText { get => Rtf; set => Rtf = string.Concat((value ?? "").Select(c => c > 127 ? "\\u" + (short)c + "?" : c.ToString())); }
        /// <summary>
        /// These settings are only stored here and change nothing that is shown; in DevExpress,
        /// ActiveViewType switches the document view.
        /// </summary>
        public RichEditViewType ActiveViewType { get; set; }
        public DragDropMode DragDropMode { get; set; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public object MenuManager { get; set; }
        public new BorderStyles BorderStyle { get; set; }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    public class PGridOptionsBehavior { public bool Editable { get; set; } = true; }
    public class PGridOptionsView { public bool ShowButtons { get; set; } = true; }

    /// <summary>A property grid; when not editable the object is shown read-only.</summary>
    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private object selected;
        public PropertyGridControl() { ToolbarVisible = false; HelpVisible = false; }
        public PGridOptionsBehavior OptionsBehavior { get; } = new PGridOptionsBehavior();
        public PGridOptionsView OptionsView { get; } = new PGridOptionsView();
        public BorderStyles BorderStyle { get; set; }

        public new object SelectedObject
        {
            get => selected;
            set
            {
                selected = value;
                // The read-only state comes from a ReadOnlyAttribute that TypeDescriptor adds to
                // the object itself. It is checked only when an object is assigned and then stays
                // on that instance wherever it is shown. DevExpress makes the grid read-only
                // without touching the object.
                if (value != null && !OptionsBehavior.Editable) TypeDescriptor.AddAttributes(value, ReadOnlyAttribute.Yes);
                base.SelectedObject = value;
            }
        }

        public void ExpandAllRows() { ExpandAllGridItems(); }
    }

    /// <summary>Shows the description of the property chosen in its property grid.</summary>
    public class PropertyDescriptionControl : Label
    {
        private PropertyGridControl grid;
        public new BorderStyles BorderStyle { get; set; }
        public PropertyGridControl PropertyGrid
        {
            get => grid;
            set
            {
                if (grid != null) grid.SelectedGridItemChanged -= Grid_SelectedGridItemChanged;
                grid = value;
                if (grid != null) grid.SelectedGridItemChanged += Grid_SelectedGridItemChanged;
            }
        }

        private void Grid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            Text = e.NewSelection?.PropertyDescriptor?.Description ?? e.NewSelection?.Label ?? "";
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node of a tree list (a tree view node).</summary>
    public class TreeListNode
    {
        internal TreeListNode(TreeNode node) { Node = node; }
        internal TreeNode Node { get; }
        public bool HasChildren => Node.Nodes.Count > 0;
        public bool Expanded { get => Node.IsExpanded; set { if (value) Node.Expand(); else Node.Collapse(); } }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
    }

    public class TreeListColumnCollection : List<TreeListColumn> { }
}

namespace DevExpress.XtraTreeList
{
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;

    public class TreeListAppearanceCollection
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    }

    /// <summary>A tree list on a tree view; the focused node is the selected node.</summary>
    public class TreeList : TreeView
    {
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        /// <summary>
        /// Each read wraps the selected tree node in a new TreeListNode, so two reads never return
        /// the same object. In DevExpress, a node is one lasting object.
        /// </summary>
        public TreeListNode FocusedNode { get => SelectedNode == null ? null : new TreeListNode(SelectedNode); set => SelectedNode = value?.Node; }
        public void MoveNextVisible() { if (SelectedNode?.NextVisibleNode != null) SelectedNode = SelectedNode.NextVisibleNode; }
        public void MovePrevVisible() { if (SelectedNode?.PrevVisibleNode != null) SelectedNode = SelectedNode.PrevVisibleNode; }
    }
}
