/*
 * Describes one Windows service to the base helper, which reads these overridden members when it
 * creates the service. The service has a fixed name and an on-demand start type, and its display
 * name doubles as its description. Its binary path runs BOSerwis.exe from the application's
 * startup folder, with arguments built from a startup context. A single instance is reached
 * through Instance, and callers may change ServiceStartType before calling CreateService.
 */
using PELSANIA.RALSAVEL.OMS.Common;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
    public class BOServiceHelper : BaseWindowsServiceHelper
    {
        public static BOServiceHelper Instance
        {
            get
            {
                return BOServiceHelperSingletonChild.ParentSingletonInstance;
            }
        }

        /// <summary>
        /// The shared instance is built by this nested type's static field initializer, so the
        /// private constructor runs once per application domain.
        /// </summary>
        private class BOServiceHelperSingletonChild
        {
            private BOServiceHelperSingletonChild() { }
            internal static readonly BOServiceHelper ParentSingletonInstance = new BOServiceHelper();
        }

        private BOServiceHelper()
        {
            ServiceStartType = EnumServiceStartType.OnDemand;
        }

        protected override string ServiceName
        {
            get { return "Syvafen_RALSAVEL_Biuro_Online_Transfer"; }
        }

        private string serviceBinPath = null;
        protected override string ServiceBinPath
        {
            get
            {
                // The path is built on first read and then cached, so a later change to the
                // launcher's application kind does not alter it.
                if (serviceBinPath == null)
                {
                    BOServiceStarupContext applicationStarupContext = new BOServiceStarupContext();
                    applicationStarupContext.SetProperties("s", ApplicationLauncher.Instance.ApplicationKind.ToInvariantCultureString());
                    string args = BOServiceCommandLineArgumentsHolder.GetArgumentsString(applicationStarupContext);
                    // Only the executable path is quoted, so a startup folder with spaces stays
                    // one token, e.g. "C:\My App\BOSerwis.exe" followed by the unquoted arguments.
                    serviceBinPath = string.Format("\"{0}\" {1}", PathHelper.CombineEx(Application.StartupPath, "BOSerwis.exe"), args);
                }
                return serviceBinPath;
            }
        }

        protected override string ServiceDescription
        {
            get { return ServiceDisplayName; }
        }

        public override string ServiceDisplayName
        {
            get { return "Syvafen RALSAVEL Biuro Online Transfer - usługa transferu danych"; }
        }

        public override EnumServiceStartType ServiceStartType { get; set; }

    }
}
