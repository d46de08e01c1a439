/*
 * Drives the database-servers list control through its own key handler (Insert, F2, Delete) and
 * checks the results through the grid's focused item and fresh reads of ServerItemsList. xUnit
 * builds a new instance for each test, so the constructor resets the configuration database and
 * shows a new window for every test, and Dispose closes it. Forms the view opens modally are
 * reached in the callback of Dialogs.While. Every message and Yes/No question goes to the
 * AnsweringLogEx field, whose Answer is set before a Delete press.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.Tests.DataAccess;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Desktop
{
    /// <summary>
    /// The "Serwery baz danych" view driven by its own keys (Insert, F2, Delete) against the SQL Server stand-in that
    /// tests/run starts ("localhost"). The edit form the view opens with ShowDialog is driven from a timer once it is
    /// shown; messages and questions go to a LogEx of the test that answers them.
    /// </summary>
    public class ServersTests : IDisposable
    {
        /// <summary>
        /// A fresh recorder per test, so First and Last in Messages refer only to messages raised
        /// by this test.
        /// </summary>
        readonly AnsweringLogEx log = new AnsweringLogEx();
        readonly Form window = new Form();
        readonly ServersListPreviewControl view = new ServersListPreviewControl();

        public ServersTests()
        {
            ConfigurationDatabaseTests.PrepareConfigurationDatabase();
            window.Controls.Add(view);
            // Showing the window creates the control's handles, so grid lookups, focus changes and
            // key handling run against a live control.
            window.Show();
        }

        public void Dispose() { window.Dispose(); }

        /// <summary>
        /// Finds the list behind the grid's BindingSource and picks the one item with this ID
        /// (Single throws on none or several). It then turns that item's list index into a row
        /// handle, which may differ from the index when the grid sorts.
        /// </summary>
        void Focus(int serverID)
        {
            var gridView = (GridView)Dialogs.Get<GridControl>(view, "gridControl").MainView;
            var items = (ServerItemsList)((BindingSource)gridView.GridControl.DataSource).DataSource;
            gridView.FocusedRowHandle = gridView.GetRowHandle(items.IndexOf(items.Single(item => item.ServerID == serverID)));
        }

        [Fact]
        public void AddedServerTakesTheNameTheServerReportsAfterAnUnreachableOneIsRefused()
        {
            // The stand-in reports itself as "localhost", so a server of that name and this edition's direction is
            // removed first (with its SFTP configurations) to make room for it.
            foreach (ServerItem old in new ServerItemsList().GetPreparedItems().Where(s => s.ServerName == "localhost" && s.DataTransferDirectionName == "Wysyłka"))
            {
                // The server's SFTP firm rows are deleted by their ID_FIRMY_SFTP column first;
                // only then is the server itself deleted, and that delete must report success.
                foreach (System.Data.DataRow row in FirmSFTPLogicScriptCaller.Instance.PobierzFirmySFTP(old.ServerID.Value).Rows)
                    FirmSFTPLogicScriptCaller.Instance.UsunSerwerSFTP(Convert.ToInt32(row["ID_FIRMY_SFTP"]));
                Assert.True(ServerLogicScriptCaller.Instance.UsunSerwerBazyDanych(old.ServerID.Value));
            }
            // Reloads the grid so it no longer lists the servers just deleted.
            view.RefreshDataSource();
            int? addedID = null;
            var shown = new List<DialogResult>();

            // Insert must be handled; it opens the add form, and the callback drives that form
            // while it is still shown.
            Dialogs.While(() => Assert.True(view.HandleOnKeyDown(new KeyEventArgs(Keys.Insert))), form =>
            {
                var name = Dialogs.Get<SqlServerNameLoadingEditBoxHolderControl>(form, "sqlServerNameLoadingEditBoxHolderControl");
                // F10 with the name still empty is refused with the message checked first below.
                Dialogs.Press(form, Keys.F10);
                // An unreachable name is refused with the connection message, and DialogResult
                // stays None.
                name.Text = "brak-serwera.invalid";
                Dialogs.Press(form, Keys.F10);
                shown.Add(form.DialogResult);
                // Typed in upper case, yet the saved name checked below is "localhost", so the
                // stored name is not the typed text.
                name.Text = "LOCALHOST";
                Dialogs.Press(form, Keys.F10);
                shown.Add(form.DialogResult);
                // Read while the form is still open, then compared with the item the view focuses
                // after the form closes.
                addedID = ((ServerItemEditForm)form).ServerID;
            });

            Assert.Equal("Proszę wprowadzić Nazwę serwera.", log.Messages.First());
            Assert.Contains("Nie można połączyć się z bazą danych przy wykorzystaniu wprowadzonych danych.", log.Messages);
            Assert.Equal(new[] { DialogResult.None, DialogResult.OK }, shown.ToArray());
            ServerItem focused = view.GetFocusedItem();
            Assert.Equal(addedID, focused.ServerID);
            // ActiveTransfer and UseCommonAuthentication are true although the test never set
            // them.
            Assert.Equal(new object[] { "localhost", "Wysyłka", true, true }, new object[] { focused.ServerName, focused.DataTransferDirectionName, focused.ActiveTransfer, focused.UseCommonAuthentication });
        }

        [Fact]
        public void EditedServerShowsItsPasswordDecryptedAndChangesOnlyItsTransferThenIsDeletedOnYes()
        {
            // A Guid keeps the name unique, so it never meets a server left from an earlier run.
            string name = "srv-" + Guid.NewGuid();
            // Saved directly through the logic caller with its own login and password, so the form
            // only opens an existing record.
            int serverID = ServerLogicScriptCaller.Instance.ZapiszSerwerBazyDanych(new ServerItem
            {
                ServerName = name, UseCommonAuthentication = false, Login = "sa", Password = "Hasło zażółć 1", DataTransferDirectionName = "Odbiór", ActiveTransfer = true
            }).Value;
            view.RefreshDataSource();
            Focus(serverID);
            // Stored encrypted; the form shows it decrypted.
            Assert.NotEqual("Hasło zażółć 1", view.GetFocusedItem().Password);
            string password = null;
            bool nameReadOnly = false;

            Dialogs.While(() => Assert.True(view.HandleOnKeyDown(new KeyEventArgs(Keys.F2))), form =>
            {
                password = Dialogs.Get<TextEdit>(form, "textEdit_MSSQL_Password").Text;
                nameReadOnly = Dialogs.Get<SqlServerNameLoadingEditBoxHolderControl>(form, "sqlServerNameLoadingEditBoxHolderControl").ReadOnly;
                // The only change made in the form; the assert after it checks that every other
                // field keeps its stored value.
                Dialogs.Get<CheckEdit>(form, "activeTransferEditControl").Checked = false;
                Dialogs.Press(form, Keys.F10);
            });

            Assert.Equal("Hasło zażółć 1", password);
            Assert.True(nameReadOnly);
            ServerItem edited = view.GetFocusedItem();
            // UseCommonAuthentication stays false and the name is unchanged, as the read-only name
            // field allows.
            Assert.Equal(new object[] { serverID, name, "Odbiór", false, false }, new object[] { edited.ServerID, edited.ServerName, edited.DataTransferDirectionName, edited.ActiveTransfer, edited.UseCommonAuthentication });

            // With No the question is asked but the server stays; only the second press, answered
            // Yes, removes it.
            log.Answer = DialogResult.No;
            view.HandleOnKeyDown(new KeyEventArgs(Keys.Delete));
            Assert.Equal("Czy usunąć serwer bazy danych \"" + name + "\" z konfiguracji?", log.Messages.Last());
            Assert.Contains(new ServerItemsList().GetPreparedItems(), s => s.ServerID == serverID);
            log.Answer = DialogResult.Yes;
            view.HandleOnKeyDown(new KeyEventArgs(Keys.Delete));
            Assert.DoesNotContain(new ServerItemsList().GetPreparedItems(), s => s.ServerID == serverID);
        }
    }
}
