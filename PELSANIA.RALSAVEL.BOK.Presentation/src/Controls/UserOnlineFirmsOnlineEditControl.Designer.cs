using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls {
    partial class UserOnlineFirmsOnlineEditControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserOnlineFirmsOnlineEditControl));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.dragDropButtonsControl = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.DragDropButtonsControl();
            this.assignedFirmsOnlineBrowserControl = new PELSANIA.RALSAVEL.BOK.Presentation.Controls.FirmsOnlineBrowserControl();
            this.unassignedFirmsOnlineBrowserControl = new PELSANIA.RALSAVEL.BOK.Presentation.Controls.FirmsOnlineBrowserControl();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.unassignedFirmsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.assignedLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemDragDropButtons = new DevExpress.XtraLayout.LayoutControlItem();
            this.userOnlineDetailsControl = new PELSANIA.RALSAVEL.BOK.Presentation.Controls.UserOnlineDetailsControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unassignedFirmsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDragDropButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.dragDropButtonsControl);
            this.layoutControl.Controls.Add(this.assignedFirmsOnlineBrowserControl);
            this.layoutControl.Controls.Add(this.unassignedFirmsOnlineBrowserControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 179);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(599, 420);
            this.layoutControl.TabIndex = 0;
            // 
            // dragDropButtonsControl
            // 
            this.dragDropButtonsControl.Location = new System.Drawing.Point(261, 145);
            this.dragDropButtonsControl.Margin = new System.Windows.Forms.Padding(0);
            this.dragDropButtonsControl.MaximumSize = new System.Drawing.Size(75, 152);
            this.dragDropButtonsControl.MinimumSize = new System.Drawing.Size(75, 152);
            this.dragDropButtonsControl.Name = "dragDropButtonsControl";
            this.dragDropButtonsControl.Size = new System.Drawing.Size(75, 152);
            this.dragDropButtonsControl.TabIndex = 7;
            // 
            // assignedFirmsOnlineBrowserControl
            // 
            this.assignedFirmsOnlineBrowserControl.GroupControlCaptionImage = ((System.Drawing.Image)(resources.GetObject("assignedFirmsOnlineBrowserControl.GroupControlCaptionImage")));
            this.assignedFirmsOnlineBrowserControl.GroupControlText = "Przypisane firmy on-line";
            this.assignedFirmsOnlineBrowserControl.Location = new System.Drawing.Point(338, 2);
            this.assignedFirmsOnlineBrowserControl.Name = "assignedFirmsOnlineBrowserControl";
            this.assignedFirmsOnlineBrowserControl.Size = new System.Drawing.Size(261, 416);
            this.assignedFirmsOnlineBrowserControl.SubtitleLabelControlText = "";
            this.assignedFirmsOnlineBrowserControl.TabIndex = 4;
            // 
            // unassignedFirmsOnlineBrowserControl
            // 
            this.unassignedFirmsOnlineBrowserControl.GroupControlCaptionImage = ((System.Drawing.Image)(resources.GetObject("unassignedFirmsOnlineBrowserControl.GroupControlCaptionImage")));
            this.unassignedFirmsOnlineBrowserControl.GroupControlText = "Nieprzypisane firmy on-line";
            this.unassignedFirmsOnlineBrowserControl.Location = new System.Drawing.Point(0, 2);
            this.unassignedFirmsOnlineBrowserControl.Name = "unassignedFirmsOnlineBrowserControl";
            this.unassignedFirmsOnlineBrowserControl.Size = new System.Drawing.Size(259, 416);
            this.unassignedFirmsOnlineBrowserControl.SubtitleLabelControlText = "";
            this.unassignedFirmsOnlineBrowserControl.TabIndex = 2;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControlGroup.CustomizationFormText = "Firmy on-line";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.unassignedFirmsLayoutControlItem,
            this.assignedLayoutControlItem,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.layoutControlItemDragDropButtons});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(599, 420);
            this.layoutControlGroup.Text = "Firmy on-line";
            // 
            // unassignedFirmsLayoutControlItem
            // 
            this.unassignedFirmsLayoutControlItem.Control = this.unassignedFirmsOnlineBrowserControl;
            this.unassignedFirmsLayoutControlItem.CustomizationFormText = "Nieprzypisane";
            this.unassignedFirmsLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.unassignedFirmsLayoutControlItem.Name = "unassignedFirmsLayoutControlItem";
            this.unassignedFirmsLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.unassignedFirmsLayoutControlItem.Size = new System.Drawing.Size(261, 420);
            this.unassignedFirmsLayoutControlItem.Text = "Nieprzypisane";
            this.unassignedFirmsLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.unassignedFirmsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.unassignedFirmsLayoutControlItem.TextToControlDistance = 0;
            this.unassignedFirmsLayoutControlItem.TextVisible = false;
            // 
            // assignedLayoutControlItem
            // 
            this.assignedLayoutControlItem.Control = this.assignedFirmsOnlineBrowserControl;
            this.assignedLayoutControlItem.CustomizationFormText = "Przypisane";
            this.assignedLayoutControlItem.Location = new System.Drawing.Point(336, 0);
            this.assignedLayoutControlItem.Name = "assignedLayoutControlItem";
            this.assignedLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 2, 2);
            this.assignedLayoutControlItem.Size = new System.Drawing.Size(263, 420);
            this.assignedLayoutControlItem.Text = "Przypisane";
            this.assignedLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.assignedLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.assignedLayoutControlItem.TextToControlDistance = 0;
            this.assignedLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(261, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(75, 145);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(261, 297);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(75, 123);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemDragDropButtons
            // 
            this.layoutControlItemDragDropButtons.Control = this.dragDropButtonsControl;
            this.layoutControlItemDragDropButtons.CustomizationFormText = "Przyciski przenoszenia";
            this.layoutControlItemDragDropButtons.Location = new System.Drawing.Point(261, 145);
            this.layoutControlItemDragDropButtons.Name = "layoutControlItemDragDropButtons";
            this.layoutControlItemDragDropButtons.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemDragDropButtons.Size = new System.Drawing.Size(75, 152);
            this.layoutControlItemDragDropButtons.Text = "Przyciski przenoszenia";
            this.layoutControlItemDragDropButtons.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDragDropButtons.TextToControlDistance = 0;
            this.layoutControlItemDragDropButtons.TextVisible = false;
            // 
            // userOnlineDetailsControl
            // 
            this.userOnlineDetailsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.userOnlineDetailsControl.Location = new System.Drawing.Point(0, 0);
            this.userOnlineDetailsControl.Name = "userOnlineDetailsControl";
            this.userOnlineDetailsControl.ReadOnly = true;
            this.userOnlineDetailsControl.Size = new System.Drawing.Size(599, 179);
            this.userOnlineDetailsControl.SubtitleLabelControlText = "Wybierz z listy firmy, których dane użytkownik będzie mógł przeglądać w Portalu K" +
    "lienta";
            this.userOnlineDetailsControl.TabIndex = 0;
            // 
            // UserOnlineFirmsOnlineEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.userOnlineDetailsControl);
            this.Name = "UserOnlineFirmsOnlineEditControl";
            this.Size = new System.Drawing.Size(599, 599);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unassignedFirmsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assignedLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDragDropButtons)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private UserOnlineDetailsControl userOnlineDetailsControl;


        private FirmsOnlineBrowserControl unassignedFirmsOnlineBrowserControl;
        private DevExpress.XtraLayout.LayoutControlItem unassignedFirmsLayoutControlItem;
        private FirmsOnlineBrowserControl assignedFirmsOnlineBrowserControl;
        private DevExpress.XtraLayout.LayoutControlItem assignedLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.DragDropButtonsControl dragDropButtonsControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDragDropButtons;
    }
}
