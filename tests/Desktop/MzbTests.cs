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
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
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

        static List<object> Query(IDatabaseConnectionConfiguration database, string sql, params object[] parameters)
        {
            var values = new List<object>();
            using (SqlConnection connection = database.CreateConnection())
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < parameters.Length; i++) command.Parameters.AddWithValue("@p" + i, parameters[i]);
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read()) values.Add(reader[0]);
            }
            return values;
        }

        static void Press(Control control, Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(keys) });
        }

        static void Press(BaseUserControl view, Keys keys)
        {
            Assert.True(view.HandleOnKeyDown(new KeyEventArgs(keys)));
        }

        /// <summary>
        /// A view shown in a window of its own, as the main window hosts it.
        /// </summary>
        static Form Host(Control view)
        {
            var host = new Form { Size = new System.Drawing.Size(900, 600) };
            view.Dock = DockStyle.Fill;
            host.Controls.Add(view);
            host.Show();
            return host;
        }

        /// <summary>
        /// Focuses the row of the first grid under the root that shows the matching item.
        /// </summary>
        static void Focus<T>(Control root, Func<T, bool> match)
        {
            var gridView = (GridView)Find<GridControl>(root).MainView;
            int rowHandle = Enumerable.Range(0, gridView.RowCount).First(i => gridView.GetRow(i) is T && match((T)gridView.GetRow(i)));
            gridView.FocusedRowHandle = rowHandle;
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

        [Fact]
        public void FirmsOnlineAreImportedFromAPickedClientDatabaseListedWithTheirDetailsAndDeletedWhenUnused()
        {
            var log = Prepare();
            var view = new FirmsOnlinePreviewControl();
            using (Form host = Host(view))
            {
                view.RefreshDataSource();
                Press(view, Keys.Delete);
                Assert.Equal("Nie zaznaczono firm on-line do usunięcia.", log.Messages.Last());

                using (new Dialogs(form =>
                {
                    var import = Find<FirmsOnlineImportControl>(form);
                    var server = Find<LoadingEditBoxHolderControl>(import, "sqlServerNameLoadingEditBoxHolderControl");
                    var database = Find<LoadingEditBoxHolderControl>(import, "databaseNameLoadingEditBoxHolderControl");
                    server.ForceQueryItemsSource();
                    server.ComboBoxEdit.SelectedIndex = server.ComboBoxEdit.Properties.Items.Cast<object>().ToList().IndexOf("localhost");
                    database.ComboBoxEdit.SelectedIndex = database.ComboBoxEdit.Properties.Items.Cast<object>().ToList().IndexOf("RALSAVEL_DEMO");
                    Assert.Equal(new[] { 1m, 2m, 3m }, import.GetCurrentDataSource().Select(f => f.FirmID.Value).OrderBy(id => id));

                    Press(form, Keys.F10);
                    Assert.Equal("Nie zaznaczono firm do zaimportowania.", log.Messages.Last());
                    Assert.True(form.Visible);

                    foreach (Firm firm in import.GetCurrentDataSource()) firm.Selected = true;
                    Press(form, Keys.F10);
                }))
                {
                    Press(view, Keys.Insert);
                }

                Func<List<FirmOnline>> demoFirms = () => Find<FirmsOnlineBrowserControl>(view).GetCurrentDataSource().Where(f => f.ServerName == "localhost" && f.DatabaseName == "RALSAVEL_DEMO").OrderBy(f => f.FirmID).ToList();
                List<FirmOnline> firms = demoFirms();
                Assert.Equal(new[] { 1m, 2m, 3m }, firms.Select(f => f.FirmID.Value));

                // A user online given the first firm shows under it, and keeps it from being deleted.
                var user = new UserOnline { EmailAddress = Guid.NewGuid().ToString("N") + "@example.com", Name = "Jan Kowalski" };
                Assert.True(FirmAndUserOnlineLogicScriptCaller.Instance.SaveUserOnline(user));
                Query(CommonDatabaseConnectionConfiguration.Instance, "INSERT INTO dbo.BR_UZYTKOWNICY_FIRMY_ONLINE VALUES (@p0, @p1); SELECT 1", user.UserOnlineID, firms[0].FirmOnlineID);
                view.RefreshDataSource();
                firms = demoFirms();
                Assert.Contains(user.EmailAddress, firms[0].UsersOnline.Select(u => u.EmailAddress));
                Assert.Equal("Użytkownicy on-line", firms[0].UsersOnline.Name);

                foreach (FirmOnline firm in firms) firm.Selected = true;
                Press(view, Keys.Delete);
                Assert.StartsWith("Podczas wykonania próby usunięcia wybranych firm on-line wystąpiły błędy.", log.Messages.Last());
                Assert.Equal(firms.Where(f => f.UsersOnline.Any() || f.SftpConfigurationItems.Any()).Select(f => f.FirmOnlineID), demoFirms().Select(f => f.FirmOnlineID));
                Assert.True(user.DeleteUserOnline());
            }
        }

        [Fact]
        public void UsersOnlineAreAddedWithValidationGivenFirmsOnlineEditedAndDeleted()
        {
            var log = Prepare();
            ImportDemoFirmsOnline();
            string email = "anna." + Guid.NewGuid().ToString("N") + "@example.com";
            Func<FirmOnline, bool> firm2 = f => f.ServerName == "localhost" && f.DatabaseName == "RALSAVEL_DEMO" && f.FirmID == 2m;
            var view = new UsersOnlinePreviewControl();
            using (Form host = Host(view))
            {
                view.RefreshDataSource();

                // "Dodaj": the e-mail and, for a shareholder, the NIP are required; then the firms are chosen.
                log.Answer = DialogResult.Yes;
                using (new Dialogs(form =>
                {
                    var edit = Find<UserOnlineEditControl>(form);
                    Find<TextEdit>(edit, "emailAddressEditControl").Text = "anna-bez-malpy";
                    Find<TextEdit>(edit, "nameEditControl").Text = "Anna Nowak";
                    Press(form, Keys.F10);
                    Assert.True(form.Visible);
                    Find<TextEdit>(edit, "emailAddressEditControl").Text = email;
                    Find<CheckEdit>(edit, "checkEditUdzialowiec").Checked = true;
                    Press(form, Keys.F10);
                    Assert.True(form.Visible);
                    Find<TextEdit>(edit, "nipEditControl").Text = "5260000002";
                    Press(form, Keys.F10);
                },
                form =>
                {
                    Assert.Equal("Czy chcesz wybrać firmy, które dodany użytkownik będzie mógł przeglądać w Portalu Klienta?", log.Messages.Last());
                    var unassigned = Find<FirmsOnlineBrowserControl>(form, "unassignedFirmsOnlineBrowserControl");
                    Focus(unassigned, firm2);
                    Press(form, Keys.Control | Keys.Right);
                    Press(form, Keys.F10);
                }))
                {
                    Press(view, Keys.Insert);
                }

                UserOnline user = view.GetCurrentDataSource().Single(u => u.EmailAddress == email);
                Assert.Equal(new object[] { "Anna Nowak", 1, "5260000002" }, new object[] { user.Name, user.Udzialowiec, user.Nip });
                FirmOnline firm = new FirmsOnlineList(null).GetPreparedItems().Single(firm2);
                Assert.Equal(new[] { firm.FirmOnlineID.Value }, user.GetAssignedFirmOnlineIDs());
                Assert.Equal(new object[] { "5260000002" }, Query(Demo, "SELECT NIP FROM dbo.BR_DOSTEPY_FIRM WHERE ADRES_EMAIL = @p0 AND ID_FIRMY = 2", email));

                // "Popraw": with a firm given, the e-mail is locked; the new NIP reaches the client database.
                Focus<UserOnline>(view, u => u.EmailAddress == email);
                using (new Dialogs(form =>
                {
                    var edit = Find<UserOnlineEditControl>(form);
                    Assert.True(Find<TextEdit>(edit, "emailAddressEditControl").Properties.ReadOnly);
                    Find<TextEdit>(edit, "nameEditControl").Text = "Anna Nowak-Kowalska";
                    Find<TextEdit>(edit, "nipEditControl").Text = "5260000003";
                    Press(form, Keys.F10);
                }))
                {
                    Press(view, Keys.F2);
                }
                Assert.Equal("Anna Nowak-Kowalska", view.GetCurrentDataSource().Single(u => u.EmailAddress == email).Name);
                Assert.Equal(new object[] { "5260000003" }, Query(Demo, "SELECT NIP FROM dbo.BR_DOSTEPY_FIRM WHERE ADRES_EMAIL = @p0 AND ID_FIRMY = 2", email));

                // "Firmy on-line": taking all firms away revokes the access.
                Focus<UserOnline>(view, u => u.EmailAddress == email);
                using (new Dialogs(form =>
                {
                    Press(form, Keys.Control | Keys.Shift | Keys.Left);
                    Press(form, Keys.F10);
                }))
                {
                    Press(view, Keys.Control | Keys.F2);
                }
                Assert.Equal(0, view.GetCurrentDataSource().Single(u => u.EmailAddress == email).GetAssignedFirmOnlineIDsCount());
                Assert.Empty(Query(Demo, "SELECT NIP FROM dbo.BR_DOSTEPY_FIRM WHERE ADRES_EMAIL = @p0", email));

                // "Usuń".
                Focus<UserOnline>(view, u => u.EmailAddress == email);
                Press(view, Keys.Delete);
                Assert.DoesNotContain(email, view.GetCurrentDataSource().Select(u => u.EmailAddress));
            }
        }
    }
}
