/*
 * Loading edit box holder for SQL Server names. When items are queried, it replaces the event's
 * list with names from MsSqlHelper before calling the base handler. Like the combo box control, it
 * moves Text writes onto the UI thread, and ServerName is another name for Text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Events;

using PELSANIA.RALSAVEL.OMS.Common.Events;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    public class SqlServerNameLoadingEditBoxHolderControl : LoadingEditBoxHolderControl
    {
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
                return Text;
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

        public SqlServerNameLoadingEditBoxHolderControl()
            : base()
        {

        }

        protected override void OnQueryItemsSource(GenericEventArgs<QueryItemsSourceEventArgsValue> e)
        {
            List<string> avalibleSqlServerNames = Common.DbHelpers.MsSqlHelper.Instance.GetAvailbleSqlServerNames();
            // Clearing first means a repeated query replaces the list rather than appending
            // duplicate names, so the base handler sees only the fresh names.
            e.Value.ItemsSource.Clear();
            e.Value.ItemsSource.AddRange(avalibleSqlServerNames);
            base.OnQueryItemsSource(e);
        }
    }
}
