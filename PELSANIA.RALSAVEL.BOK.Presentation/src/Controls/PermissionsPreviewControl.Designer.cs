namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    partial class PermissionsPreviewControl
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
            this.labelControlTODO = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // labelControlTODO
            // 
            this.labelControlTODO.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlTODO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControlTODO.Location = new System.Drawing.Point(0, 0);
            this.labelControlTODO.Name = "labelControlTODO";
            this.labelControlTODO.Size = new System.Drawing.Size(150, 91);
            this.labelControlTODO.TabIndex = 0;
            this.labelControlTODO.Text = "TODO: Zaimlementować kontrolkę podgląu i edycji listy uprawnień;\r\n\r\nLista prezentu" +
    "je przypisane uprawnienia użytkownikom aplikacji.";
            // 
            // PermissionsPreviewControl
            // 
            this.Controls.Add(this.labelControlTODO);
            this.Name = "PermissionsPreviewControl";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlTODO;
    }
}
