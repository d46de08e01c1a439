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
            int serverID = ServerLogicScriptCaller.Instance.ZapiszSerwerBazyDanych(new ServerItem { ServerName = "localhost", UseCommonAuthentication = true, DataTransferDirectionName = "Wysyłka" }).Value;
            int? sftpFirmID = FirmSFTPLogicScriptCaller.Instance.ZapiszFirmeSFTP(serverID, null, "127.0.0.1/wymiana", 2222, "ralsavel", "ralsavel-sftp", "RALSAVEL_DEMO", 0,
                "ul. Prosta 1", "00-001", "Warszawa", "klient@example.com", 1m, "Przykładowa Firma Handlowa Sp. z o.o.", "5260000001", 1, 0, 1, 3, 0);
            // Two one-time tasks due a while ago: both are planned, the earlier one is taken by the service.
            foreach (int minutes in new[] { 2, 1 })
            {
                DateTime due = DateTime.Now.AddMinutes(-minutes), never = due.AddYears(100);
                Assert.NotNull(ScheduleLogicScriptCaller.Instance.ZapiszZadanie("Zadanie " + minutes, sftpFirmID, 1, due.Date, due, 4, 0, 3, never, 0, never, never, 0,
                    0, 0, 0, 0, 0, 0, 0, 0, 0, due.Date, never, true, 0, 0, 0, 0, 0, 0, 0, 0, 0));
            }
            Assert.True(SFTPServiceAgentLogicScriptCaller.Instance.ZaplanujRealizacjeZadan(serverID));
            Assert.NotNull(SFTPServiceAgentLogicScriptCaller.Instance.RozpocznijRealizacjeKolejnegoZadania(serverID));
            // As the main window does before it shows the views.
            TaskConfirmationStatusCodes.TaskConfirmationItemStatusImagesByStatusCode = CommonViewsFactory.GetTaskConfirmationItemStatusImagesByStatusCode();

            using (var view = new LogListPreviewControl())
            {
                view.RefreshDataSource(sftpFirmID.Value);

                var grid = (GridView)Dialogs.All<GridControl>(view).Single().MainView;
                Assert.Equal("Status", grid.Columns["STATUS"].Caption);
                Assert.Null(grid.Columns["KOD_STATUSU_WYKONANIA_ZADANIA"]);
                var rows = Enumerable.Range(0, grid.RowCount).Select(i => ((DataRowView)grid.GetRow(i)).Row).ToArray();
                Assert.Equal(new[] { "Zadanie 1", "Zadanie 2" }, rows.Select(r => (string)r["NAZWA_ZADANIA"]));
                Assert.Equal(new[] { TaskConfirmationStatusCodes.SWZ_ZAPLANOWANE, TaskConfirmationStatusCodes.SWZ_WYKONYWANE }, rows.Select(r => (string)r["KOD_STATUSU_WYKONANIA_ZADANIA"]));
                foreach (DataRow row in rows)
                    Assert.Same(TaskConfirmationStatusCodes.GetImageByStatusCode((string)row["KOD_STATUSU_WYKONANIA_ZADANIA"]), (Image)row["STATUS"]);
            }
        }
    }
}
