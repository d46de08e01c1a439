/*
 * Builds an event log for one SFTP configuration on the local server. Two one-time tasks are
 * saved, both are planned, and the earlier one is started, which leaves one confirmation planned
 * and one executing. The log view is then filled for that configuration. The test checks the
 * STATUS column's caption, that it is shown as images, that the status code column is hidden, and
 * the row order. The firm and task setup comes from ScheduleTests and ServiceAgentTests.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.Tests.DataAccess;
using PELSANIA.RALSAVEL.Tests.Service;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Desktop
{
    /// <summary>
    /// The "Dziennik zdarzeń" view of an SFTP configuration on the SQL Server stand-in ("localhost").
    /// </summary>
    public class LogTests
    {
        [Fact]
        public void EventLogShowsTheTaskConfirmationsOfTheConfigurationWithTheImageOfTheirStatus()
        {
            new AnsweringLogEx();
            ConfigurationDatabaseTests.PrepareConfigurationDatabase();
            // Common authentication is used, so the server needs no login or password.
            int serverID = ServerLogicScriptCaller.Instance.ZapiszSerwerBazyDanych(new ServerItem { ServerName = "localhost", UseCommonAuthentication = true, DataTransferDirectionName = "Wysyłka" }).Value;
            int? sftpFirmID = ScheduleTests.SaveSampleFirmConfiguration(serverID);
            // Two one-time tasks due a while ago: both are planned, the earlier one is taken by the service.
            foreach (int minutes in new[] { 2, 1 })
                ServiceAgentTests.SaveOneTimeTask("Zadanie " + minutes, sftpFirmID, DateTime.Now.AddMinutes(-minutes));
            Assert.True(SFTPServiceAgentLogicScriptCaller.Instance.ZaplanujRealizacjeZadan(serverID));
            // The service takes the task that has been due longer ("Zadanie 2"); its confirmation
            // becomes the executing one in the rows below.
            Assert.NotNull(SFTPServiceAgentLogicScriptCaller.Instance.RozpocznijRealizacjeKolejnegoZadania(serverID));
            // As the main window does before it shows the views.
            TaskConfirmationStatusCodes.TaskConfirmationItemStatusImagesByStatusCode = CommonViewsFactory.GetTaskConfirmationItemStatusImagesByStatusCode();

            using (var view = new LogListPreviewControl())
            {
                view.RefreshDataSource(sftpFirmID.Value);

                var grid = (GridView)Dialogs.All<GridControl>(view).Single().MainView;
                Assert.Equal("Status", grid.Columns["STATUS"].Caption);
                // The STATUS column's VisibleIndex in the grid view is used to index the
                // DataGridView under the view, and the column at that position must be an image
                // column.
                Assert.IsType<System.Windows.Forms.DataGridViewImageColumn>(Dialogs.All<System.Windows.Forms.DataGridView>(view).Single().Columns[grid.Columns["STATUS"].VisibleIndex]);
                // The status code column is left out of the grid, even though the rows still carry
                // it (read below).
                Assert.Null(grid.Columns["KOD_STATUSU_WYKONANIA_ZADANIA"]);
                var rows = Enumerable.Range(0, grid.RowCount).Select(i => ((DataRowView)grid.GetRow(i)).Row).ToArray();
                // The task due one minute ago comes first, ahead of the one due two minutes ago.
                Assert.Equal(new[] { "Zadanie 1", "Zadanie 2" }, rows.Select(r => (string)r["NAZWA_ZADANIA"]));
                Assert.Equal(new[] { TaskConfirmationStatusCodes.SWZ_ZAPLANOWANE, TaskConfirmationStatusCodes.SWZ_WYKONYWANE }, rows.Select(r => (string)r["KOD_STATUSU_WYKONANIA_ZADANIA"]));
                // Assert.Same requires each row to hold the very image instance looked up for its
                // status code.
                foreach (DataRow row in rows)
                    Assert.Same(TaskConfirmationStatusCodes.GetImageByStatusCode((string)row["KOD_STATUSU_WYKONANIA_ZADANIA"]), (Image)row["STATUS"]);
            }
        }
    }
}
