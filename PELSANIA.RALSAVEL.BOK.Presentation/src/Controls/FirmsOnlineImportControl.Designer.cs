namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    partial class FirmsOnlineImportControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmsOnlineImportControl));
            this.sqlServerDatabaseSelectControl = new SqlServerDatabaseSelectControl();
            this.firmsBrowserControl = new FirmsBrowserControl();
            this.SuspendLayout();
            // 
            // sqlServerDatabaseSelectControl
            // 
            this.sqlServerDatabaseSelectControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.sqlServerDatabaseSelectControl.Location = new System.Drawing.Point(0, 0);
            this.sqlServerDatabaseSelectControl.Name = "sqlServerDatabaseSelectControl";
            this.sqlServerDatabaseSelectControl.Size = new System.Drawing.Size(600, 108);
            this.sqlServerDatabaseSelectControl.TabIndex = 0;
            // 
            // firmsBrowserControl
            // 
            this.firmsBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firmsBrowserControl.GroupControlCaptionImage = ((System.Drawing.Image)(resources.GetObject("firmsBrowserControl.GroupControlCaptionImage")));
            this.firmsBrowserControl.Location = new System.Drawing.Point(0, 108);
            this.firmsBrowserControl.Name = "firmsBrowserControl";
            this.firmsBrowserControl.Size = new System.Drawing.Size(600, 492);
            this.firmsBrowserControl.SubtitleLabelControlText = "Wybierz firmy, do których będzie można przypisać użytkownikom dostęp w Portalu Klienta";
            this.firmsBrowserControl.TabIndex = 2;
            // 
            // FirmsOnlineImportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.firmsBrowserControl);
            this.Controls.Add(this.sqlServerDatabaseSelectControl);
            this.Name = "FirmsOnlineImportControl";
            this.Size = new System.Drawing.Size(600, 600);
            this.ResumeLayout(false);
        }

        private SqlServerDatabaseSelectControl sqlServerDatabaseSelectControl;
        private FirmsBrowserControl firmsBrowserControl;
    }
}
