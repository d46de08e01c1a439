/*
 * Wraps the agent manager as a Windows service. The constructor names the service from settings,
 * logs unhandled exceptions and creates the manager, and OnStart and OnStop forward to the
 * manager's Start and Stop between status log lines.
 */
using System;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.ServiceApp.BusinessLogic
{
    public class BOService : System.ServiceProcess.ServiceBase
    {
        protected AgentsManager manager;
        public BOService()
        {
            InitializeComponent();
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // CreateManager replaces the static AgentsManager instance with this service's
            // manager.
            manager = AgentsManager.CreateManager();
        }
        private void InitializeComponent()
        {
            this.ServiceName = NameValueCollectionExtensions.ConfigurationAppSettings.GetString("serviceName", "BOSerwis");
        }
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Log.WriteError((Exception)e.ExceptionObject);
        }
        /// <summary>
        /// Lets console mode run the same start and stop path without the service control manager;
        /// args are null there.
        /// </summary>
        public void SimpleStart()
        {
            OnStart(null);
        }
        public void SimpleStop()
        {
            OnStop();
        }
        protected override void OnStart(string[] args)
        {
            LogEx.Instance.LogStatus("{0} - Uruchamianie usługi.", ServiceName);
            manager.Start();
            LogEx.Instance.LogStatus("{0} - Uruchomiono usługę.", ServiceName);
        }
        protected override void OnStop()
        {
            LogEx.Instance.LogStatus("{0} - Zatrzymywanie usługi.", ServiceName);
            manager.Stop();
            LogEx.Instance.LogStatus("{0} - Zatrzymano usługę.", ServiceName);
        }
    }
}
