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
using PELSANIA.RALSAVEL.Tests.Service;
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
            int serverID = 0, sftpFirmID = 0;
            try
            {
                Assert.True(CommonDatabaseServerConfiguration.SaveServerNameToConfigurationFile("localhost"));
                // An active server with an SFTP configuration of the sample client database and a one-time task due a minute ago.
                ServiceAgentTests.PrepareDueTask(out serverID, out sftpFirmID);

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
                if (sftpFirmID > 0) FirmSFTPLogicScriptCaller.Instance.UsunSerwerSFTP(sftpFirmID);
                if (serverID > 0) ServerLogicScriptCaller.Instance.UsunSerwerBazyDanych(serverID);
                if (previousFile != null) File.WriteAllText(file, previousFile); else File.Delete(file);
            }
            Assert.Equal("Nie zainstalowano", service.GetServiceState().ServiceStatusText);
        }
    }
}
