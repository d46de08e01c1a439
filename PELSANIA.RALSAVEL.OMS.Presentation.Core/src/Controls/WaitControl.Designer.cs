namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    partial class WaitControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Zwalnia używane zasoby.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelControlAnimationHider = new DevExpress.XtraEditors.PanelControl();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlAnimationHider)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlAnimationHider
            // 
            this.panelControlAnimationHider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelControlAnimationHider.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlAnimationHider.Location = new System.Drawing.Point(0, 0);
            this.panelControlAnimationHider.Name = "panelControlAnimationHider";
            this.panelControlAnimationHider.Size = new System.Drawing.Size(41, 66);
            this.panelControlAnimationHider.TabIndex = 12;
            this.panelControlAnimationHider.Visible = false;
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Caption = "Proszę czekać";
            this.progressPanel.CaptionToDescriptionDistance = 2;
            this.progressPanel.Description = "Proces w toku ...";
            this.progressPanel.Location = new System.Drawing.Point(0, 0);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(435, 66);
            this.progressPanel.TabIndex = 11;
            this.progressPanel.Visible = false;
            // 
            // WaitControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.panelControlAnimationHider);
            this.Name = "WaitControl";
            this.Size = new System.Drawing.Size(435, 66);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlAnimationHider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControlAnimationHider;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
    }
}
