/*
 * Contract for managing one Windows service: read its state, create, start, stop, or stop and
 * delete it, with each action reporting success as a bool.
 */
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
    public interface IWindowsServiceHelper
    {
        string ServiceDisplayName { get; }
        EnumServiceStartType ServiceStartType { get; set; }

        ServiceState GetServiceState();

        bool CreateService();

        bool StartService();

        bool StopAndDeleteService();

        bool StopService();
    }
}
