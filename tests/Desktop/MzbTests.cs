/*
 * UI tests of the MZB views against the local server and the sample client database: diagnostics
 * at start, importing and deleting firms online, adding, editing, assigning and deleting users
 * online, editing the additional information, and a full program start in a separate AppDomain.
 * Prepare sets up the log and both databases. Key presses a view's key and can hand each modal
 * window it opens, in order, to one step through the timer in Dialogs.While. Query runs raw SQL
 * and returns the first column. Host shows a view so that its handles exist. Within a test, each
 * step relies on the state the previous one left.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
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
        /// The log is created before the databases are prepared, so their messages reach it too;
        /// the caller keeps it for message and answer checks.
        /// </summary>
        static AnsweringLogEx Prepare()
        {
            var log = new AnsweringLogEx();
            ConfigurationDatabaseTests.PrepareConfigurationDatabase();
            ClientDatabaseTests.PrepareSampleDatabase();
            return log;
        }

        /// <summary>
        /// Each read creates a new connection configuration for the sample database.
        /// </summary>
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

        static void Key(BaseUserControl view, Keys keys)
        {
            // The view must report the key as handled, so a key the view ignores fails the test.
            Assert.True(view.HandleOnKeyDown(new KeyEventArgs(keys)));
        }

        /// <summary>
        /// A key of the view whose modal windows are handed, in the order they open, to the steps.
        /// </summary>
        static void Key(BaseUserControl view, Keys keys, params Action<Form>[] steps)
        {
            // Each modal window takes the next step. If more windows open than there are steps,
            // Dequeue throws, and Dialogs.While rethrows that failure; if fewer open, Assert.Empty
            // fails.
            var queue = new Queue<Action<Form>>(steps);
            Dialogs.While(() => Key(view, keys), form => queue.Dequeue()(form));
            Assert.Empty(queue);
        }

        /// <summary>
        /// A view shown in a window of its own, as the main window hosts it.
        /// </summary>
        static Form Host(Control view)
        {
            // The form is shown without being modal, so the view gets its window handles and
            // layout while the test keeps running on the same thread.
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
            // Only the first GridControl under root is searched; First throws when no row matches,
            // which fails the test.
            var gridView = (GridView)Dialogs.All<GridControl>(root).First().MainView;
            int rowHandle = Enumerable.Range(0, gridView.RowCount).First(i => gridView.GetRow(i) is T && match((T)gridView.GetRow(i)));
            gridView.FocusedRowHandle = rowHandle;
        }

        static void WaitUntil(Func<bool> condition)
        {
            // Application.DoEvents processes pending window messages on this thread, so work that
            // reports back to the UI can finish while the test waits. The wait stops with a
            // failure after 60 seconds.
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
            // The firm list prepared from the sample database is imported whole into the
            // configuration database.
            Assert.True(FirmAndUserOnlineLogicScriptCaller.Instance.ImportFirmsOnline(new FirmsList(null).GetPreparedItems(Demo), Demo));
        }

        /// <summary>
        /// The sample database's firms made online, and only they (firms online other tests left on servers that do
        /// not exist would each take the connection time-out when diagnosed); its Biuro Online objects are from no
        /// version yet: it needs the update.
        /// </summary>
        static AnsweringLogEx PrepareDemoNeedingUpdate()
        {
            var log = Prepare();
            ImportDemoFirmsOnline();
            Query(CommonDatabaseConnectionConfiguration.Instance, "DELETE FROM dbo.BR_FIRMY_ONLINE WHERE NAZWA_SERWERA <> 'localhost'; SELECT 1");
            // Emptying the state table leaves no database version recorded. The diagnostics then
            // show Diagnostyka 1, and the update later writes MzbDbWer here.
            Query(Demo, "DELETE FROM dbo.BR_MZBDBSTATE; SELECT 1");
            return log;
        }

        #endregion

        [Fact]
        public void DiagnosticsAtStartOfferTheClientDatabaseUpdateWhichCanBeCancelledOrRun()
        {
            var log = PrepareDemoNeedingUpdate();

            using (var form = new DiagnosticsForm())
            {
                // After the diagnostic objects are updated, DiagnosticDatabases returns false
                // because the sample database needs the update.
                Assert.True(CommonLogicScriptCaller.Instance.UpdateMZBDiagnosticObject());
                Assert.False(form.DiagnosticDatabases());
                form.Show();
                var view = Dialogs.All<DiagnosticsBrowserControl>(form).First();
                var close = Dialogs.Get<OperationButton>(view, "operationButtonZamknij");
                Func<DiagnosticsOnlineDataBase> demoRow = () => view.GetCurrentDataSource().Single(d => d.DataBaseName == "RALSAVEL_DEMO");
                // Diagnostyka is 1 while the update is needed and 2 after it has run.
                Assert.Equal(1, demoRow().Diagnostyka);

                // "Zamknij" asks while a database needs the update; No keeps the dialog open.
                log.Answer = DialogResult.No;
                // Escape triggers "Zamknij"; its question is answered No by the log, so the form
                // stays visible.
                Dialogs.Press(form, Keys.Escape);
                Assert.StartsWith("Istnieją bazy danych wymagające aktualizacji", log.Messages.Last());
                Assert.True(form.Visible);

                // Pressed again at once, the button cancels the update, and nothing is committed.
                Dialogs.Press(form, Keys.F10);
                Dialogs.Press(form, Keys.F10);
                // The close button is enabled again only when the update operation has ended; an
                // empty version query afterwards shows that the cancelled update left nothing
                // behind.
                WaitUntil(() => close.Enabled);
                Assert.Equal(1, demoRow().Diagnostyka);
                Assert.Empty(Query(Demo, "SELECT MZB_DBWER FROM dbo.BR_MZBDBSTATE"));

                // A single press runs the update to the end: the client database gets MzbDbWer and
                // the configuration database gets MzbPrgWer.
                Dialogs.Press(form, Keys.F10);
                WaitUntil(() => close.Enabled);
                Assert.Equal(2, demoRow().Diagnostyka);
                Assert.Equal(new object[] { AssemblyHelper.MzbDbWer }, Query(Demo, "SELECT MZB_DBWER FROM dbo.BR_MZBDBSTATE"));
                Assert.Equal(new object[] { AssemblyHelper.MzbPrgWer }, Query(CommonDatabaseConnectionConfiguration.Instance, "SELECT MZB_PRGWER FROM dbo.BR_MZBDBSTATE"));

                // With no database needing the update, Escape closes the form without asking.
                Dialogs.Press(form, Keys.Escape);
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void FirmsOnlineAreImportedFromAPickedClientDatabaseListedWithTheirDetailsAndDeletedWhenUnused()
        {
            var log = Prepare();
            // The view is added to the host form, and disposing the form also disposes its
            // controls, including the view.
            var view = new FirmsOnlinePreviewControl();
            using (Form host = Host(view))
            {
                view.RefreshDataSource();
                // With nothing selected, Delete only reports that no firms were marked.
                Key(view, Keys.Delete);
                Assert.Equal("Nie zaznaczono firm on-line do usunięcia.", log.Messages.Last());

                Key(view, Keys.Insert, form =>
                {
                    var import = Dialogs.All<FirmsOnlineImportControl>(form).First();
                    var server = Dialogs.Get<LoadingEditBoxHolderControl>(import, "sqlServerNameLoadingEditBoxHolderControl");
                    var database = Dialogs.Get<LoadingEditBoxHolderControl>(import, "databaseNameLoadingEditBoxHolderControl");
                    // The server list is loaded first; items are then chosen by the index of their
                    // text, so "localhost" and the sample database name must both be present.
                    server.ForceQueryItemsSource();
                    server.ComboBoxEdit.SelectedIndex = server.ComboBoxEdit.Properties.Items.Cast<object>().ToList().IndexOf("localhost");
                    database.ComboBoxEdit.SelectedIndex = database.ComboBoxEdit.Properties.Items.Cast<object>().ToList().IndexOf("RALSAVEL_DEMO");
                    // The sample database offers firms 1, 2 and 3; they are sorted before
                    // comparing because the grid's order is not checked.
                    Assert.Equal(new[] { 1m, 2m, 3m }, import.GetCurrentDataSource().Select(f => f.FirmID.Value).OrderBy(id => id));

                    // F10 with no firm selected gives a message and leaves the import window open.
                    Dialogs.Press(form, Keys.F10);
                    Assert.Equal("Nie zaznaczono firm do zaimportowania.", log.Messages.Last());
                    Assert.True(form.Visible);

                    foreach (Firm firm in import.GetCurrentDataSource()) firm.Selected = true;
                    Dialogs.Press(form, Keys.F10);
                });

                // The list is read again on each call, filtered to the sample database and ordered
                // by FirmID, so it reflects the latest refresh.
                Func<List<FirmOnline>> demoFirms = () => Dialogs.All<FirmsOnlineBrowserControl>(view).First().GetCurrentDataSource().Where(f => f.ServerName == "localhost" && f.DatabaseName == "RALSAVEL_DEMO").OrderBy(f => f.FirmID).ToList();
                List<FirmOnline> firms = demoFirms();
                Assert.Equal(new[] { 1m, 2m, 3m }, firms.Select(f => f.FirmID.Value));

                // A user online given the first firm shows under it, and keeps it from being deleted.
                var user = new UserOnline { EmailAddress = Guid.NewGuid().ToString("N") + "@example.com", Name = "Jan Kowalski" };
                Assert.True(FirmAndUserOnlineLogicScriptCaller.Instance.SaveUserOnline(user));
                // The INSERT has no column list, so its values follow the table's column order:
                // the user's ID first, then the firm online ID.
                Query(CommonDatabaseConnectionConfiguration.Instance, "INSERT INTO dbo.BR_UZYTKOWNICY_FIRMY_ONLINE VALUES (@p0, @p1); SELECT 1", user.UserOnlineID, firms[0].FirmOnlineID);
                view.RefreshDataSource();
                firms = demoFirms();
                Assert.Contains(user.EmailAddress, firms[0].UsersOnline.Select(u => u.EmailAddress));
                Assert.Equal("Użytkownicy on-line", firms[0].UsersOnline.Name);

                foreach (FirmOnline firm in firms) firm.Selected = true;
                // With every firm selected, the firm that has a user cannot be deleted, so the
                // delete reports errors while the other firms are removed.
                Key(view, Keys.Delete);
                Assert.StartsWith("Podczas wykonania próby usunięcia wybranych firm on-line wystąpiły błędy.", log.Messages.Last());
                // Exactly the firms with users or SFTP configurations must remain, in FirmID
                // order.
                Assert.Equal(firms.Where(f => f.UsersOnline.Any() || f.SftpConfigurationItems.Any()).Select(f => f.FirmOnlineID), demoFirms().Select(f => f.FirmOnlineID));
                Assert.True(user.DeleteUserOnline());
            }
        }

        [Fact]
        public void UsersOnlineAreAddedWithValidationGivenFirmsOnlineEditedAndDeleted()
        {
            var log = Prepare();
            ImportDemoFirmsOnline();
            // The GUID makes the e-mail unused, even though users from earlier runs stay in the
            // database.
            string email = "anna." + Guid.NewGuid().ToString("N") + "@example.com";
            Func<FirmOnline, bool> firm2 = f => f.ServerName == "localhost" && f.DatabaseName == "RALSAVEL_DEMO" && f.FirmID == 2m;
            var other = new UserOnline { EmailAddress = "inny." + Guid.NewGuid().ToString("N") + "@example.com", Name = "Inny" };
            // This user is saved first, so that its e-mail is taken when the form later tries it.
            Assert.True(FirmAndUserOnlineLogicScriptCaller.Instance.SaveUserOnline(other));
            var view = new UsersOnlinePreviewControl();
            using (Form host = Host(view))
            {
                view.RefreshDataSource();

                // "Dodaj": the e-mail and, for a shareholder, the NIP are required; then the firms are chosen.
                log.Answer = DialogResult.Yes;
                Key(view, Keys.Insert, form =>
                {
                    var edit = Dialogs.All<UserOnlineEditControl>(form).First();
                    Dialogs.Get<TextEdit>(edit, "emailAddressEditControl").Text = "anna-bez-malpy";
                    Dialogs.Get<TextEdit>(edit, "nameEditControl").Text = "Anna Nowak";
                    Dialogs.Press(form, Keys.F10);
                    // An e-mail without "@" is refused, and the edit window stays open.
                    Assert.True(form.Visible);
                    Dialogs.Get<TextEdit>(edit, "emailAddressEditControl").Text = other.EmailAddress;
                    Dialogs.Get<CheckEdit>(edit, "checkEditUdzialowiec").Checked = true;
                    Dialogs.Press(form, Keys.F10);
                    // A shareholder without a NIP is refused as well.
                    Assert.True(form.Visible);
                    Dialogs.Get<TextEdit>(edit, "nipEditControl").Text = "5260000002";
                    // The e-mail of another user is refused by the database.
                    Dialogs.Press(form, Keys.F10);
                    Assert.True(form.Visible);
                    Dialogs.Get<TextEdit>(edit, "emailAddressEditControl").Text = email;
                    // With an unused e-mail the save goes through, and the firm chooser is the
                    // next modal window.
                    Dialogs.Press(form, Keys.F10);
                },
                form =>
                {
                    Assert.Equal("Czy chcesz wybrać firmy, które dodany użytkownik będzie mógł przeglądać w Portalu Klienta?", log.Messages.Last());
                    var unassigned = Dialogs.Get<FirmsOnlineBrowserControl>(form, "unassignedFirmsOnlineBrowserControl");
                    Focus(unassigned, firm2);
                    // Ctrl+Right moves the focused firm 2 to the assigned firms; F10 saves the
                    // assignment.
                    Dialogs.Press(form, Keys.Control | Keys.Right);
                    Dialogs.Press(form, Keys.F10);
                });

                UserOnline user = view.GetCurrentDataSource().Single(u => u.EmailAddress == email);
                Assert.Equal(new object[] { "Anna Nowak", 1, "5260000002" }, new object[] { user.Name, user.Udzialowiec, user.Nip });
                FirmOnline firm = new FirmsOnlineList(null).GetPreparedItems().Single(firm2);
                // The user is assigned exactly one firm online, the one for firm 2 of the sample
                // database.
                Assert.Equal(new[] { firm.FirmOnlineID.Value }, user.GetAssignedFirmOnlineIDs());
                // The assignment also writes the user's NIP into the client database's access
                // table for firm 2.
                Assert.Equal(new object[] { "5260000002" }, Query(Demo, "SELECT NIP FROM dbo.BR_DOSTEPY_FIRM WHERE ADRES_EMAIL = @p0 AND ID_FIRMY = 2", email));

                // "Popraw": with a firm given, the e-mail is locked; the new NIP reaches the client database.
                Focus<UserOnline>(view, u => u.EmailAddress == email);
                Key(view, Keys.F2, form =>
                {
                    var edit = Dialogs.All<UserOnlineEditControl>(form).First();
                    // The e-mail field is read-only once the user has a firm assigned.
                    Assert.True(Dialogs.Get<TextEdit>(edit, "emailAddressEditControl").Properties.ReadOnly);
                    Dialogs.Get<TextEdit>(edit, "nameEditControl").Text = "Anna Nowak-Kowalska";
                    Dialogs.Get<TextEdit>(edit, "nipEditControl").Text = "5260000003";
                    Dialogs.Press(form, Keys.F10);
                });
                Assert.Equal("Anna Nowak-Kowalska", view.GetCurrentDataSource().Single(u => u.EmailAddress == email).Name);
                Assert.Equal(new object[] { "5260000003" }, Query(Demo, "SELECT NIP FROM dbo.BR_DOSTEPY_FIRM WHERE ADRES_EMAIL = @p0 AND ID_FIRMY = 2", email));

                // "Firmy on-line": taking all firms away revokes the access.
                Focus<UserOnline>(view, u => u.EmailAddress == email);
                Key(view, Keys.Control | Keys.F2, form =>
                {
                    // Ctrl+Shift+Left moves every assigned firm back. After the save, no access
                    // row for the e-mail remains in the client database.
                    Dialogs.Press(form, Keys.Control | Keys.Shift | Keys.Left);
                    Dialogs.Press(form, Keys.F10);
                });
                Assert.Equal(0, view.GetCurrentDataSource().Single(u => u.EmailAddress == email).GetAssignedFirmOnlineIDsCount());
                Assert.Empty(Query(Demo, "SELECT NIP FROM dbo.BR_DOSTEPY_FIRM WHERE ADRES_EMAIL = @p0", email));

                // "Usuń".
                Focus<UserOnline>(view, u => u.EmailAddress == email);
                // This Key call has no steps, so it runs no timer; the delete must finish without
                // opening a modal window.
                Key(view, Keys.Delete);
                Assert.DoesNotContain(email, view.GetCurrentDataSource().Select(u => u.EmailAddress));
                Assert.True(other.DeleteUserOnline());
            }
        }

        [Fact]
        public void PermissionsViewShowsItsPlaceholderOnly()
        {
            using (var view = new PermissionsPreviewControl())
            {
                view.RefreshDataSource();
                Assert.StartsWith("TODO: Zaimlementować kontrolkę podgląu i edycji listy uprawnień", Dialogs.All<LabelControl>(view).Single().Text);
            }
        }

        [Fact]
        public void AdditionalInformationIsShownAndEditedFromItsView()
        {
            var log = Prepare();
            string text = "Biuro czynne do 15:00 " + Guid.NewGuid();
            var view = new AdditionalInfoPreviewControl();
            using (Form host = Host(view))
            {
                // The current text is kept in before, to show that cancelling leaves it unchanged.
                view.RefreshMemoEdit();
                var browser = Dialogs.All<AdditionalInfoBrowserControl>(view).First();
                string before = browser.GetMemoText();

                // "Popraw" opens the form with the text shown; Esc leaves the text as it was.
                Key(view, Keys.F2, form =>
                {
                    Assert.Equal(before, Dialogs.Get<MemoEdit>(form, "memoEdit").Text);
                    Dialogs.Get<MemoEdit>(form, "memoEdit").Text = "porzucone";
                    // Escape discards the edited text, so the browser still shows before.
                    Dialogs.Press(form, Keys.Escape);
                });
                Assert.Equal(before, browser.GetMemoText());

                Key(view, Keys.F2, form =>
                {
                    Dialogs.Get<MemoEdit>(form, "memoEdit").Text = text;
                    Dialogs.Press(form, Keys.F10);
                });
                // F10 saves the new text, and the browser shows it afterwards.
                Assert.Equal(text, browser.GetMemoText());
            }
        }

        /// <summary>
        /// Runs the program's Main with "/mzb" in the AppDomain it is created in; a timer drives
        /// what opens and tells what was seen.
        /// </summary>
        public class MzbStart : MarshalByRefObject
        {
            /// <summary>
            /// Runs the program in the AppDomain this object was created in; as a
            /// MarshalByRefObject, the object is called from the test's domain, and only the string
            /// array of observations comes back. Main is invoked on this thread, so the timer ticks
            /// inside the program's own message loop. Each tick checks the windows in turn: a modal
            /// window other than the diagnostics, or running out of ticks, ends the run with a
            /// note; the diagnostics window gets F10 to start the update and later Escape; the main
            /// window, once visible, has its enabled navigation items recorded before the program
            /// exits.
            /// </summary>
            public string[] Run()
            {
                var seen = new List<string>();
                int ticks = 0;
                bool updateStarted = false;
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    Form main = ApplicationLauncher.Instance.MainWindow;
                    var diagnostics = modal as DiagnosticsForm;
                    var view = diagnostics == null ? null : Dialogs.All<DiagnosticsBrowserControl>(diagnostics).Single();
                    // 300 ticks of 200 ms give the program about 60 seconds in total.
                    if (++ticks > 300 || (modal != null && diagnostics == null))
                    {
                        seen.Add("stopped: " + (modal == null ? "timeout" : modal.Text));
                        timer.Stop();
                        modal?.Close();
                        ApplicationLauncher.Instance.ApplicationExit();
                    }
                    else if (view != null && (!updateStarted || Dialogs.Get<OperationButton>(view, "operationButtonZamknij").Enabled))
                    {
                        seen.Add("RALSAVEL_DEMO: " + view.GetCurrentDataSource().Single(d => d.DataBaseName == "RALSAVEL_DEMO").Diagnostyka);
                        Dialogs.Press(diagnostics, updateStarted ? Keys.Escape : Keys.F10);
                        updateStarted = true;
                    }
                    else if (modal == null && main != null && main.Visible && updateStarted)
                    {
                        timer.Stop();
                        seen.Add("enabled: " + string.Join(", ", Dialogs.All<NavBarControl>(main).Single().Items.Cast<NavBarItem>().Where(i => i.Enabled).Select(i => i.Caption)));
                        ApplicationLauncher.Instance.ApplicationExit();
                    }
                };
                timer.Start();
                // The entry point of the assembly that contains TrayIconMainForm is invoked with
                // "/mzb" and returns only after the program exits.
                typeof(TrayIconMainForm).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "/mzb" } });
                timer.Dispose();
                return seen.ToArray();
            }
        }

        [Fact]
        public void MzbStartShowsTheDiagnosticsWhenAClientDatabaseNeedsTheUpdateAndEnablesTheOnlineViews()
        {
            // The returned log is not needed; the call matters for the state it leaves in the
            // databases, which the program then finds at start.
            PrepareDemoNeedingUpdate();

            // The configuration server file in a folder of the test's own, named by the program's settings.
            string folder = StartTests.NewFolder("mzb");
            StartTests.WriteServerFile(folder, "localhost");
            string[] seen;
            try
            {
                seen = StartTests.RunProgram<MzbStart>(folder, start => start.Run());
            }
            finally
            {
                // The folder is deleted even when the run fails.
                Directory.Delete(folder, true);
            }

            // The first two notes are the sample database's diagnostics before the update (1) and
            // after it (2).
            Assert.Equal(new[] { "RALSAVEL_DEMO: 1", "RALSAVEL_DEMO: 2" }, seen.Take(2));
            Assert.StartsWith("enabled: ", seen[2]);
            // Substring(9) drops the "enabled: " prefix; the three online views must be among the
            // enabled navigation items.
            Assert.Superset(new HashSet<string> { "Uprawnienia", "Firmy on-line", "Użytkownicy on-line" }, new HashSet<string>(seen[2].Substring(9).Split(new[] { ", " }, StringSplitOptions.None)));
            // The update run inside the program stays committed, so the client database records
            // MzbDbWer.
            Assert.Equal(new object[] { AssemblyHelper.MzbDbWer }, Query(Demo, "SELECT MZB_DBWER FROM dbo.BR_MZBDBSTATE"));
        }
    }
}
