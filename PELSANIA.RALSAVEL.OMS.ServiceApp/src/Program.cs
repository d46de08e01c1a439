/*
 * Entry point. It sets up logging and thread cultures, checks the command line and tests the
 * database connection. Only if the test succeeds does it run BOService, either interactively in
 * the console or under the service control manager.
 */
using System;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using System.Threading;
using PELSANIA.RALSAVEL.OMS.ServiceApp.BusinessLogic;
using PELSANIA.RALSAVEL.OMS.ServiceApp.BusinessLogic.Tests;

namespace PELSANIA.RALSAVEL.OMS.ServiceApp
{
    class Program
    {
        static void Main(string[] args)
        {
            ServiceLogEx.RegisterLogExInstanceStatic();
            Thread.CurrentThread.SetCultures();
            BOServiceStarupContext startupContext = new BOServiceStarupContext();
            // startupContext is passed in here and later supplies the startup mode; when launch is
            // refused, nothing else runs.
            if (BOServiceCommandLineArgumentsHolder.CanServiceApplicationLaunch(startupContext, args, true, true, out string errorMessage))
            {
                Tester.DoTestMain(args);

                
                bool displaySplashWhenNoDatabase = false;
                bool connectionTestResult = CommonDatabaseServerConfiguration.InitAndTestConnection(displaySplashWhenNoDatabase);
                LogEx.Instance.LogStatus("connectionTestResult: \"{0}\"", connectionTestResult);
                // On a failed connection test, Main returns without creating the service.
                if(connectionTestResult)
                {
                    using (BOService service = new BOService())
                    {
                        // Mode "i", in any letter case, runs the service in this console; any
                        // other value hands it to the service control manager.
                        if ("i".Equals(startupContext.ServiceStartupMode, StringComparison.InvariantCultureIgnoreCase))
                        {
                            Console.WriteLine("Uruchamianie usługi (w trybie interaktywnym) ...");
                            service.SimpleStart();
                            Console.WriteLine("Uruchomiono usługę ...");
                            Console.WriteLine("Naciśnij dowolny klawisz by zatrzymać usługę ...");
                            // ReadLine returns only when a line is entered, so stopping needs
                            // Enter.
                            Console.ReadLine();
                            Console.WriteLine("Zatrzymywanie usługi ...");
                            service.SimpleStop();
                            Console.WriteLine("Zatrzymano usługę ...");
                        }
                        else
                        {
                            System.ServiceProcess.ServiceBase.Run(service);
                        }
                    }
                }
            }
        }
    }
}
