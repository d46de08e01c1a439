/*
 * Lets the user edit the additional information in an editor limited to 1000 characters and saves
 * it through ScheduleLogicScriptCaller for the server and database held in the shared connection
 * configuration. SetMemoText loads existing text into the editor. Save and Cancel are
 * OperationButtons bound to F10 and Escape. With KeyPreview on, OnKeyDown offers each key to the
 * buttons before normal handling. Save closes the form with DialogResult.OK only when the call
 * returns a non-null result.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    /// <summary>
    /// Edycja informacji dodatkowych wyświetlanych klientom w Portalu Klienta (zapis w bazie
    /// konfiguracji).
    /// </summary>
    public class AdditionalInfoEditForm : RibbonForm
    {
        #region Constructor

        public AdditionalInfoEditForm()
        {
            InitializeComponent();

            Icon = CommonViewsFactory.MainIcon;
            // F10 would otherwise open the ribbon menu; turning that off lets F10 act as the Save
            // shortcut set below.
            ribbon.DisableF10KeyForMenu();

            using (IViewsFactory viewsFactory = new CommonViewsFactory())
            {
                Text = viewsFactory.GetWindowCaption("Informacje dodatkowe");
            }

            operationButtonSave.SetProperties(new MenuOperationItem
            {
                ItemShortcutKey = Keys.F10,
                OperationName = "&Zapisz",
                OperationKind = EnumOperationKind.Generic,
                OperationHandler = operationButtonSave_ButtonClick
            });

            // Cancel gets no handler, only DialogResult.Cancel, unlike Save, whose handler decides
            // itself whether to close.
            operationButtonCancel.SetProperties(new MenuOperationItem
            {
                ItemShortcutKey = Keys.Escape,
                OperationName = "&Anuluj",
                OperationKind = EnumOperationKind.Cancel,
                DialogResult = DialogResult.Cancel
            });
        }

        #endregion

        #region Methods

        public void SetMemoText(string text)
        {
            memoEdit.Text = text;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Save is asked first and Cancel only when Save did not handle the key; the base
            // handler runs only when neither did. KeyPreview lets the form see these keys before
            // the focused memo does.
            if (!(operationButtonSave.HandleOnKeyDown(e) || operationButtonCancel.HandleOnKeyDown(e)))
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Zapisuje tekst w bazie konfiguracji; po błędzie (już pokazanym) okno zostaje otwarte.
        /// </summary>
        private void operationButtonSave_ButtonClick(object sender, EventArgs e)
        {
            var configuration = CommonDatabaseConnectionConfiguration.Instance;

            // A null result leaves the form open with the typed text intact, so the user can
            // correct it and save again.
            if (ScheduleLogicScriptCaller.Instance.BR_ModyfikujInformacjeDodatkowe(configuration.ServerName, configuration.DatabaseName, memoEdit.Text) != null)
            {
                DialogResult = DialogResult.OK;
                // Close also ends a form shown without ShowDialog, where setting DialogResult
                // alone would not close it.
                Close();
            }
        }

        #endregion

        #region VS generated

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonSave = new OperationButton();
            this.operationButtonCancel = new OperationButton();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.memoEdit = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.Name = "ribbon";
            this.ribbon.RibbonStyle = RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(500, 27);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(500, 31);
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.operationButtonSave);
            this.panelControlBottom.Controls.Add(this.operationButtonCancel);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(500, 66);
            this.panelControlBottom.TabIndex = 1;
            // 
            // operationButtonSave
            // 
            this.operationButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonSave.Location = new System.Drawing.Point(324, 6);
            this.operationButtonSave.Name = "operationButtonSave";
            this.operationButtonSave.Size = new System.Drawing.Size(75, 38);
            this.operationButtonSave.TabIndex = 1;
            // 
            // operationButtonCancel
            // 
            this.operationButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonCancel.Location = new System.Drawing.Point(405, 6);
            this.operationButtonCancel.Name = "operationButtonCancel";
            this.operationButtonCancel.Size = new System.Drawing.Size(75, 38);
            this.operationButtonCancel.TabIndex = 2;
            // 
            // groupControl
            // 
            this.groupControl.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.informacja_16x16;
            this.groupControl.Controls.Add(this.memoEdit);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Name = "groupControl";
            this.groupControl.TabIndex = 0;
            this.groupControl.Text = "Informacje dodatkowe wyświetlane są klientom w Portalu Klienta.";
            // 
            // memoEdit
            // 
            this.memoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEdit.EditValue = "";
            this.memoEdit.Name = "memoEdit";
            this.memoEdit.Properties.MaxLength = 1000;
            this.memoEdit.TabIndex = 0;
            // 
            // AdditionalInfoEditForm
            // 
            this.AllowDisplayRibbon = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 360);
            this.Controls.Add(this.groupControl);
            this.Controls.Add(this.panelControlBottom);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(510, 380);
            this.Name = "AdditionalInfoEditForm";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.StatusBar = this.ribbonStatusBar;
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private OperationButton operationButtonSave;
        private OperationButton operationButtonCancel;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.MemoEdit memoEdit;
    }
}
