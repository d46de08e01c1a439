/*
 * Manages Windows services by running sc.exe with quoted arguments and judging success only by its
 * exit code. Each public method builds one sc command line, passes it to RunSc and returns true
 * only when sc exited with 0. RunSc reports -1 when the process could not be run, so that case
 * also gives false. Start and stop share ChangeState, which can then poll ServiceState until the
 * wanted status appears. Creation takes two sc calls, and the description is set only after the
 * create call succeeded.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
    /// <summary>
    /// Creates, starts, stops and deletes Windows services through the service manager's
    /// command-line client sc.exe.
    /// </summary>
    public static class ServiceHelper
    {
        /// <summary>
        /// How long a start or stop is waited for when the caller must wait.
        /// </summary>
        private static readonly TimeSpan waitTimeout = TimeSpan.FromSeconds(30);

        public static bool CreateService(string serviceName, string binPath, string displayName, string description, EnumServiceStartType startType)
        {
            // Any value other than Automatic or Disabled, including OnDemand or an undefined cast,
            // becomes sc's "demand".
            string start = startType == EnumServiceStartType.Automatic ? "auto" : startType == EnumServiceStartType.Disabled ? "disabled" : "demand";
            int exitCode;
            // sc reads each option as a name ending in "=" followed by a space and then the value,
            // hence "binPath= " and the others.
            RunSc(String.Format("create {0} binPath= {1} DisplayName= {2} start= {3}", Quote(serviceName), Quote(binPath), Quote(displayName), start), out exitCode);
            if (exitCode == 0)
            {
                // exitCode is reused, so a service that was created but whose description could
                // not be set still gives false.
                RunSc(String.Format("description {0} {1}", Quote(serviceName), Quote(description)), out exitCode);
            }
            return exitCode == 0;
        }

        public static bool StartService(string serviceName, bool mustWait)
        {
            return ChangeState("start", serviceName, mustWait, ServiceControllerStatus.Running);
        }

        public static bool StopService(string serviceName, bool mustWait)
        {
            return ChangeState("stop", serviceName, mustWait, ServiceControllerStatus.Stopped);
        }

        public static bool DeleteService(string serviceName)
        {
            int exitCode;
            RunSc(String.Format("delete {0}", Quote(serviceName)), out exitCode);
            return exitCode == 0;
        }

        private static bool ChangeState(string command, string serviceName, bool mustWait, ServiceControllerStatus wantedStatus)
        {
            int exitCode;
            RunSc(String.Format("{0} {1}", command, Quote(serviceName)), out exitCode);
            // Without waiting, true only means sc accepted the command; the service may still be
            // pending.
            bool result = exitCode == 0;
            if (result && mustWait)
            {
                DateTime end = DateTime.Now + waitTimeout;
                ServiceState state;
                // The status is read again on each pass; the loop stops when it cannot be read
                // (null), when it matches, or after 30 seconds.
                while ((state = ServiceState.GetServiceState(serviceName)) != null && state.NullableServiceStatus != wantedStatus && DateTime.Now < end)
                {
                    Thread.Sleep(250);
                }
                // For example, a stop that only reaches StopPending within 30 seconds returns
                // false even though sc exited with 0.
                result = state != null && state.NullableServiceStatus == wantedStatus;
            }
            return result;
        }

        /// <summary>
        /// Runs sc.exe and returns what it wrote; exitCode is -1 when it could not be run.
        /// </summary>
        internal static string RunSc(string arguments, out int exitCode)
        {
            try
            {
                var startInfo = new ProcessStartInfo("sc.exe", arguments) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
                using (Process process = Process.Start(startInfo))
                {
                    // All output is read before WaitForExit, so sc cannot block on a full output
                    // pipe while this side waits for it to exit.
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    exitCode = process.ExitCode;
                    return output;
                }
            }
            catch (Exception exception)
            {
                // Any exception, such as sc.exe not being found, is logged and turned into -1 and
                // null, so callers see a failure instead of an exception.
                Log.WriteError(exception);
                exitCode = -1;
                return null;
            }
        }

        private static string Quote(string value)
        {
            // Inner quotes are escaped with a backslash: a"b becomes "a\"b" with the outer quotes,
            // and null becomes "".
            return "\"" + (value ?? String.Empty).Replace("\"", "\\\"") + "\"";
        }
    }
}
