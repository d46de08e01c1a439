/*
 * Combo box that fills its dropdown with SQL Server names from MsSqlHelper the first time the
 * popup is requested. Every Text assignment goes through SetServerName, so writes from worker
 * threads are moved onto the control's thread. ServerName is just another name for Text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using System.Linq;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    public class SqlServerNameEditBoxControl : ComboBoxEdit
    {
        private bool beforeFirstQueryPopUp = true;

        public SqlServerNameEditBoxControl()
            : base()
        {
            this.QueryPopUp += SqlServerNameEditBoxControl_QueryPopUp;
        }

        void SqlServerNameEditBoxControl_QueryPopUp(object sender, CancelEventArgs e)
        {
           HandleQueryPopUp();
        }

        private void HandleQueryPopUp()
        {
            if (beforeFirstQueryPopUp)
            {
                // The flag is cleared before the lookup, so the list is requested at most once per
                // control; a null or empty result leaves the items unchanged, and later popups do
                // not retry.
                beforeFirstQueryPopUp = false;

                // The lookup runs synchronously inside the popup handler, so the wait cursor
                // covers it and is reset to the default afterwards.
                Cursor.Current = Cursors.WaitCursor;

                List<string> availbleSqlServerNames = MsSqlHelper.Instance.GetAvailbleSqlServerNames();
                if (availbleSqlServerNames != null && availbleSqlServerNames.Any())
                {
                    this.Properties.Items.AddRange(availbleSqlServerNames);
                }

                Cursor.Current = Cursors.Default;
                
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                SetServerName(value);
            }
        }

        public string ServerName
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        private void SetServerName(string serverName)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => this.SetServerName(serverName)));
            }
            else
            {
                base.Text = serverName;
            }
        }
    }
}
