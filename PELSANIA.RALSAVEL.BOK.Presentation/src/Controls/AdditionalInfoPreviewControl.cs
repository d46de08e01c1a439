/*
 * Shows the stored additional information through an embedded browser panel and lets the user edit
 * it in a modal form opened by a button or F2. The edit handler seeds the form with the panel's
 * current text, and the form's closing triggers RefreshMemoEdit, which reloads the stored value
 * into the panel. The constructor does not load any text, so the panel stays empty until something
 * calls RefreshMemoEdit. Key presses reach the edit button before the base handler.
 */
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    /// <summary>
    /// Wraps the browser panel with an edit button that opens the edit form and reloads the text
    /// after it closes.
    /// </summary>
    public class AdditionalInfoPreviewControl : BaseUserControl
    {
        AdditionalInfoBrowserControl additionalInfoBrowserControl;
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private OperationButton operationButtonEdit;
        private System.ComponentModel.IContainer components = null;

        public AdditionalInfoPreviewControl()
        {
            InitializeComponent();
            // F2 and the button click share one handler, so both paths open the same edit form.
            operationButtonEdit.SetProperties(new MenuOperationItem
            {
                ItemShortcutKey = Keys.F2,
                OperationName = "&Popraw",
                OperationHandler = new EventHandler(operationButtonEdit_ButtonClick)
            });
        }

        /// <summary>
        /// The button gets the first chance at the key; the base handler runs only when the button
        /// does not consume it.
        /// </summary>
        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            return operationButtonEdit.HandleOnKeyDown(e) ||
                base.HandleOnKeyDown(e);
        }

        /// <summary>
        /// Delegates to the browser's SetMemoText, so an empty result from the store leaves the old
        /// text showing instead of clearing it.
        /// </summary>
        public void RefreshMemoEdit()
        {
            additionalInfoBrowserControl.SetMemoText();
        }

        void operationButtonEdit_ButtonClick(object sender, EventArgs e)
        {
            // Each click creates and subscribes to a new form, so closing handlers do not pile up
            // across clicks; the using block disposes the form after ShowDialog returns.
            using (var editForm = new AdditionalInfoEditForm())
            {
                // The form starts from the text on screen, not from a fresh read of the stored
                // value.
                editForm.SetMemoText(additionalInfoBrowserControl.GetMemoText());
                // The reload is tied to FormClosed, so it runs however the dialog ends, including
                // cancel; ShowDialog blocks until then.
                editForm.FormClosed += editForm_FormClosed;
                editForm.ShowDialog();
            }
        }

        void editForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            RefreshMemoEdit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser is added before the bottom panel, so the panel is docked first and the
        /// filling browser takes only the area above it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdditionalInfoPreviewControl));
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonEdit = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.additionalInfoBrowserControl = new PELSANIA.RALSAVEL.BOK.Presentation.Controls.AdditionalInfoBrowserControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.operationButtonEdit);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(0, 468);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(600, 66);
            this.panelControlBottom.TabIndex = 1;
            // 
            // operationButtonEdit
            // 
            this.operationButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonEdit.Location = new System.Drawing.Point(505, 6);
            this.operationButtonEdit.Name = "operationButtonEdit";
            this.operationButtonEdit.Size = new System.Drawing.Size(75, 38);
            this.operationButtonEdit.TabIndex = 1;
            // 
            // additionalInfoBrowserControl
            // 
            this.additionalInfoBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.additionalInfoBrowserControl.GroupControlCaptionImage = ((System.Drawing.Image)(resources.GetObject("additionalInfoBrowserControl.GroupControlCaptionImage")));
            this.additionalInfoBrowserControl.GroupControlText = "Informacje dodatkowe";
            this.additionalInfoBrowserControl.Location = new System.Drawing.Point(0, 0);
            this.additionalInfoBrowserControl.Name = "additionalInfoBrowserControl";
            this.additionalInfoBrowserControl.Size = new System.Drawing.Size(600, 468);
            this.additionalInfoBrowserControl.SubtitleLabelControlText = "Informacje dodatkowe wyświetlane są klientom w Portalu Klienta.";
            this.additionalInfoBrowserControl.TabIndex = 0;
            // 
            // AdditionalInfoPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.additionalInfoBrowserControl);
            this.Controls.Add(this.panelControlBottom);
            this.Name = "AdditionalInfoPreviewControl";
            this.Size = new System.Drawing.Size(600, 534);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
