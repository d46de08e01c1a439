/*
 * A service is created with a binary path that does not exist. It must then report as stopped with
 * its Automatic start type and not be stoppable or startable, and a start must fail. Once deleted,
 * it reports as not installed.
 */
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.BusinessLogic
{
    /// <summary>
    /// Through the service manager's client sc.exe (on this machine stubs/ServiceManager, put on the PATH by tests/run).
    /// </summary>
    public class ServiceHelperTests
    {
        [Fact]
        public void ACreatedServiceIsStoppedWithItsStartTypeUntilDeleted()
        {
            const string name = "RalsavelTestowaUsluga";
            // Clears any service of this name left by an earlier run. The result is not checked
            // because usually none exists.
            ServiceHelper.DeleteService(name);
            Assert.True(ServiceHelper.CreateService(name, "/nonexistent/BOSerwis.exe ralsavel /mode \"s\"", "Testowa", "Opis", EnumServiceStartType.Automatic));
            ServiceState state = ServiceState.GetServiceState(name);
            Assert.Equal("Zatrzymana", state.ServiceStatusText);
            Assert.Equal(EnumServiceStartType.Automatic, state.ServiceStartType);
            Assert.False(state.CanServiceStopOrStart);
            Assert.False(ServiceHelper.StartService(name, true));
            Assert.True(ServiceHelper.DeleteService(name));
            Assert.Equal("Nie zainstalowano", ServiceState.GetServiceState(name).ServiceStatusText);
        }
    }
}
