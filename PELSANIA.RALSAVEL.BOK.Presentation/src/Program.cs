using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.BOK.Presentation.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.BOK.Presentation
{
    /// <summary>
    /// Punkt startowy programu okienkowego (edycje BOK i MZB).
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Argument wiersza poleceń, który uruchamia edycję MZB; bez niego startuje edycja BOK.
        /// </summary>
        const string MZBArgument = "/mzb";

        [STAThread]
        static void Main(string[] args)
        {
            // Logging is registered first, since everything after it writes through LogEx.
            PresentationLogEx.RegisterLogExInstanceStatic();
            Thread.CurrentThread.SetCultures();

            // A deploy command line does its work and ends the program.
            if (ApplicationLauncher.Instance.DeploySqlModel(ApplicationLauncherVeryAdvancedOption.Silent, args))
            {
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(ApplicationLauncherVeryAdvancedOption.DefaultSkinName);

            EnumApplicationKind applicationKind = args.Any(arg => MZBArgument.Equals(arg, StringComparison.InvariantCultureIgnoreCase))
                ? EnumApplicationKind.MZB : EnumApplicationKind.BOK;

            // A second copy of the same edition brings the first window forward and ends here.
            string errorMessage;
            if (!ApplicationLauncher.Instance.CanApplicationLaunch(applicationKind, ApplicationLauncherVeryAdvancedOption.Silent, out errorMessage))
            {
                if (errorMessage != null)
                {
                    LogEx.Instance.ShowMessage(errorMessage);
                }
                return;
            }

            using (BOKViewsFactory viewsFactory = new BOKViewsFactory())
            {
                Form mainForm = viewsFactory.CreateMainForm();
                ApplicationLauncher.Instance.MainWindow = mainForm;
                Application.Run(mainForm);
            }
        }
    }
}
