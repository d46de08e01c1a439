using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.Tests.DataAccess;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Desktop
{
    /// <summary>
    /// The views of the MZB edition (diagnostics at start, online firms and users, additional
    /// information), driven by their keys against the SQL Server stand-in that tests/run starts
    /// ("localhost") with the sample client database RALSAVEL_DEMO. The modal windows the views
    /// open are driven from a timer of the UI thread; messages are answered by the test's LogEx.
    /// </summary>
    public class MzbTests
    {
        #region Helpers

        /// <summary>
        /// Registers itself as LogEx.Instance, keeps the messages and gives Answer instead of showing them.
        /// </summary>
        class AnsweringLogEx : LogEx
        {
            public readonly List<string> Messages = new List<string>();
            public DialogResult Answer = DialogResult.OK;
            protected override void RegisterLogExInstances() { RegisterLogExInstanceStatic(this); }
            protected override DialogResult ShowMessage(LogExOutputType outputTypeLocal, string messageText, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                Messages.Add(messageText);
                return Answer;
            }
        }

        /// <summary>
        /// Runs one step for each modal window that opens (in order) from a timer of the UI thread;
        /// a window beyond the steps, or after a failed step, is closed. Dispose rethrows a failure.
        /// </summary>
        sealed class Dialogs : IDisposable
        {
            readonly Queue<Action<Form>> steps;
            readonly HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            readonly Timer timer = new Timer { Interval = 50 };
            Exception failure;

            public Dialogs(params Action<Form>[] steps)
            {
                this.steps = new Queue<Action<Form>>(steps);
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !seen.Contains(f));
                    if (form == null) return;
                    seen.Add(form);
                    try
                    {
                        if (failure != null || this.steps.Count == 0) throw failure ?? new InvalidOperationException("Unexpected window " + form.Text);
                        this.steps.Dequeue()(form);
                    }
                    catch (Exception ex)
                    {
                        failure = failure ?? ex;
                        form.DialogResult = DialogResult.Cancel;
                        form.Close();
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
                if (failure != null) throw new Exception("Dialog step failed", failure);
                Assert.Empty(steps);
            }
        }

        static AnsweringLogEx Prepare()
        {
            var log = new AnsweringLogEx();
            CommonDatabaseConnectionConfiguration.Instance.SetServerName("localhost");
            Assert.True(CommonLogicScriptCaller.Instance.CreateConfigDatabase("localhost"), string.Join(" | ", log.Messages));
            ClientDatabaseTests.PrepareSampleDatabase();
            return log;
        }

        static IDatabaseConnectionConfiguration Demo
        {
            get { return MsSqlScriptCaller.Instance.CreateConnectionConfiguration("localhost", "RALSAVEL_DEMO"); }
        }

        static List<object> Query(IDatabaseConnectionConfiguration database, string sql)
        {
            var values = new List<object>();
            using (SqlConnection connection = database.CreateConnection())
            using (var command = new SqlCommand(sql, connection))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read()) values.Add(reader[0]);
            }
            return values;
        }

        static void Press(Control control, Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(keys) });
        }

        static T Find<T>(Control root, string name = null) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T && (name == null || child.Name == name)) return (T)child;
                T found = Find<T>(child, name);
                if (found != null) return found;
            }
            return null;
        }

        static void WaitUntil(Func<bool> condition)
        {
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                Assert.True(DateTime.Now < deadline, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The sample database's firms made firms online, as "Importuj" does.
        /// </summary>
        static void ImportDemoFirmsOnline()
        {
            Assert.True(FirmAndUserOnlineLogicScriptCaller.Instance.ImportFirmsOnline(new FirmsList(null).GetPreparedItems(Demo), Demo));
        }

        #endregion

        [Fact]
        public void DiagnosticsAtStartOfferTheClientDatabaseUpdateWhichCanBeCancelledOrRun()
        {
            var log = Prepare();
            ImportDemoFirmsOnline();
            // Firms online other tests left on servers that do not exist would each take the
            // connection time-out; only the sample database's firms are diagnosed here.
            Query(CommonDatabaseConnectionConfiguration.Instance, "DELETE FROM dbo.BR_FIRMY_ONLINE WHERE NAZWA_SERWERA <> 'localhost'; SELECT 1");
            // The sample database's Biuro Online objects are from no version yet: it needs the update.
            Query(Demo, "DELETE FROM dbo.BR_MZBDBSTATE; SELECT 1");

            using (var form = new DiagnosticsForm())
            {
                Assert.True(CommonLogicScriptCaller.Instance.UpdateMZBDiagnosticObject());
                Assert.False(form.DiagnosticDatabases());
                form.Show();
                var view = Find<DiagnosticsBrowserControl>(form);
                var close = Find<OperationButton>(view, "operationButtonZamknij");
                Func<DiagnosticsOnlineDataBase> demoRow = () => view.GetCurrentDataSource().Single(d => d.DataBaseName == "RALSAVEL_DEMO");
                Assert.Equal(1, demoRow().Diagnostyka);

                // "Zamknij" asks while a database needs the update; No keeps the dialog open.
                log.Answer = DialogResult.No;
                Press(form, Keys.Escape);
                Assert.StartsWith("Istnieją bazy danych wymagające aktualizacji", log.Messages.Last());
                Assert.True(form.Visible);

                // Pressed again at once, the button cancels the update, and nothing is committed.
                Press(form, Keys.F10);
                Press(form, Keys.F10);
                WaitUntil(() => close.Enabled);
                Assert.Equal(1, demoRow().Diagnostyka);
                Assert.Empty(Query(Demo, "SELECT MZB_DBWER FROM dbo.BR_MZBDBSTATE"));

                Press(form, Keys.F10);
                WaitUntil(() => close.Enabled);
                Assert.Equal(2, demoRow().Diagnostyka);
                Assert.Equal(new object[] { AssemblyHelper.MzbDbWer }, Query(Demo, "SELECT MZB_DBWER FROM dbo.BR_MZBDBSTATE"));
                Assert.Equal(new object[] { AssemblyHelper.MzbPrgWer }, Query(CommonDatabaseConnectionConfiguration.Instance, "SELECT MZB_PRGWER FROM dbo.BR_MZBDBSTATE"));

                Press(form, Keys.Escape);
                Assert.False(form.Visible);
            }
        }
    }
}
