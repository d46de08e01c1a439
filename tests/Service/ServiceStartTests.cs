using System;
using System.Diagnostics;
using System.IO;
using PELSANIA.RALSAVEL.Tests.DataAccess;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Service
{
    /// <summary>
    /// BOSerwis.exe run as its users run it (mono, console mode); a copy of the program in a temporary
    /// folder gets its own configuration, the libraries come from the output folder.
    /// </summary>
    public class ServiceStartTests
    {
        /// <summary>
        /// A new folder with a copy of the program and its data\ (the SQL scripts), configured to log to the console and
        /// to read SerwerSQLKonfiguracji.xml, naming the server, from there.
        /// </summary>
        internal static string NewServiceFolder(string serverName)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string folder = Path.Combine(Path.GetTempPath(), "boserwis_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "data"));
            File.Copy(Path.Combine(bin, "BOSerwis.exe"), Path.Combine(folder, "BOSerwis.exe"));
            foreach (string script in Directory.GetFiles(Path.Combine(bin, "data")))
            {
                File.Copy(script, Path.Combine(folder, "data", Path.GetFileName(script)));
            }
            File.WriteAllText(Path.Combine(folder, "BOSerwis.exe.config"), "<configuration><appSettings>"
                + "<add key=\"AdvancedOption.LogExOutputType\" value=\"Console\" />"
                + "<add key=\"AdvancedOption.CommonAppDataOutputDirectoryPath\" value=\"" + folder + "\" /></appSettings></configuration>");
            File.WriteAllText(Path.Combine(folder, "SerwerSQLKonfiguracji.xml"),
                "<BazaDanychZKonfiguracjaMZB><NazwaSerwera>" + serverName + "</NazwaSerwera></BazaDanychZKonfiguracjaMZB>");
            return folder;
        }

        /// <summary>The copy in the folder started under mono with its arguments; the libraries are the output folder's.</summary>
        internal static ProcessStartInfo ServiceStartInfo(string folder, string args)
        {
            var startInfo = new ProcessStartInfo("mono", "BOSerwis.exe " + args)
            {
                WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true
            };
            startInfo.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
            return startInfo;
        }

        static string RunService(string serverName, params string[] args)
        {
            string folder = NewServiceFolder(serverName);
            try
            {
                using (Process process = Process.Start(ServiceStartInfo(folder, string.Join(" ", args))))
                {
                    process.StandardInput.WriteLine();
                    string output = process.StandardOutput.ReadToEnd();
                    Assert.True(process.WaitForExit(60000));
                    Assert.Equal(0, process.ExitCode);
                    return output;
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WithoutReachableConfigurationDatabaseTheTestIsLoggedAndNothingStarts()
        {
            string output = RunService("ralsavel-brak.invalid", "ralsavel", "/mode", "i");
            Assert.Contains("Błąd testu połączenia z serwerem ralsavel-brak.invalid", output);
            Assert.Contains("connectionTestResult: \"False\"", output);
            Assert.DoesNotContain("Uruchamianie usługi", output);
        }

        [Fact]
        public void WithTheConfigurationDatabaseTheAgentsStartAndStopOnEnter()
        {
            ConfigurationDatabaseTests.PrepareConfigurationDatabase();
            string output = RunService("localhost", "ralsavel", "/mode", "i");
            Assert.Contains("connectionTestResult: \"True\"", output);
            Assert.Contains("Agent - SFTPSingleServiceAgent - aktywowano.", output);
            Assert.EndsWith("Zatrzymano usługę ..." + Environment.NewLine, output);
        }

        [Fact]
        public void AnotherFirstArgumentEndsAtOnceWithoutTestingOrStarting()
        {
            Assert.Equal(string.Empty, RunService("ralsavel-brak.invalid", "inny", "/mode", "i"));
        }
    }
}
