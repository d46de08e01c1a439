/*
 * Process-wide singleton that decides whether this copy of an application kind may start, by
 * creating or opening a named event shared across the machine. The copy that creates the event
 * keeps it and starts a thread-pool loop that waits on it. A later copy signals the event and
 * exits its check with false, which makes the first copy bring its main window forward. MainWindow
 * may be assigned after the launch check, because the loop reads it again on each signal. The
 * class also handles a "deploy" command line that can merge top-level .sql files of a directory
 * into one output file.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching
{
    public class ApplicationLauncher : IHasApplicationExit
    {
        /// <summary>
        /// The instance lives in a nested type, so the runtime creates it once, on the first read
        /// of Instance.
        /// </summary>
        class ApplicationLauncherSingletonChild
        {
            private ApplicationLauncherSingletonChild()
            { }

            internal static readonly ApplicationLauncher ParentSingletonInstance = new ApplicationLauncher();
        }

        public static ApplicationLauncher Instance
        {
            get { return ApplicationLauncherSingletonChild.ParentSingletonInstance; }
        }

        private ApplicationLauncher()
        { }

        /// <summary>
        /// Held only by the copy that created the event. It stays null before the check and in
        /// copies that found the event already present.
        /// </summary>
        NamedEvent preventMultipleInstacesEvent;
        EnumApplicationKind applicationKind;
        public EnumApplicationKind ApplicationKind
        {
            get { return applicationKind; }
            private set { applicationKind = value; }
        }

        public bool IsMZBApplicationKind
        {
            get { return (ApplicationKind == EnumApplicationKind.MZB); }
        }

        Form mainWindow;
        public Form MainWindow
        {
            get { return mainWindow; }
            set { mainWindow = value; }
        }


        /// <summary>
        /// Lets the main window run its own exit logic when it implements IHasApplicationExit.
        /// Otherwise, or when no window is set, it falls back to Application.Exit.
        /// </summary>
        public void ApplicationExit()
        {
            IHasApplicationExit hasApplicationExitMainWindow = MainWindow as IHasApplicationExit;

            if (hasApplicationExitMainWindow != null)
            {
                hasApplicationExitMainWindow.ApplicationExit();
            }
            else
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// The public entry always asks for the multiple-instance check.
        /// </summary>
        public bool CanApplicationLaunch(EnumApplicationKind applicationKind, bool silent, out string errorMessage)
        {
            return CanApplicationLaunchEx(applicationKind, true, silent, out errorMessage);
        }

        /// <summary>
        /// Returns true only in the copy that created the named event (also on later calls there).
        /// If another copy owns the event, this call is false and signals that copy to show its
        /// window.
        /// </summary>
        bool CanApplicationLaunchEx(EnumApplicationKind applicationKind, bool preventMultipuleInstances, bool silent, out string errorMessage)
        {
            errorMessage = null;

            bool result = true;

            if (result && preventMultipuleInstances)
            {
                // The event is kept only by the copy that created it, so a second call in that
                // copy skips this block and stays true.
                if (preventMultipleInstacesEvent == null)
                {
                    result = false;
                    bool createdNew;
                    // The "Global\" prefix puts the event in the machine-wide namespace, so copies
                    // in other sessions see it too. The name includes the application kind, so
                    // different kinds do not block each other.
                    preventMultipleInstacesEvent = new NamedEvent(String.Format(@"Global\PELSANIA.RALSAVEL.{0}.App#multiple#dO-x*lH#$%$7!1^v|", applicationKind), out createdNew);

                    if (createdNew)
                    {
                        result = true;

                        // The wait loop runs on a pool thread and only in the copy that created
                        // the event.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(HandlePreventMultipleInstacesEventSignals), null);
                    }
                    else
                    {
                        // Set wakes the waiting loop in the other copy. This copy then drops its
                        // handle and clears the field, so a later call here repeats the check.
                        preventMultipleInstacesEvent.Set();
                        preventMultipleInstacesEvent.Close();
                        preventMultipleInstacesEvent = null;

                        if (!silent)
                        {
                            errorMessage = String.Format("Aplikacja {0} jest już uruchomiona", AssemblyHelper.AssemblyTitle);
                        }
                    }
                }
            }

            // ApplicationKind is only changed when launching is allowed.
            if (result)
            {
                ApplicationKind = applicationKind;
            }

            return result;
        }

        void HandlePreventMultipleInstacesEventSignals(object state)
        {
            // The loop continues for as long as WaitOne returns true. Each pass makes one attempt
            // to show the window, using the current MainWindow.
            while (preventMultipleInstacesEvent.WaitOne(-1))
            {
                TryShowMainWindow(MainWindow);
            }
        }

        /// <summary>
        /// When called from the pool thread, the method re-runs itself on the form's UI thread
        /// through Invoke. Every exception is swallowed, so a failure here does not end the wait
        /// loop.
        /// </summary>
        static void TryShowMainWindow(Form mainWindow)
        {
            if (mainWindow != null)
            {
                try
                {
                    if (mainWindow.InvokeRequired)
                    {
                        mainWindow.Invoke(new MethodInvoker(
                            ()
                                =>
                                {
                                    TryShowMainWindow(mainWindow);
                                }
                            ));
                    }
                    else
                    {
                        try
                        {
                            mainWindow.Visible = true;

                            if (mainWindow.WindowState == FormWindowState.Minimized)
                            {
                                mainWindow.WindowState = FormWindowState.Normal;
                            }

                            // Turning TopMost on and then off brings the form to the front without
                            // leaving it always on top.
                            mainWindow.TopMost = true;
                            mainWindow.TopMost = false;
                        }
                        catch
                        { }
                    }
                }
                catch
                { }
            }
        }


        /// <summary>
        /// Returns true whenever the first argument is "deploy", compared ignoring case, whatever
        /// happens to the merge. It returns false for no arguments or any other first argument. For
        /// example, {"deploy","mergegss","dir","out.sql"} merges dir into out.sql.
        /// {"deploy","mergegss","dir"} only prints an error, yet still returns true.
        /// </summary>
        public bool DeploySqlModel(bool silent, string[] args)
        {
            bool result = false;

            if (args.Length > 0)
            {
                string deployCommand = "deploy";
                string mergeGssCommand = "mergegss";
                
                if (args.Length >= 1 && deployCommand.Equals(args[0], StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!silent)
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        foreach (string arg in args)
                        {
                            stringBuilder.AppendFormat("[{0}]{1}", arg, Environment.NewLine);
                        }

                        Console.WriteLine(deployCommand);
                        Console.WriteLine(stringBuilder.ToString());
                    }

                    if (args.Length >= 2 && mergeGssCommand.Equals(args[1], StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (args.Length >= 4)
                        {
                            try
                            {
                                MergeScripts(args[2], args[3]);
                            }
                            catch (Exception exception)
                            {
                                if (!silent)
                                {
                                    Console.WriteLine(String.Format("{0} - {1} - error", deployCommand, mergeGssCommand));
                                    Console.WriteLine(exception.Message);
                                    // The exception is written to the log only in the non-silent
                                    // branch.
                                    Log.WriteError(exception);
                                }
                            }
                        }
                        else
                        {
                            if (!silent)
                            {
                                Console.WriteLine(String.Format("{0} - {1} - error", deployCommand, mergeGssCommand));
                                Console.WriteLine("Unexpected args.Length");
                            }
                        }
                    }

                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Only .sql files directly inside inputDirectory are merged. Each file is read through the
        /// format "GO -- {0}{1}" given to the helper.
        /// </summary>
        void MergeScripts(string inputDirectory, string outputFilePath)
        {
            FileHelper.MergeDirectoryFiles(
                inputDirectory: inputDirectory
                , filesExtensionsArray: new string[] { ".sql" }
                , searchOption: System.IO.SearchOption.TopDirectoryOnly
                , outputFilePath: outputFilePath
                , readTextFormat: "GO -- {0}{1}");
        }
    }
}
