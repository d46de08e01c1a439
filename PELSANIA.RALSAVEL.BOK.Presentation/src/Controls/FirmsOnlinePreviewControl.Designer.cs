namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    partial class FirmsOnlinePreviewControl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmsOnlinePreviewControl));
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonImport = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.firmsOnlineBrowserControl = new FirmsOnlineBrowserControl();
            this.operationButtonDelete = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.operationButtonDelete);
            this.panelControlBottom.Controls.Add(this.operationButtonImport);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(0, 534);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(600, 66);
            this.panelControlBottom.TabIndex = 0;
            // 
            // operationButtonImport
            // 
            this.operationButtonImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonImport.Location = new System.Drawing.Point(505, 6);
            this.operationButtonImport.Name = "operationButtonImport";
            this.operationButtonImport.Size = new System.Drawing.Size(75, 38);
            this.operationButtonImport.TabIndex = 1;
            // 
            // firmsOnlineBrowserControl
            // 
            this.firmsOnlineBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firmsOnlineBrowserControl.GroupControlCaptionImage = ((System.Drawing.Image)(resources.GetObject("firmsOnlineBrowserControl.GroupControlCaptionImage")));
            this.firmsOnlineBrowserControl.GroupControlText = "Firmy on-line";
            this.firmsOnlineBrowserControl.Location = new System.Drawing.Point(0, 0);
            this.firmsOnlineBrowserControl.Name = "firmsOnlineBrowserControl";
            this.firmsOnlineBrowserControl.Size = new System.Drawing.Size(600, 534);
            this.firmsOnlineBrowserControl.SubtitleLabelControlText = "Lista prezentuje pobrane z bazy programu WF-Mag firmy, których dane prezentowane będą w Portalu Klienta.";
            this.firmsOnlineBrowserControl.TabIndex = 0;
            // 
            // operationButtonDelete
            // 
            this.operationButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonDelete.Location = new System.Drawing.Point(424, 6);
            this.operationButtonDelete.Name = "operationButtonDelete";
            this.operationButtonDelete.Size = new System.Drawing.Size(75, 38);
            this.operationButtonDelete.TabIndex = 0;
            // 
            // FirmsOnlinePreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.firmsOnlineBrowserControl);
            this.Controls.Add(this.panelControlBottom);
            this.Name = "FirmsOnlinePreviewControl";
            this.Size = new System.Drawing.Size(600, 600);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private FirmsOnlineBrowserControl firmsOnlineBrowserControl;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonImport;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonDelete;
    }
}
