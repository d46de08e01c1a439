/*
 * Shows a read-only memo of additional information inside a captioned group box with a subtitle
 * label. SetMemoText loads that text from the first cell of a table returned by
 * FirmSFTPLogicScriptCaller, and GetMemoText reads it back. The public properties pass designer
 * settings straight through to the inner group box and label, and FocusedItemChanged lets owners
 * subscribe to a focused UserOnline item.
 */
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Events;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public class AdditionalInfoBrowserControl : BaseUserControl
    {
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl subtitleLabelControl;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;

        public event EventHandler<GenericEventArgs<UserOnline>> FocusedItemChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a NullReferenceException.
        /// </summary>
        protected void OnFocusedItemChanged(UserOnline focusedItem)
        {
            EventHandler<GenericEventArgs<UserOnline>> eventHandler = FocusedItemChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new GenericEventArgs<UserOnline>(focusedItem));
            }
        }

        /// <summary>
        /// The designer writes a property into generated code only when its value differs from
        /// DefaultValue. Category groups these pass-through properties in the property grid.
        /// </summary>
        [DefaultValue("Użytkownicy on-line")]
        [Category("Inner controls properties")]
        public string GroupControlText { get { return groupControl1.Text; } set { groupControl1.Text = value; } }
        [DefaultValue(null)]
        [Category("Inner controls properties")]
        public Image GroupControlCaptionImage { get { return groupControl1.CaptionImage; } set { groupControl1.CaptionImage = value; } }
        [Category("Inner controls properties")]
        [DefaultValue("TODO: Ustalić opis pod tytułem")]
        public string SubtitleLabelControlText { get { return subtitleLabelControl.Text; } set { subtitleLabelControl.Text = value; } }

        private System.ComponentModel.IContainer components = null;

        public AdditionalInfoBrowserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the memo's current Text, which is whatever SetMemoText last loaded or the empty
        /// initial value.
        /// </summary>
        public string GetMemoText()
        {
            return memoEdit1.Text.ToString();
        }

        /// <summary>
        /// Only row 0, column 0 of the result is used. An empty table leaves the memo unchanged,
        /// and a DBNull cell becomes an empty string through ToString.
        /// </summary>
        public void SetMemoText()
        {
            DataTable dt = FirmSFTPLogicScriptCaller.Instance.BR_PobierzInformacjeDodatkowe();
            if (dt.Rows.Count > 0)
            {
                memoEdit1.Text = dt.Rows[0][0].ToString();
                // EditValue is set as well as Text, so both the editor's value and its display
                // hold the loaded string.
                memoEdit1.EditValue = dt.Rows[0][0].ToString();
                memoEdit1.Refresh();
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not from the finalizer,
        /// then lets the base class release the rest.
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.subtitleLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.informacja_16x16;
            this.groupControl1.Controls.Add(this.memoEdit1);
            this.groupControl1.Controls.Add(this.subtitleLabelControl);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(300, 300);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Informacje dodatkowe";
            // 
            // memoEdit1
            // 
            this.memoEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEdit1.EditValue = "";
            this.memoEdit1.Location = new System.Drawing.Point(2, 60);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.MaxLength = 1000;
            this.memoEdit1.Size = new System.Drawing.Size(296, 238);
            this.memoEdit1.TabIndex = 1;
            this.memoEdit1.Properties.ReadOnly = true;
            // 
            // subtitleLabelControl
            // 
            this.subtitleLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.subtitleLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.subtitleLabelControl.Location = new System.Drawing.Point(2, 24);
            this.subtitleLabelControl.Name = "subtitleLabelControl";
            this.subtitleLabelControl.Padding = new System.Windows.Forms.Padding(5);
            this.subtitleLabelControl.Size = new System.Drawing.Size(296, 36);
            this.subtitleLabelControl.TabIndex = 0;
            this.subtitleLabelControl.Text = "Informacje dodatkowe wyświetlane są klientom w Portalu Klienta.";
            // 
            // AdditionalInfoBrowserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "AdditionalInfoBrowserControl";
            this.Size = new System.Drawing.Size(300, 300);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
