using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.Tests.DataAccess;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Desktop
{
    /// <summary>
    /// The desktop program started as its users start it: its Main runs in an application domain of its own
    /// (own statics, own configuration file naming the folder of SerwerSQLKonfiguracji.xml), driven from a
    /// timer of its thread; the deploy command runs the exe under mono.
    /// </summary>
    public class StartTests
    {
        /// <summary>Runs in the program's domain: Main, and a timer that answers the windows it shows.</summary>
        public class ProgramRun : MarshalByRefObject
        {
            public string[] Run(string serverNameToCreate)
            {
                var seen = new List<string>();
                bool dialogAnswered = false, secondStarted = false;
                int ticks = 0;
                var timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    Form main = ApplicationLauncher.Instance.MainWindow;
                    Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    var configuration = modal == null ? null : Dialogs.All<CommonDatabaseConnectionConfigurationEditControl>(modal).FirstOrDefault();
                    if (++ticks > 200 || (modal != null && configuration == null))
                    {
                        // A message (or a hang): noted, and the program ended.
                        seen.Add("stopped: " + (modal == null ? "timeout" : modal.Text));
                        timer.Stop();
                        modal?.Close();
                        ApplicationLauncher.Instance.ApplicationExit();
                    }
                    else if (configuration != null && !dialogAnswered)
                    {
                        dialogAnswered = true;
                        seen.Add(modal.Text);
                        configuration.SetServerName(serverNameToCreate);
                        Dialogs.Press(modal, serverNameToCreate == null ? Keys.Escape : Keys.F10);
                    }
                    else if (modal == null && main != null && main.Visible && !secondStarted && Dialogs.All<ServersListPreviewControl>(main).Any())
                    {
                        var gridView = (GridView)Dialogs.Get<GridControl>(Dialogs.All<ServersListPreviewControl>(main).Single(), "gridControl").MainView;
                        seen.Add("servers: " + string.Join(", ", Enumerable.Range(0, gridView.RowCount).Select(i => ((ServerItem)gridView.GetRow(i)).ServerName)));
                        // Hidden by Esc, brought forward by a second start.
                        Dialogs.Press(main, Keys.Escape);
                        seen.Add("hidden: " + !main.Visible);
                        secondStarted = true;
                        seen.Add("second start exit code: " + StartExe(null));
                    }
                    else if (secondStarted && main.Visible)
                    {
                        seen.Add("shown again");
                        timer.Stop();
                        // Closing the window hides it; the tray menu shows it again and ends the program.
                        main.Close();
                        var trayMenu = ((ContextMenu)typeof(TrayIconMainForm).GetField("trayContextMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).MenuItems.Cast<MenuItem>();
                        trayMenu.First().PerformClick();
                        seen.Add("closed to the tray and shown from it: " + main.Visible);
                        trayMenu.Single(i => i.Text == "Koniec pracy programu").PerformClick();
                    }
                };
                timer.Start();
                typeof(TrayIconMainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
                timer.Dispose();
                return seen.ToArray();
            }
        }

        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The exe under mono in the output folder; its exit code (-1 when it outlives the minute).</summary>
        static int StartExe(string args)
        {
            var startInfo = new ProcessStartInfo("mono", "PELSANIA.RALSAVEL.BOK.Presentation.exe " + args) { WorkingDirectory = Bin, UseShellExecute = false };
            using (Process process = Process.Start(startInfo))
            {
                if (process.WaitForExit(60000)) return process.ExitCode;
                process.Kill();
                return -1;
            }
        }

        /// <summary>
        /// Main of the program, run by T in a new domain whose configuration keeps SerwerSQLKonfiguracji.xml in folder;
        /// what T saw.
        /// </summary>
        internal static string[] RunProgram<T>(string folder, Func<T, string[]> run) where T : MarshalByRefObject
        {
            XDocument config = XDocument.Load(Path.Combine(Bin, "PELSANIA.RALSAVEL.BOK.Presentation.exe.config"));
            config.Root.Element("appSettings").Add(new XElement("add", new XAttribute("key", "AdvancedOption.CommonAppDataOutputDirectoryPath"), new XAttribute("value", folder)));
            string configFile = Path.Combine(folder, "program.config");
            config.Save(configFile);
            AppDomain domain = AppDomain.CreateDomain("desktop", null, new AppDomainSetup { ApplicationBase = Bin, ConfigurationFile = configFile });
            try
            {
                string[] seen = run((T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName));
                Assert.True(seen.Length > 0, "Main ended at once: another copy of the edition runs on this machine?");
                return seen;
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        internal static string NewFolder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), name + "_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>SerwerSQLKonfiguracji.xml in the folder, naming the configuration server.</summary>
        internal static void WriteServerFile(string folder, string serverName)
        {
            File.WriteAllText(Path.Combine(folder, "SerwerSQLKonfiguracji.xml"), "<BazaDanychZKonfiguracjaMZB><NazwaSerwera>" + serverName + "</NazwaSerwera></BazaDanychZKonfiguracjaMZB>");
        }

        /// <summary>
        /// Against the SQL Server stand-in that tests/run starts ("localhost"), with a configuration database
        /// prepared there and its server named in the file.
        /// </summary>
        [Fact]
        public void MainWindowListsTheServersOfTheConfigurationDatabaseAndStaysASingleCopy()
        {
            new AnsweringLogEx();
            ConfigurationDatabaseTests.PrepareConfigurationDatabase();
            string name = "srv-" + Guid.NewGuid();
            ServerLogicScriptCaller.Instance.ZapiszSerwerBazyDanych(new ServerItem { ServerName = name, UseCommonAuthentication = true, DataTransferDirectionName = "Wysyłka", ActiveTransfer = true });
            string folder = NewFolder("desktop");
            WriteServerFile(folder, "localhost");
            try
            {
                string[] seen = RunProgram<ProgramRun>(folder, run => run.Run(null));

                Assert.Contains(name, seen[0]);
                Assert.Equal(new[] { "hidden: True", "second start exit code: 0", "shown again", "closed to the tray and shown from it: True" }, seen.Skip(1));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A fresh SQL Server stand-in of the test's own: the dialog creates the configuration database there
        /// and the program goes on to its (empty) servers view; without a server name Cancel ends the program.
        /// </summary>
        [Fact]
        public void WithoutConfigurationTheDialogCreatesTheDatabaseOrCancelEndsTheProgram()
        {
            string folder = NewFolder("desktop");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var startInfo = new ProcessStartInfo("dotnet", "\"" + Path.Combine(Bin, "..", "stubs", "SqlServer", "bin", "SqlServerStandIn.dll") + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true
            };
            startInfo.EnvironmentVariables["SQLSTANDIN_PORT"] = port.ToString();
            startInfo.EnvironmentVariables["SQLSTANDIN_DATA"] = Path.Combine(folder, "sql");
            using (Process sqlServer = Process.Start(startInfo))
            {
                try
                {
                    // Its first line says it listens (a stand-in that could not start would leave the program waiting).
                    Assert.NotNull(sqlServer.StandardOutput.ReadLine());
                    string[] cancelled = RunProgram<ProgramRun>(folder, run => run.Run(null));
                    Assert.Single(cancelled);
                    Assert.False(File.Exists(Path.Combine(folder, "SerwerSQLKonfiguracji.xml")));

                    string serverName = "localhost," + port;
                    string[] created = RunProgram<ProgramRun>(folder, run => run.Run(serverName));

                    Assert.StartsWith("Baza konfiguracji", created[0]);
                    Assert.Equal(new[] { "servers: ", "hidden: True", "second start exit code: 0", "shown again", "closed to the tray and shown from it: True" }, created.Skip(1));
                    Assert.Contains(serverName, File.ReadAllText(Path.Combine(folder, "SerwerSQLKonfiguracji.xml")));
                }
                finally
                {
                    sqlServer.Kill();
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void DeployMergeGssOfTheExeMergesAFolderAndEnds()
        {
            // Only the folder's own .sql files, in name order; the output's folder is created.
            string folder = NewFolder("mergegss");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "b.sql"), "SELECT 2");
            File.WriteAllText(Path.Combine(folder, "a.sql"), "SELECT 'zażółć'");
            File.WriteAllText(Path.Combine(folder, "note.txt"), "not sql");
            File.WriteAllText(Path.Combine(folder, "sub", "c.sql"), "SELECT 3");
            string output = Path.Combine(folder, "out", "merged.sql");
            try
            {
                Assert.Equal(0, StartExe(string.Format("deploy mergegss \"{0}\" \"{1}\"", folder, output)));
                string merged = File.ReadAllText(output);
                Assert.Equal("GO -- a.sql\nSELECT 'zażółć'\nGO -- b.sql\nSELECT 2\n", merged.Replace("\r\n", "\n"));
                Assert.Equal(new[] { "SELECT 'zażółć'", "SELECT 2" }, Strings.SplitGss(merged));
                Assert.Equal(0, StartExe("deploy"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
