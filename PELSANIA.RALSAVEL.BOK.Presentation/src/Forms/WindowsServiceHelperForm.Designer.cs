namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    partial class WindowsServiceHelperForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonStartStopService = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonSave = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonCancel = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.panelControlFill = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.serviceStartTypeEditControl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.serviceStatusEditControl = new DevExpress.XtraEditors.TextEdit();
            this.serviceNameEditControl = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItemBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemServiceName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemServiceStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.serviceStartTypeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.refreshServiceStatusTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFill)).BeginInit();
            this.panelControlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serviceStartTypeEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceStatusEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceNameEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServiceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServiceStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceStartTypeLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = "ribbon";
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(465, 27);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 218);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(465, 31);
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.operationButtonStartStopService);
            this.panelControlBottom.Controls.Add(this.operationButtonSave);
            this.panelControlBottom.Controls.Add(this.operationButtonCancel);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(0, 152);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(465, 66);
            this.panelControlBottom.TabIndex = 0;
            // 
            // operationButtonStartStopService
            // 
            this.operationButtonStartStopService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonStartStopService.Location = new System.Drawing.Point(289, 6);
            this.operationButtonStartStopService.Name = "operationButtonStartStopService";
            this.operationButtonStartStopService.Size = new System.Drawing.Size(75, 38);
            this.operationButtonStartStopService.TabIndex = 0;
            // 
            // operationButtonSave
            // 
            this.operationButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonSave.Location = new System.Drawing.Point(208, 6);
            this.operationButtonSave.Name = "operationButtonSave";
            this.operationButtonSave.Size = new System.Drawing.Size(75, 38);
            this.operationButtonSave.TabIndex = 1;
            // 
            // operationButtonCancel
            // 
            this.operationButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonCancel.Location = new System.Drawing.Point(370, 6);
            this.operationButtonCancel.Name = "operationButtonCancel";
            this.operationButtonCancel.Size = new System.Drawing.Size(75, 38);
            this.operationButtonCancel.TabIndex = 2;
            // 
            // panelControlFill
            // 
            this.panelControlFill.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlFill.Controls.Add(this.layoutControl);
            this.panelControlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlFill.Location = new System.Drawing.Point(0, 27);
            this.panelControlFill.Name = "panelControlFill";
            this.panelControlFill.Size = new System.Drawing.Size(465, 125);
            this.panelControlFill.TabIndex = 0;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.serviceStartTypeEditControl);
            this.layoutControl.Controls.Add(this.serviceStatusEditControl);
            this.layoutControl.Controls.Add(this.serviceNameEditControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(465, 125);
            this.layoutControl.TabIndex = 0;
            // 
            // serviceStartTypeEditControl
            // 
            this.serviceStartTypeEditControl.Location = new System.Drawing.Point(99, 81);
            this.serviceStartTypeEditControl.MenuManager = this.ribbon;
            this.serviceStartTypeEditControl.Name = "serviceStartTypeEditControl";
            this.serviceStartTypeEditControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.serviceStartTypeEditControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.serviceStartTypeEditControl.Size = new System.Drawing.Size(354, 20);
            this.serviceStartTypeEditControl.StyleController = this.layoutControl;
            this.serviceStartTypeEditControl.TabIndex = 2;
            // 
            // serviceStatusEditControl
            // 
            this.serviceStatusEditControl.Location = new System.Drawing.Point(99, 59);
            this.serviceStatusEditControl.MenuManager = this.ribbon;
            this.serviceStatusEditControl.Name = "serviceStatusEditControl";
            this.serviceStatusEditControl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.serviceStatusEditControl.Properties.ReadOnly = true;
            this.serviceStatusEditControl.Size = new System.Drawing.Size(354, 18);
            this.serviceStatusEditControl.StyleController = this.layoutControl;
            this.serviceStatusEditControl.TabIndex = 1;
            // 
            // serviceNameEditControl
            // 
            this.serviceNameEditControl.Location = new System.Drawing.Point(99, 37);
            this.serviceNameEditControl.MenuManager = this.ribbon;
            this.serviceNameEditControl.Name = "serviceNameEditControl";
            this.serviceNameEditControl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.serviceNameEditControl.Properties.ReadOnly = true;
            this.serviceNameEditControl.Size = new System.Drawing.Size(354, 18);
            this.serviceNameEditControl.StyleController = this.layoutControl;
            this.serviceNameEditControl.TabIndex = 0;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlGroup.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_bazy_danych_16x16;
            this.layoutControlGroup.CustomizationFormText = "Konfiguracja usługi transferu";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItemBottom,
            this.layoutControlItemServiceName,
            this.layoutControlItemServiceStatus,
            this.serviceStartTypeLayoutControlItem});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Size = new System.Drawing.Size(465, 125);
            this.layoutControlGroup.Text = "Konfiguracja usługi transferu";
            // 
            // emptySpaceItemBottom
            // 
            this.emptySpaceItemBottom.AllowHotTrack = false;
            this.emptySpaceItemBottom.CustomizationFormText = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.Location = new System.Drawing.Point(0, 68);
            this.emptySpaceItemBottom.Name = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.Size = new System.Drawing.Size(445, 12);
            this.emptySpaceItemBottom.Text = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemServiceName
            // 
            this.layoutControlItemServiceName.Control = this.serviceNameEditControl;
            this.layoutControlItemServiceName.CustomizationFormText = "Nazwa usługi";
            this.layoutControlItemServiceName.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemServiceName.Name = "layoutControlItemServiceName";
            this.layoutControlItemServiceName.Size = new System.Drawing.Size(445, 22);
            this.layoutControlItemServiceName.Text = "Nazwa usługi";
            this.layoutControlItemServiceName.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItemServiceStatus
            // 
            this.layoutControlItemServiceStatus.Control = this.serviceStatusEditControl;
            this.layoutControlItemServiceStatus.CustomizationFormText = "Status usługi";
            this.layoutControlItemServiceStatus.Location = new System.Drawing.Point(0, 22);
            this.layoutControlItemServiceStatus.Name = "layoutControlItemServiceStatus";
            this.layoutControlItemServiceStatus.Size = new System.Drawing.Size(445, 22);
            this.layoutControlItemServiceStatus.Text = "Status usługi";
            this.layoutControlItemServiceStatus.TextSize = new System.Drawing.Size(84, 13);
            // 
            // serviceStartTypeLayoutControlItem
            // 
            this.serviceStartTypeLayoutControlItem.Control = this.serviceStartTypeEditControl;
            this.serviceStartTypeLayoutControlItem.CustomizationFormText = "Typ uruchomienia";
            this.serviceStartTypeLayoutControlItem.Location = new System.Drawing.Point(0, 44);
            this.serviceStartTypeLayoutControlItem.Name = "serviceStartTypeLayoutControlItem";
            this.serviceStartTypeLayoutControlItem.Size = new System.Drawing.Size(445, 24);
            this.serviceStartTypeLayoutControlItem.Text = "Typ uruchomienia";
            this.serviceStartTypeLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // refreshServiceStatusTimer
            // 
            this.refreshServiceStatusTimer.Interval = 3000;
            // 
            // WindowsServiceHelperForm
            // 
            this.AllowDisplayRibbon = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 249);
            this.Controls.Add(this.panelControlFill);
            this.Controls.Add(this.panelControlBottom);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(475, 250);
            this.Name = "WindowsServiceHelperForm";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "WindowsServiceHelperForm";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFill)).EndInit();
            this.panelControlFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serviceStartTypeEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceStatusEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceNameEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServiceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServiceStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceStartTypeLayoutControlItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private DevExpress.XtraEditors.PanelControl panelControlFill;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonSave;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonCancel;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonStartStopService;
        private System.Windows.Forms.Timer refreshServiceStatusTimer;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemBottom;
        private DevExpress.XtraEditors.TextEdit serviceNameEditControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemServiceName;
        private DevExpress.XtraEditors.TextEdit serviceStatusEditControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemServiceStatus;
        private DevExpress.XtraEditors.ComboBoxEdit serviceStartTypeEditControl;
        private DevExpress.XtraLayout.LayoutControlItem serviceStartTypeLayoutControlItem;
    }
}
