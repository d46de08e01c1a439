using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.BusinessLogic
{
    /// <summary>
    /// BOSerwis.exe of the output folder installed, started and stopped through BOServiceHelper (what the "Usługa"
    /// dialog calls) on the service manager stand-in that tests/run puts on the PATH, which hosts it with mono-service.
    /// The service reads the configuration server from its file: "localhost" (the SQL Server stand-in) is written
    /// there and the file put back afterwards.
    /// </summary>
    public class BOServiceHelperTests
    {
        static T WaitFor<T>(Func<T> get, Func<T, bool> done, int seconds)
        {
            T value = get();
            for (DateTime end = DateTime.Now.AddSeconds(seconds); !done(value) && DateTime.Now < end; value = get()) Thread.Sleep(500);
            return value;
        }

        [Fact]
        public void ServiceStartedByTheHelperRecordsTheStatusOfADueTaskAndStops()
        {
            if (LogEx.Instance == null)
                ServiceLogEx.RegisterLogExInstanceStatic();
            string file = CommonDatabaseServerConfiguration.CommonAppDataOutputServerConfigurationFilePath;
            string previousFile = File.Exists(file) ? File.ReadAllText(file) : null;
            BOServiceHelper service = BOServiceHelper.Instance;
            service.StopAndDeleteService();
            int? serverID = null, sftpFirmID = null;
            try
            {
                CommonDatabaseConnectionConfiguration.Instance.SetServerName("localhost");
                Assert.True(CommonDatabaseServerConfiguration.SaveServerNameToConfigurationFile("localhost"));
                Assert.True(CommonLogicScriptCaller.Instance.CreateConfigDatabase("localhost"));
                // An active server with an SFTP configuration of the sample client database and a one-time task due a minute ago.
                serverID = ServerLogicScriptCaller.Instance.ZapiszSerwerBazyDanych(new ServerItem
                {
                    ServerName = "localhost", UseCommonAuthentication = true, DataTransferDirectionName = "Wysyłka", ActiveTransfer = true
                });
                sftpFirmID = FirmSFTPLogicScriptCaller.Instance.ZapiszFirmeSFTP(serverID.Value, null, "127.0.0.1/out", 22, "klient", "tajne",
                    "RALSAVEL_DEMO", 0, "ul. Prosta 1", "00-001", "Warszawa", "klient@example.com", 1m, "Przykładowa Firma Handlowa Sp. z o.o.", "5260000001", 1, 0, 1, 3, 0);
                DateTime due = DateTime.Now.AddMinutes(-1), never = due.AddYears(100);
                Assert.NotNull(ScheduleLogicScriptCaller.Instance.ZapiszZadanie("Jednorazowe", sftpFirmID.Value, 1, due.Date, due, 4, 0, 3, never, 0, never, never, 0,
                    0, 0, 0, 0, 0, 0, 0, 0, 0, due.Date, never, true, 0, 0, 0, 0, 0, 0, 0, 0, 0));

                service.ServiceStartType = EnumServiceStartType.OnDemand;
                Assert.True(service.CreateService());
                Assert.Equal("Zatrzymana", service.GetServiceState().ServiceStatusText);
                Assert.True(service.StartService());
                Assert.Equal("Uruchomiona", WaitFor(() => service.GetServiceState().ServiceStatusText, text => text == "Uruchomiona", 30));

                // The agents' supervisor starts a worker for the server, whose step plans, takes and records the task.
                DataRow confirmation = WaitFor(() => SFTPServiceAgentLogicScriptCaller.Instance.PobierzPotwierdzeniaRealizacjiZadan(sftpFirmID)?.Rows.Cast<DataRow>()
                    .FirstOrDefault(row => row["MOMENT_ZAKONCZENIA_REALIZACJI"] != DBNull.Value), row => row != null, 60);
                Assert.NotNull(confirmation);
                Assert.Equal(TaskConfirmationStatusCodes.SWZ_WYKONANE_BLAD, confirmation["KOD_STATUSU_WYKONANIA_ZADANIA"]);

                Assert.True(service.StopService());
                Assert.Equal("Zatrzymana", WaitFor(() => service.GetServiceState().ServiceStatusText, text => text == "Zatrzymana", 60));
                Assert.Equal(EnumServiceStartType.OnDemand, service.GetServiceState().ServiceStartType);
            }
            finally
            {
                service.StopAndDeleteService();
                if (sftpFirmID.HasValue) FirmSFTPLogicScriptCaller.Instance.UsunSerwerSFTP(sftpFirmID.Value);
                if (serverID.HasValue) ServerLogicScriptCaller.Instance.UsunSerwerBazyDanych(serverID.Value);
                if (previousFile != null) File.WriteAllText(file, previousFile); else File.Delete(file);
            }
            Assert.Equal("Nie zainstalowano", service.GetServiceState().ServiceStatusText);
        }
    }
}
