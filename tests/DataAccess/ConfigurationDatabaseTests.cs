/*
 * Exercises the configuration-database callers: a server is unique per name and transfer
 * direction, an SFTP configuration for firm 1 of the sample client database is saved and listed,
 * it must be deleted before its server, and weekly tasks are planned and handed out by the service
 * agent. SaveServer, SaveSftpFirm and SaveWeeklyTask form a chain in which each step's ID feeds
 * the next. Server names carry a fresh GUID because the data stays between runs. The constructor
 * prepares the configuration database before every test.
 */
using System;
using System.Data;
using System.Linq;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.Tests.Desktop;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.DataAccess
{
    /// <summary>
    /// The configuration database (data\BR_RALSAVEL_MZB_Config.sql) through the script callers, against the
    /// SQL Server stand-in that tests/run starts ("localhost"). Names are unique per run, the data stays.
    /// </summary>
    public class ConfigurationDatabaseTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so this runs before every test
        /// method.
        /// </summary>
        public ConfigurationDatabaseTests()
        {
            PrepareConfigurationDatabase();
        }

        /// <summary>
        /// The program's configuration database on the stand-in, created (or completed) as the "Baza konfiguracji"
        /// dialog does; messages go to the LogEx of the test, or of the service when the test has none.
        /// </summary>
        internal static void PrepareConfigurationDatabase()
        {
            if (LogEx.Instance == null)
                ServiceLogEx.RegisterLogExInstanceStatic();
            // Points the shared connection configuration at the local server; later calls that use
            // CommonDatabaseConnectionConfiguration.Instance, such as the raw queries in MzbTests,
            // reach the same server.
            CommonDatabaseConnectionConfiguration.Instance.SetServerName("localhost");
            // The failure message is the last message the AnsweringLogEx collected, or null when
            // the registered log is of another type.
            Assert.True(CommonLogicScriptCaller.Instance.CreateConfigDatabase("localhost"), (LogEx.Instance as AnsweringLogEx)?.Messages.LastOrDefault());
        }

        /// <summary>
        /// Saves a server with its own login instead of common authentication and with an active
        /// transfer in the given direction, and returns its new ID; a null ID from the caller means
        /// the save failed.
        /// </summary>
        private static int SaveServer(string name, string direction, string password)
        {
            int? serverID = ServerLogicScriptCaller.Instance.ZapiszSerwerBazyDanych(new ServerItem
            {
                ServerName = name, UseCommonAuthentication = false, Login = "sa", Password = password,
                DataTransferDirectionName = direction, ActiveTransfer = true
            });
            Assert.NotNull(serverID);
            return serverID.Value;
        }

        [Fact]
        public void ServerNameAndDirectionPairMustBeUnique()
        {
            // The GUID keeps the name unused, so the first check can expect true even though
            // earlier runs left servers behind.
            string name = "srv-" + Guid.NewGuid();
            Assert.True(ServerLogicScriptCaller.Instance.SprawdzCzyMoznaUtworzycSerwerDlaKierunkuTransferu(name, "Wysyłka"));
            SaveServer(name, "Wysyłka", "x");

            // Once the pair is saved, the same name and direction are refused, but the same name
            // with the other direction is still allowed, so uniqueness covers the pair and not the
            // name alone.
            Assert.False(ServerLogicScriptCaller.Instance.SprawdzCzyMoznaUtworzycSerwerDlaKierunkuTransferu(name, "Wysyłka"));
            Assert.True(ServerLogicScriptCaller.Instance.SprawdzCzyMoznaUtworzycSerwerDlaKierunkuTransferu(name, "Odbiór"));
        }

        /// <summary>
        /// The SFTP configuration of firm 1 of the sample client database, as the SFTP form saves it.
        /// </summary>
        private static int? SaveSftpFirm(int serverID)
        {
            // Recreates the sample client database before its firm is configured; the firm table
            // this call returns is not used.
            FirmAndUserOnlineLogicScriptCaller.Instance.SelectFirmsForFirmsOnline(ClientDatabaseTests.PrepareSampleDatabase(), 3);
            var office = new OfficeConfiguration { Name = "Biuro", Nip = "5260000009", OfficeBranchNumber = 0 };
            // office.OfficeConfigurationID is read after this save and passed to ZapiszFirmeSFTP
            // below.
            Assert.True(FirmSFTPLogicScriptCaller.Instance.SaveOfficeConfigurationInAllDatabases("localhost", "RALSAVEL_DEMO", office));
            // The check before and after the save shows that firm 1 of the sample database can get
            // only one SFTP configuration on a given server.
            Assert.True(FirmSFTPLogicScriptCaller.Instance.SprawdzCzyMoznaUtworzycFirmeSFTP(serverID, "RALSAVEL_DEMO", 1m, 0));
            int? sftpFirmID = FirmSFTPLogicScriptCaller.Instance.ZapiszFirmeSFTP(serverID, office.OfficeConfigurationID, "127.0.0.1/in", 22, "klient", "tajne",
                "RALSAVEL_DEMO", 0, "ul. Prosta 1", "00-001", "Warszawa", "klient@example.com", 1m, "Firma", "5260000001", 1, 0, 1, 3, 0);
            Assert.NotNull(sftpFirmID);
            Assert.False(FirmSFTPLogicScriptCaller.Instance.SprawdzCzyMoznaUtworzycFirmeSFTP(serverID, "RALSAVEL_DEMO", 1m, 0));
            return sftpFirmID;
        }

        [Fact]
        public void SftpConfigurationIsListedWithItsPasswordEncryptedAndGoesBeforeItsServer()
        {
            int serverID = SaveServer("srv-" + Guid.NewGuid(), "Wysyłka", "x");
            int? sftpFirmID = SaveSftpFirm(serverID);

            // The server is new, so its list holds exactly this one configuration, and Single
            // fails on any other count.
            SftpConfigurationItem item = new SftpConfigurationItemsList { ServerID = serverID }.GetPreparedItems().Single();
            // FirmID comes back as decimal 1 and Prgkod as short 3. The stored password matches
            // the saved one only after DecryptTextBySql, which shows it is kept encrypted.
            Assert.Equal(new object[] { sftpFirmID, "RALSAVEL_DEMO", 1m, (short)3, "tajne" },
                new object[] { item.SftpFirmID, item.DatabaseName, item.FirmID, item.Prgkod, CommonLogicScriptCaller.Instance.DecryptTextBySql(item.SftpPassword) });
            Assert.Equal("Biuro", FirmSFTPLogicScriptCaller.Instance.GetOfficeConfiguration(item.OfficeConfigurationID).Name);

            // Deleting the server fails while an SFTP configuration still refers to it; once that
            // configuration is removed and the server's list is empty, the same delete succeeds.
            Assert.False(ServerLogicScriptCaller.Instance.UsunSerwerBazyDanych(serverID));
            Assert.True(FirmSFTPLogicScriptCaller.Instance.UsunSerwerSFTP(sftpFirmID.Value));
            Assert.Empty(FirmSFTPLogicScriptCaller.Instance.PobierzFirmySFTP(serverID).Rows);
            Assert.True(ServerLogicScriptCaller.Instance.UsunSerwerBazyDanych(serverID));
        }

        [Fact]
        public void WeeklyTaskIsPlannedOnceOnItsWeekdayAndHourAndHandedOutWithItsSftpSettings()
        {
            int serverID = SaveServer("srv-" + Guid.NewGuid(), "Wysyłka", "x");
            int? sftpFirmID = SaveSftpFirm(serverID);

            // Due a minute ago today; the same hour on tomorrow's weekday; today's weekday an hour later
            // (away from midnight, where "today" of the test and of the planner could differ).
            while (DateTime.Now.TimeOfDay < TimeSpan.FromMinutes(2) || DateTime.Now.TimeOfDay > new TimeSpan(23, 57, 0))
                System.Threading.Thread.Sleep(10000);
            DateTime due = DateTime.Now.AddMinutes(-1);
            // DayOfWeek counts from Sunday as 0; adding 6 and taking the remainder of 7 makes
            // Monday 0 and Sunday 6. For example, Wednesday (3) gives (3 + 6) % 7 = 2.
            int today = ((int)due.DayOfWeek + 6) % 7;
            int dueTask = SaveWeeklyTask(sftpFirmID, today, due);
            int otherWeekdayTask = SaveWeeklyTask(sftpFirmID, (today + 1) % 7, due);
            // The later task runs an hour after due if that is still today, otherwise at 23:59
            // (1439 minutes). For example, due 22:40 gives 23:40, and due 23:30 gives 23:59.
            int laterTask = SaveWeeklyTask(sftpFirmID, today, due.Date.AddDays(1) > due.AddHours(1) ? due.AddHours(1) : due.Date.AddMinutes(1439));

            var agent = SFTPServiceAgentLogicScriptCaller.Instance;
            // Planning twice must not plan the due task twice; the confirmation list below must
            // hold it exactly once.
            Assert.True(agent.ZaplanujRealizacjeZadan(serverID));
            Assert.True(agent.ZaplanujRealizacjeZadan(serverID));

            // Convert.ToInt32 accepts whatever numeric type the ID_ZADANIA column has.
            int[] planned = agent.PobierzPotwierdzeniaRealizacjiZadan(sftpFirmID).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ID_ZADANIA"])).ToArray();
            Assert.Equal(new[] { dueTask }, planned);
            Assert.DoesNotContain(otherWeekdayTask, planned);
            Assert.DoesNotContain(laterTask, planned);

            // The first call hands out the planned task together with its SFTP and office
            // settings. The second call gets null because nothing else is planned.
            SFTPServiceAgentTask task = agent.RozpocznijRealizacjeKolejnegoZadania(serverID);
            Assert.Equal(dueTask, task.ScheduleItemID);
            Assert.Equal(new object[] { "127.0.0.1", "/in", 22, "tajne", "5260000009", 1 },
                new object[] { task.SftpAddressHost, task.SftpAddressPath, task.SftpPort, task.SftpPassword, task.OfficeNip, task.DataTransferDirectionID });
            Assert.Null(agent.RozpocznijRealizacjeKolejnegoZadania(serverID));
            // The handed-out task's confirmation is closed with the success code;
            // TaskConfirmationID must have a value at this point.
            Assert.True(agent.ZapiszStatusWykonaniaPotwierdzeniaRealizacjiZadania(task.TaskConfirmationID.Value, TaskConfirmationStatusCodes.SWZ_WYKONANE_SUKCES, true, "ok"));
        }

        /// <summary>
        /// A weekly task as the schedule form saves it ("+100 years" in the fields of other modes).
        /// </summary>
        private static int SaveWeeklyTask(int? sftpFirmID, int weekday, DateTime hour)
        {
            // A date 100 years ahead fills the date fields of the other schedule modes, so those
            // fields are never reached.
            DateTime never = DateTime.Now.AddYears(100);
            // One flag per weekday from Monday on, set only for the chosen day. For example,
            // weekday 2 gives {0, 0, 1, 0, 0, 0, 0}.
            int[] days = Enumerable.Range(0, 7).Select(d => d == weekday ? 1 : 0).ToArray();
            // Only the name, the SFTP firm, the run hour and the seven day flags come from the
            // arguments; every other argument is the same constant for each task this helper
            // saves.
            int? id = ScheduleLogicScriptCaller.Instance.ZapiszZadanie("Co tydzień", sftpFirmID, 2, never, never, 2, 1, 3, never, 0, hour, never, 0,
                days[0], days[1], days[2], days[3], days[4], days[5], days[6], 0, 0, DateTime.Today, never, true, 0, 0, 0, 0, 0, 0, 0, 0, 0);
            Assert.NotNull(id);
            return id.Value;
        }
    }
}
