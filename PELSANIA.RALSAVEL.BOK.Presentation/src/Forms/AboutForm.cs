using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    /// <summary>
    /// Okno "O programie": tytuł, wersja i prawa autorskie.
    /// </summary>
    public class AboutForm : XtraForm
    {
        public AboutForm()
        {
            InitializeComponent();

            Icon = CommonViewsFactory.MainIcon;

            // The factory is needed only to build the caption, so it is disposed right after.
            using (IViewsFactory viewsFactory = new CommonViewsFactory())
            {
                Text = viewsFactory.GetWindowCaption("O programie");
            }

            labelControlTitle.Text = AssemblyHelper.AssemblyTitle;
            labelControlVersion.Text = AssemblyHelper.GetAssemblyFileVersionDescription();
            labelControlCopyright.Text = AssemblyHelper.AssemblyCopyright;
        }

        /// <summary>
        /// Pokazuje okno modalnie.
        /// </summary>
        public static void ShowAboutBox()
        {
            // The using block disposes the form once ShowDialog returns, because a form shown
            // modally is not disposed when it closes.
            using (var aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog();
            }
        }

        #region VS generated

        /// <summary>
        /// The OK button is both the accept and the cancel button, so Enter and Esc both close the
        /// dialog with DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlTitle = new DevExpress.XtraEditors.LabelControl();
            this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCopyright = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlTitle
            // 
            this.labelControlTitle.Location = new System.Drawing.Point(20, 20);
            this.labelControlTitle.Name = "labelControlTitle";
            this.labelControlTitle.Size = new System.Drawing.Size(340, 16);
            // 
            // labelControlVersion
            // 
            this.labelControlVersion.Location = new System.Drawing.Point(20, 48);
            this.labelControlVersion.Name = "labelControlVersion";
            this.labelControlVersion.Size = new System.Drawing.Size(340, 13);
            // 
            // labelControlCopyright
            // 
            this.labelControlCopyright.Location = new System.Drawing.Point(20, 72);
            this.labelControlCopyright.Name = "labelControlCopyright";
            this.labelControlCopyright.Size = new System.Drawing.Size(340, 13);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(285, 104);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 0;
            this.simpleButtonOK.Text = "OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonOK;
            this.ClientSize = new System.Drawing.Size(380, 140);
            this.Controls.Add(this.labelControlTitle);
            this.Controls.Add(this.labelControlVersion);
            this.Controls.Add(this.labelControlCopyright);
            this.Controls.Add(this.simpleButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlTitle;
        private DevExpress.XtraEditors.LabelControl labelControlVersion;
        private DevExpress.XtraEditors.LabelControl labelControlCopyright;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
    }
}
