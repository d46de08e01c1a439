namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    partial class UserOnlineEditControl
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
            userOnlineDetailsControl = new PELSANIA.RALSAVEL.BOK.Presentation.Controls.UserOnlineDetailsControl();
            SuspendLayout();
            // 
            // userOnlineDetailsControl
            // 
            userOnlineDetailsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            userOnlineDetailsControl.Location = new System.Drawing.Point(0, 0);
            userOnlineDetailsControl.Name = "userOnlineDetailsControl";
            userOnlineDetailsControl.Size = new System.Drawing.Size(600, 600);
            userOnlineDetailsControl.SubtitleLabelControlText = "";
            userOnlineDetailsControl.TabIndex = 0;
            // 
            // UserOnlineEditControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(userOnlineDetailsControl);
            Name = "UserOnlineEditControl";
            Size = new System.Drawing.Size(600, 600);
            ResumeLayout(false);
        }

        #endregion

        private UserOnlineDetailsControl userOnlineDetailsControl;

    }
}
