/*
 * Shows an object's properties read-only in a captioned group box, with a subtitle, a thin
 * separator line and a description area under the grid. InitializeComponent builds the layout.
 * Callers then set SelectedObject and may change the caption, image and subtitle through wrapper
 * properties that read and write the inner controls directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using PELSANIA.RALSAVEL.OMS.Presentation.Core.Properties;
using DevExpress.XtraVerticalGrid;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    /// <summary>
    /// Kontrolka do wyświetlenia i edycji właściwosci obiektu.
    /// </summary>
    public class PropertiesControl : BaseEditControl
    {
        #region MARK: Components

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.PanelControl panelControlLine;
        private DevExpress.XtraEditors.LabelControl subtitleLabelControl;
        /// <summary>
        /// Editing and row buttons are turned off for this grid, so it only displays values. The
        /// description control is tied to it and shows the text of the focused row.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl;
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl;

        #endregion

        #region MARK: Constructor

        /// <summary>
        /// Konstruktor ustawiający ...
        /// </summary>
        public PropertiesControl()
        {
            InitializeComponent();
        }

        #endregion

        #region MARK: Override Indirect Methods

        /// <summary>
        /// Ustawia specyficzne atrybuty dla okna "Properties".
        /// </summary>
        public override void SetParentFormProperties()
        {
            // ParentForm is null until the control is placed on a form, and in that case the call
            // does nothing.
            if (this.ParentForm != null)
            {
                // The 300 by 300 minimum matches the control's own design size.
                this.ParentForm.MinimumSize = new Size(300, 300);
                this.ParentForm.Size = new Size(550, 635);
            }
        }

        /// <summary>
        /// Zapisuje informacje wprowadzone w ramach podrzędnych kontrolek.
        /// </summary>
        public override bool DoSave()
        {
            // Reports success without writing anything, because the grid accepts no edits.
            return true;
        }

        #endregion

        #region MARK: Public Properties

        /// <summary>
        /// Tekst zawarty w nagłówku podrzędnego GroupControl.
        /// </summary>
        [Category("Inner controls properties")]
        [DefaultValue("Właściwości")]
        public string GroupControlText
        {
            // The DefaultValue above matches the text set in InitializeComponent, so the designer
            // serializes only a changed caption.
            get { return groupControl.Text; }
            set { groupControl.Text = value; }
        }


        /// <summary>
        /// Obrazek w nagłówku podrzędnego GroupControl.
        /// </summary>
        [Category("Inner controls properties")]
        [DefaultValue(null)]
        public Image GroupControlCaptionImage
        {
            get { return groupControl.CaptionImage; }
            set { groupControl.CaptionImage = value; }
        }


        /// <summary>
        /// Tekst pod podtytułem podrzędnego LabelControl.
        /// </summary>
        [Category("Inner controls properties")]
        [DefaultValue("TODO: Ustalić opis pod tytułem")]
        public string SubtitleLabelControlText
        {
            get { return subtitleLabelControl.Text; }
            set { subtitleLabelControl.Text = value; }
        }


        /// <summary>
        /// Obiekt dla podrzędnego obiektu PropertyGridControl.
        /// </summary>
        public object SelectedObject
        {
            get { return propertyGridControl.SelectedObject; }
            set 
            { 
                propertyGridControl.SelectedObject = value;
                // Assigning null just clears the grid. Only a real object has its rows expanded,
                // so nested properties appear opened after each assignment.
                if (value != null)
                {
                    propertyGridControl.ExpandAllRows();
                }
            }
        }

        #endregion

        #region MARK: Component Designer

        /// <summary>
        /// Zwalnia używane zasoby.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal also disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid, description, line and subtitle are added in that order. WinForms docks the
        /// last added control first, so the subtitle and line stack at the top, the description
        /// takes the bottom, and the fill-docked grid gets the space that remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.propertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.propertyDescriptionControl = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            this.panelControlLine = new DevExpress.XtraEditors.PanelControl();
            this.subtitleLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLine)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl
            // 
            this.groupControl.CaptionImage = global::PELSANIA.RALSAVEL.OMS.Presentation.Core.Properties.Resources.popraw_16x16;
            this.groupControl.Controls.Add(this.propertyGridControl);
            this.groupControl.Controls.Add(this.propertyDescriptionControl);
            this.groupControl.Controls.Add(this.panelControlLine);
            this.groupControl.Controls.Add(this.subtitleLabelControl);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(300, 300);
            this.groupControl.TabIndex = 1;
            this.groupControl.Text = "Właściwości";
            // 
            // propertyGridControl
            // 
            this.propertyGridControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.propertyGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridControl.Location = new System.Drawing.Point(2, 49);
            this.propertyGridControl.Name = "propertyGridControl";
            this.propertyGridControl.OptionsBehavior.Editable = false;
            this.propertyGridControl.OptionsView.ShowButtons = false;
            this.propertyGridControl.Size = new System.Drawing.Size(296, 199);
            this.propertyGridControl.TabIndex = 2;
            // 
            // propertyDescriptionControl
            // 
            this.propertyDescriptionControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.propertyDescriptionControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.propertyDescriptionControl.Location = new System.Drawing.Point(2, 248);
            this.propertyDescriptionControl.Name = "propertyDescriptionControl";
            this.propertyDescriptionControl.PropertyGrid = this.propertyGridControl;
            this.propertyDescriptionControl.Size = new System.Drawing.Size(296, 50);
            this.propertyDescriptionControl.TabIndex = 3;
            this.propertyDescriptionControl.TabStop = false;
            // 
            // panelControlLine
            // 
            this.panelControlLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlLine.Location = new System.Drawing.Point(2, 47);
            this.panelControlLine.Name = "panelControlLine";
            this.panelControlLine.Size = new System.Drawing.Size(296, 2);
            this.panelControlLine.TabIndex = 1;
            // 
            // subtitleLabelControl
            // 
            this.subtitleLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.subtitleLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.subtitleLabelControl.Location = new System.Drawing.Point(2, 24);
            this.subtitleLabelControl.Name = "subtitleLabelControl";
            this.subtitleLabelControl.Padding = new System.Windows.Forms.Padding(5);
            this.subtitleLabelControl.Size = new System.Drawing.Size(296, 23);
            this.subtitleLabelControl.TabIndex = 0;
            this.subtitleLabelControl.Text = "TODO: Ustalić opis pod tytułem";
            // 
            // PropertiesControl
            // 
            this.Controls.Add(this.groupControl);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(300, 300);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLine)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
