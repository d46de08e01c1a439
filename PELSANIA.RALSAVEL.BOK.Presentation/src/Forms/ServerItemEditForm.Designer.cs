using PELSANIA.RALSAVEL.OMS.Presentation.Core;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using DevExpress.XtraBars.Ribbon;
using System.ComponentModel;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    partial class ServerItemEditForm
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonSave = new OperationButton();
            this.operationButtonCancel = new OperationButton();
            this.panelControlFill = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.activeTransferEditControl = new DevExpress.XtraEditors.CheckEdit();
            this.dataTransferDirectionEditControl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.sqlServerNameLoadingEditBoxHolderControl = new SqlServerNameLoadingEditBoxHolderControl();
            this.useCommonAuthenticationEditControl = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_MSSQL_Login = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_MSSQL_Password = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItemBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemServerName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUseRalsavelLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTransferDirection = new DevExpress.XtraLayout.LayoutControlItem();
            this.activeTransferLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFill)).BeginInit();
            this.panelControlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activeTransferEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTransferDirectionEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useCommonAuthenticationEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_MSSQL_Login.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_MSSQL_Password.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseRalsavelLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransferDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeTransferLayoutControlItem)).BeginInit();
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
            this.ribbon.RibbonStyle = RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(465, 27);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 298);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(465, 31);
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.operationButtonSave);
            this.panelControlBottom.Controls.Add(this.operationButtonCancel);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(0, 232);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(465, 66);
            this.panelControlBottom.TabIndex = 0;
            // 
            // operationButtonSave
            // 
            this.operationButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonSave.Location = new System.Drawing.Point(289, 6);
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
            this.panelControlFill.Size = new System.Drawing.Size(465, 205);
            this.panelControlFill.TabIndex = 0;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.activeTransferEditControl);
            this.layoutControl.Controls.Add(this.dataTransferDirectionEditControl);
            this.layoutControl.Controls.Add(this.sqlServerNameLoadingEditBoxHolderControl);
            this.layoutControl.Controls.Add(this.useCommonAuthenticationEditControl);
            this.layoutControl.Controls.Add(this.textEdit_MSSQL_Login);
            this.layoutControl.Controls.Add(this.textEdit_MSSQL_Password);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(465, 205);
            this.layoutControl.TabIndex = 0;
            // 
            // activeTransferEditControl
            // 
            this.activeTransferEditControl.Location = new System.Drawing.Point(107, 158);
            this.activeTransferEditControl.MenuManager = this.ribbon;
            this.activeTransferEditControl.Name = "activeTransferEditControl";
            this.activeTransferEditControl.Properties.Caption = "";
            this.activeTransferEditControl.Size = new System.Drawing.Size(346, 19);
            this.activeTransferEditControl.StyleController = this.layoutControl;
            this.activeTransferEditControl.TabIndex = 5;
            // 
            // dataTransferDirectionEditControl
            // 
            this.dataTransferDirectionEditControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataTransferDirectionEditControl.Location = new System.Drawing.Point(107, 134);
            this.dataTransferDirectionEditControl.Name = "dataTransferDirectionEditControl";
            this.dataTransferDirectionEditControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dataTransferDirectionEditControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.dataTransferDirectionEditControl.Size = new System.Drawing.Size(346, 20);
            this.dataTransferDirectionEditControl.StyleController = this.layoutControl;
            this.dataTransferDirectionEditControl.TabIndex = 4;
            // 
            // sqlServerNameLoadingEditBoxHolderControl
            // 
            this.sqlServerNameLoadingEditBoxHolderControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sqlServerNameLoadingEditBoxHolderControl.Location = new System.Drawing.Point(107, 37);
            this.sqlServerNameLoadingEditBoxHolderControl.MinimumSize = new System.Drawing.Size(50, 22);
            this.sqlServerNameLoadingEditBoxHolderControl.Name = "sqlServerNameLoadingEditBoxHolderControl";
            this.sqlServerNameLoadingEditBoxHolderControl.ServerName = "";
            this.sqlServerNameLoadingEditBoxHolderControl.Size = new System.Drawing.Size(346, 22);
            this.sqlServerNameLoadingEditBoxHolderControl.TabIndex = 0;
            // 
            // useCommonAuthenticationEditControl
            // 
            this.useCommonAuthenticationEditControl.EditValue = true;
            this.useCommonAuthenticationEditControl.Location = new System.Drawing.Point(107, 63);
            this.useCommonAuthenticationEditControl.Name = "useCommonAuthenticationEditControl";
            this.useCommonAuthenticationEditControl.Properties.Caption = "";
            this.useCommonAuthenticationEditControl.Size = new System.Drawing.Size(346, 19);
            this.useCommonAuthenticationEditControl.StyleController = this.layoutControl;
            this.useCommonAuthenticationEditControl.TabIndex = 1;
            this.useCommonAuthenticationEditControl.Tag = "``";
            // 
            // textEdit_MSSQL_Login
            // 
            this.textEdit_MSSQL_Login.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit_MSSQL_Login.Location = new System.Drawing.Point(107, 86);
            this.textEdit_MSSQL_Login.Name = "textEdit_MSSQL_Login";
            this.textEdit_MSSQL_Login.Size = new System.Drawing.Size(346, 20);
            this.textEdit_MSSQL_Login.StyleController = this.layoutControl;
            this.textEdit_MSSQL_Login.TabIndex = 2;
            // 
            // textEdit_MSSQL_Password
            // 
            this.textEdit_MSSQL_Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit_MSSQL_Password.Location = new System.Drawing.Point(107, 110);
            this.textEdit_MSSQL_Password.Name = "textEdit_MSSQL_Password";
            this.textEdit_MSSQL_Password.Size = new System.Drawing.Size(346, 20);
            this.textEdit_MSSQL_Password.StyleController = this.layoutControl;
            this.textEdit_MSSQL_Password.TabIndex = 3;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlGroup.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_bazy_danych_16x16;
            this.layoutControlGroup.CustomizationFormText = "Konfiguracja transferu dla serwera bazy danych";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItemBottom,
            this.layoutControlItemServerName,
            this.layoutControlItemUseRalsavelLogin,
            this.layoutControlItemLogin,
            this.layoutControlItemPassword,
            this.layoutControlItemTransferDirection,
            this.activeTransferLayoutControlItem});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Size = new System.Drawing.Size(465, 205);
            this.layoutControlGroup.Text = "Konfiguracja transferu dla serwera bazy danych";
            // 
            // emptySpaceItemBottom
            // 
            this.emptySpaceItemBottom.AllowHotTrack = false;
            this.emptySpaceItemBottom.CustomizationFormText = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.Location = new System.Drawing.Point(0, 144);
            this.emptySpaceItemBottom.Name = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.Size = new System.Drawing.Size(445, 16);
            this.emptySpaceItemBottom.Text = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemServerName
            // 
            this.layoutControlItemServerName.Control = this.sqlServerNameLoadingEditBoxHolderControl;
            this.layoutControlItemServerName.CustomizationFormText = "Nazwa serwera";
            this.layoutControlItemServerName.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemServerName.Name = "layoutControlItemServerName";
            this.layoutControlItemServerName.Size = new System.Drawing.Size(445, 26);
            this.layoutControlItemServerName.Text = "Nazwa serwera";
            this.layoutControlItemServerName.TextSize = new System.Drawing.Size(92, 13);
            // 
            // layoutControlItemUseRalsavelLogin
            // 
            this.layoutControlItemUseRalsavelLogin.Control = this.useCommonAuthenticationEditControl;
            this.layoutControlItemUseRalsavelLogin.CustomizationFormText = "Użyj konta RALSAVEL";
            this.layoutControlItemUseRalsavelLogin.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemUseRalsavelLogin.Name = "layoutControlItemUseRalsavelLogin";
            this.layoutControlItemUseRalsavelLogin.Size = new System.Drawing.Size(445, 23);
            this.layoutControlItemUseRalsavelLogin.Text = "Użyj konta RALSAVEL";
            this.layoutControlItemUseRalsavelLogin.TextSize = new System.Drawing.Size(92, 13);
            // 
            // layoutControlItemLogin
            // 
            this.layoutControlItemLogin.Control = this.textEdit_MSSQL_Login;
            this.layoutControlItemLogin.CustomizationFormText = "Login";
            this.layoutControlItemLogin.Location = new System.Drawing.Point(0, 49);
            this.layoutControlItemLogin.Name = "layoutControlItemLogin";
            this.layoutControlItemLogin.Size = new System.Drawing.Size(445, 24);
            this.layoutControlItemLogin.Text = "Login";
            this.layoutControlItemLogin.TextSize = new System.Drawing.Size(92, 13);
            // 
            // layoutControlItemPassword
            // 
            this.layoutControlItemPassword.Control = this.textEdit_MSSQL_Password;
            this.layoutControlItemPassword.CustomizationFormText = "Hasło";
            this.layoutControlItemPassword.Location = new System.Drawing.Point(0, 73);
            this.layoutControlItemPassword.Name = "layoutControlItemPassword";
            this.layoutControlItemPassword.Size = new System.Drawing.Size(445, 24);
            this.layoutControlItemPassword.Text = "Hasło";
            this.layoutControlItemPassword.TextSize = new System.Drawing.Size(92, 13);
            // 
            // layoutControlItemTransferDirection
            // 
            this.layoutControlItemTransferDirection.Control = this.dataTransferDirectionEditControl;
            this.layoutControlItemTransferDirection.CustomizationFormText = "Kierunek transferu";
            this.layoutControlItemTransferDirection.Location = new System.Drawing.Point(0, 97);
            this.layoutControlItemTransferDirection.Name = "layoutControlItemTransferDirection";
            this.layoutControlItemTransferDirection.Size = new System.Drawing.Size(445, 24);
            this.layoutControlItemTransferDirection.Text = "Kierunek transferu";
            this.layoutControlItemTransferDirection.TextSize = new System.Drawing.Size(92, 13);
            // 
            // activeTransferLayoutControlItem
            // 
            this.activeTransferLayoutControlItem.Control = this.activeTransferEditControl;
            this.activeTransferLayoutControlItem.CustomizationFormText = "Transfer aktywny";
            this.activeTransferLayoutControlItem.Location = new System.Drawing.Point(0, 121);
            this.activeTransferLayoutControlItem.Name = "activeTransferLayoutControlItem";
            this.activeTransferLayoutControlItem.Size = new System.Drawing.Size(445, 23);
            this.activeTransferLayoutControlItem.Text = "Transfer aktywny";
            this.activeTransferLayoutControlItem.TextSize = new System.Drawing.Size(92, 13);
            // 
            // ServerItemEditForm
            // 
            this.AllowDisplayRibbon = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 329);
            this.Controls.Add(this.panelControlFill);
            this.Controls.Add(this.panelControlBottom);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(475, 330);
            this.Name = "ServerItemEditForm";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "ServerItemEditForm";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFill)).EndInit();
            this.panelControlFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.activeTransferEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTransferDirectionEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useCommonAuthenticationEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_MSSQL_Login.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_MSSQL_Password.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseRalsavelLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTransferDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeTransferLayoutControlItem)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private DevExpress.XtraEditors.PanelControl panelControlFill;
        private OMS.Presentation.Core.Controls.OperationButton operationButtonSave;
        private OMS.Presentation.Core.Controls.OperationButton operationButtonCancel;
        private DevExpress.XtraEditors.ComboBoxEdit dataTransferDirectionEditControl;
        private SqlServerNameLoadingEditBoxHolderControl sqlServerNameLoadingEditBoxHolderControl;
        private DevExpress.XtraEditors.CheckEdit useCommonAuthenticationEditControl;
        private DevExpress.XtraEditors.TextEdit textEdit_MSSQL_Login;
        private DevExpress.XtraEditors.TextEdit textEdit_MSSQL_Password;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemBottom;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemServerName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUseRalsavelLogin;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLogin;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPassword;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTransferDirection;
        private DevExpress.XtraEditors.CheckEdit activeTransferEditControl;
        private DevExpress.XtraLayout.LayoutControlItem activeTransferLayoutControlItem;
    }
}
