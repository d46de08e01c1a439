/*
 * Implements the service operations once by passing the subclass's name, binary path, display
 * name, description and start type to ServiceHelper. Subclasses only supply those values. Start
 * and stop requests are sent without waiting for the service to reach the new state, so a true
 * result does not mean the change is complete.
 */
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
    public abstract class BaseWindowsServiceHelper : IWindowsServiceHelper
    {
        protected BaseWindowsServiceHelper() { }

        protected abstract string ServiceName { get; }

        protected abstract string ServiceBinPath { get; }

        protected abstract string ServiceDescription { get; }

        public abstract string ServiceDisplayName { get; }

        public abstract EnumServiceStartType ServiceStartType { get; set; }

        public ServiceState GetServiceState()
        {
            return ServiceState.GetServiceState(this.ServiceName);
        }

        public bool CreateService()
        {
            return ServiceHelper.CreateService(ServiceName, ServiceBinPath, ServiceDisplayName, ServiceDescription, ServiceStartType);
        }

        public bool StartService()
        {
            bool mustWait = false;
            return ServiceHelper.StartService(ServiceName, mustWait);
        }

        /// <summary>
        /// The stop result is ignored, so deletion is attempted even when stopping fails, and only
        /// the delete result is returned.
        /// </summary>
        public bool StopAndDeleteService()
        {
            StopService();
            return DeleteService();
        }

        public bool StopService()
        {
            bool mustWait = false;
            return ServiceHelper.StopService(ServiceName, mustWait);
        }

        private bool DeleteService()
        {
            return ServiceHelper.DeleteService(ServiceName);
        }

    }
}
