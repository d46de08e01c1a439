using System;
using System.ServiceProcess;
using System.Text.RegularExpressions;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
    /// <summary>
    /// The state and start type of a Windows service as the service manager reports them
    /// (sc query / sc qc).
    /// </summary>
    public class ServiceState
    {
        #region Properties

        /// <summary>
        /// No value when the service does not exist.
        /// </summary>
        public ServiceControllerStatus? NullableServiceStatus { get; private set; }

        public EnumServiceStartType ServiceStartType { get; private set; }

        public string ServiceStatusText
        {
            get
            {
                switch (NullableServiceStatus)
                {
                    case null: return "Nie zainstalowano";
                    case ServiceControllerStatus.Running: return "Uruchomiona";
                    case ServiceControllerStatus.Stopped: return "Zatrzymana";
                    case ServiceControllerStatus.StartPending: return "Uruchamianie";
                    case ServiceControllerStatus.StopPending: return "Zatrzymywanie";
                    default: return NullableServiceStatus.ToString();
                }
            }
        }

        /// <summary>
        /// True when the service can be stopped (running), false when it can be started (stopped),
        /// null otherwise.
        /// </summary>
        public bool? CanServiceStopOrStart
        {
            get
            {
                return NullableServiceStatus == ServiceControllerStatus.Running ? true : NullableServiceStatus == ServiceControllerStatus.Stopped ? (bool?)false : null;
            }
        }

        #endregion

        private ServiceState() { }

        /// <summary>
        /// Null when the service manager could not be asked.
        /// </summary>
        public static ServiceState GetServiceState(string serviceName)
        {
            int exitCode;
            string query = ServiceHelper.RunSc(String.Format("query \"{0}\"", serviceName), out exitCode);
            if (query == null)
            {
                return null;
            }
            var state = new ServiceState();
            Match status = Regex.Match(query, @"STATE\s*:\s*(\d+)");
            if (exitCode == 0 && status.Success)
            {
                state.NullableServiceStatus = (ServiceControllerStatus)int.Parse(status.Groups[1].Value);
                Match startType = Regex.Match(ServiceHelper.RunSc(String.Format("qc \"{0}\"", serviceName), out exitCode) ?? String.Empty, @"START_TYPE\s*:\s*(\d+)");
                state.ServiceStartType = startType.Success ? (EnumServiceStartType)int.Parse(startType.Groups[1].Value) : EnumServiceStartType.OnDemand;
            }
            return state;
        }
    }
}
