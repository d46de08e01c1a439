namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    partial class UserOnlineDetailsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditUdzialowiec = new DevExpress.XtraEditors.CheckEdit();
            this.nipEditControl = new DevExpress.XtraEditors.TextEdit();
            this.subtitleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.nameEditControl = new DevExpress.XtraEditors.TextEdit();
            this.emailAddressEditControl = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emailAddressLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.nameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.subtitleLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUdzialowiec.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nipEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtitleLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.checkEditUdzialowiec);
            this.layoutControl.Controls.Add(this.nipEditControl);
            this.layoutControl.Controls.Add(this.subtitleLabelControl);
            this.layoutControl.Controls.Add(this.nameEditControl);
            this.layoutControl.Controls.Add(this.emailAddressEditControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(221, 121, 250, 350);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(336, 171);
            this.layoutControl.TabIndex = 0;
            // 
            // checkEditUdzialowiec
            // 
            this.checkEditUdzialowiec.Location = new System.Drawing.Point(12, 112);
            this.checkEditUdzialowiec.Name = "checkEditUdzialowiec";
            this.checkEditUdzialowiec.Properties.Caption = "Użytkownik jest udziałowcem";
            this.checkEditUdzialowiec.Size = new System.Drawing.Size(312, 19);
            this.checkEditUdzialowiec.StyleController = this.layoutControl;
            this.checkEditUdzialowiec.TabIndex = 5;
            this.checkEditUdzialowiec.CheckedChanged += new System.EventHandler(this.checkEditUdzialowiec_CheckedChanged);
            // 
            // nipEditControl
            // 
            this.nipEditControl.EditValue = "";
            this.nipEditControl.Enabled = false;
            this.nipEditControl.Location = new System.Drawing.Point(92, 135);
            this.nipEditControl.Name = "nipEditControl";
            this.nipEditControl.Size = new System.Drawing.Size(232, 20);
            this.nipEditControl.StyleController = this.layoutControl;
            this.nipEditControl.TabIndex = 4;
            // 
            // subtitleLabelControl
            // 
            this.subtitleLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.subtitleLabelControl.Location = new System.Drawing.Point(12, 37);
            this.subtitleLabelControl.Name = "subtitleLabelControl";
            this.subtitleLabelControl.Padding = new System.Windows.Forms.Padding(5);
            this.subtitleLabelControl.Size = new System.Drawing.Size(312, 23);
            this.subtitleLabelControl.StyleController = this.layoutControl;
            this.subtitleLabelControl.TabIndex = 0;
            this.subtitleLabelControl.Text = "TODO: Ustalić opis pod tytułem";
            // 
            // nameEditControl
            // 
            this.nameEditControl.Location = new System.Drawing.Point(92, 88);
            this.nameEditControl.Name = "nameEditControl";
            this.nameEditControl.Properties.MaxLength = 255;
            this.nameEditControl.Size = new System.Drawing.Size(232, 20);
            this.nameEditControl.StyleController = this.layoutControl;
            this.nameEditControl.TabIndex = 2;
            // 
            // emailAddressEditControl
            // 
            this.emailAddressEditControl.EditValue = "";
            this.emailAddressEditControl.Location = new System.Drawing.Point(92, 64);
            this.emailAddressEditControl.Name = "emailAddressEditControl";
            this.emailAddressEditControl.Properties.MaxLength = 255;
            this.emailAddressEditControl.Size = new System.Drawing.Size(232, 20);
            this.emailAddressEditControl.StyleController = this.layoutControl;
            this.emailAddressEditControl.TabIndex = 1;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlGroup.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.uzytkownicy_online_16x16;
            this.layoutControlGroup.CustomizationFormText = "Użytkownik on-line";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emailAddressLayoutControlItem,
            this.nameLayoutControlItem,
            this.subtitleLayoutControlItem,
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Size = new System.Drawing.Size(336, 171);
            this.layoutControlGroup.Text = "Użytkownik on-line";
            // 
            // emailAddressLayoutControlItem
            // 
            this.emailAddressLayoutControlItem.Control = this.emailAddressEditControl;
            this.emailAddressLayoutControlItem.CustomizationFormText = "Adres e-mail";
            this.emailAddressLayoutControlItem.Location = new System.Drawing.Point(0, 27);
            this.emailAddressLayoutControlItem.Name = "emailAddressLayoutControlItem";
            this.emailAddressLayoutControlItem.Size = new System.Drawing.Size(316, 24);
            this.emailAddressLayoutControlItem.Text = "Adres e-mail";
            this.emailAddressLayoutControlItem.TextSize = new System.Drawing.Size(77, 13);
            // 
            // nameLayoutControlItem
            // 
            this.nameLayoutControlItem.Control = this.nameEditControl;
            this.nameLayoutControlItem.CustomizationFormText = "Nazwa";
            this.nameLayoutControlItem.Location = new System.Drawing.Point(0, 51);
            this.nameLayoutControlItem.Name = "nameLayoutControlItem";
            this.nameLayoutControlItem.Size = new System.Drawing.Size(316, 24);
            this.nameLayoutControlItem.Text = "Nazwa";
            this.nameLayoutControlItem.TextSize = new System.Drawing.Size(77, 13);
            // 
            // subtitleLayoutControlItem
            // 
            this.subtitleLayoutControlItem.Control = this.subtitleLabelControl;
            this.subtitleLayoutControlItem.CustomizationFormText = "layoutControlItem1";
            this.subtitleLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.subtitleLayoutControlItem.Name = "subtitleLayoutControlItem";
            this.subtitleLayoutControlItem.Size = new System.Drawing.Size(316, 27);
            this.subtitleLayoutControlItem.Text = "subtitleLayoutControlItem";
            this.subtitleLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.subtitleLayoutControlItem.TextToControlDistance = 0;
            this.subtitleLayoutControlItem.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.nipEditControl;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 98);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(316, 28);
            this.layoutControlItem1.Text = "Nr ident. podat.";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(77, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkEditUdzialowiec;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 75);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(316, 23);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // UserOnlineDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "UserOnlineDetailsControl";
            this.Size = new System.Drawing.Size(336, 171);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUdzialowiec.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nipEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subtitleLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem emailAddressLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem nameLayoutControlItem;
        private DevExpress.XtraEditors.TextEdit nameEditControl;
        private DevExpress.XtraEditors.TextEdit emailAddressEditControl;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private DevExpress.XtraEditors.LabelControl subtitleLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem subtitleLayoutControlItem;
        private DevExpress.XtraEditors.CheckEdit checkEditUdzialowiec;
        private DevExpress.XtraEditors.TextEdit nipEditControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    }
}
