namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    partial class UsersOnlinePreviewControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsersOnlinePreviewControl));
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonAssignFirmsOnline = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonDelete = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonEdit = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonAdd = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.usersOnlineBrowserControl = new PELSANIA.RALSAVEL.BOK.Presentation.Controls.UsersOnlineBrowserControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.operationButtonAssignFirmsOnline);
            this.panelControlBottom.Controls.Add(this.operationButtonDelete);
            this.panelControlBottom.Controls.Add(this.operationButtonEdit);
            this.panelControlBottom.Controls.Add(this.operationButtonAdd);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(0, 534);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(600, 66);
            this.panelControlBottom.TabIndex = 1;
            // 
            // operationButtonAssignFirmsOnline
            // 
            this.operationButtonAssignFirmsOnline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonAssignFirmsOnline.Location = new System.Drawing.Point(505, 6);
            this.operationButtonAssignFirmsOnline.Name = "operationButtonAssignFirmsOnline";
            this.operationButtonAssignFirmsOnline.Size = new System.Drawing.Size(75, 38);
            this.operationButtonAssignFirmsOnline.TabIndex = 3;
            // 
            // operationButtonDelete
            // 
            this.operationButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonDelete.Location = new System.Drawing.Point(424, 6);
            this.operationButtonDelete.Name = "operationButtonDelete";
            this.operationButtonDelete.Size = new System.Drawing.Size(75, 38);
            this.operationButtonDelete.TabIndex = 2;
            // 
            // operationButtonEdit
            // 
            this.operationButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonEdit.Location = new System.Drawing.Point(343, 6);
            this.operationButtonEdit.Name = "operationButtonEdit";
            this.operationButtonEdit.Size = new System.Drawing.Size(75, 38);
            this.operationButtonEdit.TabIndex = 1;
            // 
            // operationButtonAdd
            // 
            this.operationButtonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonAdd.Location = new System.Drawing.Point(262, 6);
            this.operationButtonAdd.Name = "operationButtonAdd";
            this.operationButtonAdd.Size = new System.Drawing.Size(75, 38);
            this.operationButtonAdd.TabIndex = 0;
            // 
            // usersOnlineBrowserControl
            // 
            this.usersOnlineBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usersOnlineBrowserControl.GroupControlCaptionImage = ((System.Drawing.Image)(resources.GetObject("usersOnlineBrowserControl.GroupControlCaptionImage")));
            this.usersOnlineBrowserControl.Location = new System.Drawing.Point(0, 0);
            this.usersOnlineBrowserControl.Name = "usersOnlineBrowserControl";
            this.usersOnlineBrowserControl.Size = new System.Drawing.Size(600, 534);
            this.usersOnlineBrowserControl.SubtitleLabelControlText = "Lista prezentuje dodanych użytkowników i przypisane im uprawnienia do oglądania d" +
    "anych wybranych firm w Portalu Klienta.";
            this.usersOnlineBrowserControl.TabIndex = 0;
            // 
            // UsersOnlinePreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.usersOnlineBrowserControl);
            this.Controls.Add(this.panelControlBottom);
            this.Name = "UsersOnlinePreviewControl";
            this.Size = new System.Drawing.Size(600, 600);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private UsersOnlineBrowserControl usersOnlineBrowserControl;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonAssignFirmsOnline;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonDelete;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonEdit;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonAdd;
    }
}
