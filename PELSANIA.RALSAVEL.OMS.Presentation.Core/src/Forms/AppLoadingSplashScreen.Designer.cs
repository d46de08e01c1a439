namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms
{
    partial class AppLoadingSplashScreen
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.marqueeProgressBarControl = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.labelControlCopyright = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMessage = new DevExpress.XtraEditors.LabelControl();
            this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // marqueeProgressBarControl
            // 
            this.marqueeProgressBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.marqueeProgressBarControl.EditValue = 0;
            this.marqueeProgressBarControl.Location = new System.Drawing.Point(23, 263);
            this.marqueeProgressBarControl.Name = "marqueeProgressBarControl";
            this.marqueeProgressBarControl.Size = new System.Drawing.Size(525, 12);
            this.marqueeProgressBarControl.TabIndex = 5;
            // 
            // labelControlCopyright
            // 
            this.labelControlCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlCopyright.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControlCopyright.Location = new System.Drawing.Point(337, 281);
            this.labelControlCopyright.Name = "labelControlCopyright";
            this.labelControlCopyright.Size = new System.Drawing.Size(211, 13);
            this.labelControlCopyright.TabIndex = 6;
            this.labelControlCopyright.Text = "Copyright © Syvafen Business Solutions S.A.";
            this.labelControlCopyright.Visible = false;
            // 
            // labelControlMessage
            // 
            this.labelControlMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControlMessage.Location = new System.Drawing.Point(23, 244);
            this.labelControlMessage.Name = "labelControlMessage";
            this.labelControlMessage.Size = new System.Drawing.Size(145, 13);
            this.labelControlMessage.TabIndex = 7;
            this.labelControlMessage.Text = "Trwa uruchamianie aplikacji ...";
            // 
            // labelControlVersion
            // 
            this.labelControlVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControlVersion.Location = new System.Drawing.Point(23, 281);
            this.labelControlVersion.Name = "labelControlVersion";
            this.labelControlVersion.Size = new System.Drawing.Size(34, 13);
            this.labelControlVersion.TabIndex = 8;
            this.labelControlVersion.Text = "Wersja";
            // 
            // AppLoadingSplashScreen
            // 
            this.AllowControlsInImageMode = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 304);
            this.Controls.Add(this.labelControlVersion);
            this.Controls.Add(this.labelControlMessage);
            this.Controls.Add(this.labelControlCopyright);
            this.Controls.Add(this.marqueeProgressBarControl);
            this.Name = "AppLoadingSplashScreen";
            this.ShowMode = DevExpress.XtraSplashScreen.ShowMode.Image;
            this.SplashImage = global::PELSANIA.RALSAVEL.OMS.Presentation.Core.Properties.Resources.ralsavel_splash_mzb_outline_grey;
            this.Text = "Uruchamianie aplikacji";
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl;
        private DevExpress.XtraEditors.LabelControl labelControlCopyright;
        private DevExpress.XtraEditors.LabelControl labelControlMessage;
        private DevExpress.XtraEditors.LabelControl labelControlVersion;
    }
}
