// Stand-in for the Windows service manager's command-line client sc.exe, used by the product's ServiceHelper and
// ServiceState (BusinessLogic.Core, behind BOServiceHelper and the "Usługa" dialog of BOK.Presentation) to register, start, stop, query and remove
// BOSerwis.exe as a service. Run with mono (`sc` beside this file, or sc.exe on the PATH).
// The registered services are kept in a folder ($SC_STUB_DIR, default /var/lib/sc-stub): NAME.service (settings),
// NAME.pid (the hosting process), NAME.stop (stop asked), NAME.lock and NAME.log (of the host). A started service is hosted
// by Debian's mono-service, which calls the program's Main with the registered arguments, then OnStart; SIGTERM gives OnStop.
// Output and exit codes follow sc.exe: "[SC] <call> SUCCESS", "[SC] <call> FAILED <code>:", the SERVICE_NAME blocks.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

static class Program
{
    static readonly string Dir = Environment.GetEnvironmentVariable("SC_STUB_DIR") ?? "/var/lib/sc-stub";
    static readonly Dictionary<string, string> StartTypes = new Dictionary<string, string>
    {
        ["auto"] = "2   AUTO_START", ["demand"] = "3   DEMAND_START", ["disabled"] = "4   DISABLED",
    };

    static int Main(string[] argv)
    {
        var args = argv.ToList();
        if (args.Count < 2)
        {
            Console.WriteLine("Usage: sc <create|description|delete|start|stop|query|qc> <service> [option= value ...]");
            return 1639;
        }
        Directory.CreateDirectory(Dir);
        string verb = args[0].ToLowerInvariant(), name = args[1];
        Dictionary<string, string> options = Options(args.Skip(2).ToList()), service = Load(name);
        if (verb == "create")
        {
            if (service != null) return Fail("CreateService", 1073, "The specified service already exists.");
            if (!options.ContainsKey("binpath")) return Fail("CreateService", 87, "The parameter is incorrect.");
            service = new Dictionary<string, string> { ["name"] = name, ["start"] = "demand", ["displayname"] = name, ["description"] = "" };
        }
        else if (service == null)
            return Fail(verb == "query" ? "EnumQueryServicesStatus:OpenService" : "OpenService", 1060, "The specified service does not exist as an installed service.");
        switch (verb)
        {
            case "create":
                if (options.TryGetValue("start", out string start) && !StartTypes.ContainsKey(start))
                    return Fail("CreateService", 87, "The parameter is incorrect.");
                foreach (var option in options) service[option.Key] = option.Value;
                Save(service);
                return Ok("CreateService");
            case "description":
                service["description"] = string.Join(" ", args.Skip(2));
                Save(service);
                return Ok("ChangeServiceConfig2");
            case "delete":
                // Deletes the registration at once, even while its host is still running, and
                // leaves the pid, stop and lock files in place. sc.exe instead only marks a
                // running service for deletion and removes it once the service has stopped.
                File.Delete(FileOf(name, "service"));
                return Ok("DeleteService");
            case "qc":
                // TYPE, ERROR_CONTROL, DEPENDENCIES and SERVICE_START_NAME are printed as fixed
                // values, whatever type=, obj= or depend= was stored at create. sc.exe reports the
                // registered settings.
                Console.WriteLine("[SC] QueryServiceConfig SUCCESS\n\nSERVICE_NAME: {0}\n        TYPE               : 10  WIN32_OWN_PROCESS\n" +
                    "        START_TYPE         : {1}\n        ERROR_CONTROL      : 1   NORMAL\n        BINARY_PATH_NAME   : {2}\n" +
                    "        LOAD_ORDER_GROUP   : \n        TAG                : 0\n        DISPLAY_NAME       : {3}\n" +
                    "        DEPENDENCIES       : \n        SERVICE_START_NAME : LocalSystem\n",
                    service["name"], StartTypes[service["start"]], service["binpath"], service["displayname"]);
                return 0;
            case "query":
                Print(service, State(name), false);
                return 0;
            case "start":
                if (State(name) != 1) return Fail("StartService", 1056, "An instance of the service is already running.");
                if (service["start"] == "disabled")
                    return Fail("StartService", 1058, "The service cannot be started, either because it is disabled or because it has no enabled devices associated with it.");
                // Only the registered binpath is run, so any arguments given after the service
                // name on the command line are ignored. sc.exe passes them on to the service's
                // start routine.
                List<string> command = CommandLine(service["binpath"]);
                if (!File.Exists(command[0])) return Fail("StartService", 2, "The system cannot find the file specified.");
                Start(name, command);
                Print(service, 2, true);
                return 0;
            case "stop":
                int state = State(name);
                if (state == 1) return Fail("ControlService", 1062, "The service has not been started.");
                if (state == 2) return Fail("ControlService", 1061, "The service cannot accept control messages at this time.");
                File.WriteAllText(FileOf(name, "stop"), "");
                Process.Start("kill", "-TERM " + File.ReadAllText(FileOf(name, "pid")).Trim()).WaitForExit();
                Print(service, 3, false);
                return 0;
        }
        Console.WriteLine("[SC] Unknown command: {0}", verb);
        return 1639;
    }

    /// <summary>Options as sc.exe takes them ("binPath= value", keys without case); a key alone with "=" joined is accepted too.</summary>
    static Dictionary<string, string> Options(List<string> args)
    {
        var options = new Dictionary<string, string>();
        for (int i = 0; i < args.Count; i++)
        {
            int eq = args[i].IndexOf('=');
            if (eq < 0) continue;
            string key = args[i].Substring(0, eq).ToLowerInvariant(), value = args[i].Substring(eq + 1);
            if (value.Length == 0 && i + 1 < args.Count) value = args[++i];
            options[key] = key == "start" ? value.ToLowerInvariant() : value;
        }
        return options;
    }

    static string FileOf(string name, string kind) => Path.Combine(Dir, name.ToLowerInvariant() + "." + kind);

    static Dictionary<string, string> Load(string name) =>
        File.Exists(FileOf(name, "service"))
            ? File.ReadAllLines(FileOf(name, "service")).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1))
            : null;

    static void Save(Dictionary<string, string> service) =>
        File.WriteAllLines(FileOf(service["name"], "service"), service.Select(p => p.Key + "=" + p.Value.Replace('\n', ' ')));

    /// <summary>1 STOPPED; 2 START_PENDING: the host runs Main and OnStart (mono-service catches SIGTERM only after OnStart);
    /// 3 STOP_PENDING: stop asked, host still running; 4 RUNNING.</summary>
    static int State(string name)
    {
        string pidFile = FileOf(name, "pid"), proc = File.Exists(pidFile) ? "/proc/" + File.ReadAllText(pidFile).Trim() : null;
        bool alive = proc != null && File.Exists(proc + "/stat") && File.ReadAllText(proc + "/stat").Split(')').Last().Trim()[0] != 'Z';
        if (alive && File.Exists(FileOf(name, "stop"))) return 3;
        if (alive)
        {
            string caught = File.ReadAllLines(proc + "/status").First(l => l.StartsWith("SigCgt:")).Substring(7).Trim();
            return (Convert.ToUInt64(caught, 16) & (1UL << 14)) != 0 ? 4 : 2;
        }
        foreach (string kind in new[] { "pid", "stop", "lock" }) File.Delete(FileOf(name, kind));
        return 1;
    }

    static void Print(Dictionary<string, string> service, int state, bool ex)
    {
        string[] names = { null, "STOPPED", "START_PENDING", "STOP_PENDING", "RUNNING" };
        var text = new StringBuilder();
        text.AppendFormat("\nSERVICE_NAME: {0}\n        TYPE               : 10  WIN32_OWN_PROCESS\n        STATE              : {1}  {2}\n", service["name"], state, names[state]);
        if (state > 1)
            text.AppendFormat("                                ({0})\n", state == 2 ? "NOT_STOPPABLE, NOT_PAUSABLE, IGNORES_SHUTDOWN" : "STOPPABLE, NOT_PAUSABLE, ACCEPTS_SHUTDOWN");
        // WIN32_EXIT_CODE and SERVICE_EXIT_CODE are always shown as 0, even after the host has
        // failed or exited. sc.exe reports the codes the service actually set.
        text.AppendFormat("        WIN32_EXIT_CODE    : 0  (0x0)\n        SERVICE_EXIT_CODE  : 0  (0x0)\n        CHECKPOINT         : 0x0\n        WAIT_HINT          : {0}\n", state == 2 || state == 3 ? "0x7d0" : "0x0");
        if (ex)
            text.AppendFormat("        PID                : {0}\n        FLAGS              : \n", state > 1 ? File.ReadAllText(FileOf(service["name"], "pid")).Trim() : "0");
        Console.WriteLine(text);
    }

    /// <summary>Splits a Windows service command line: the program (quoted, or the shortest run of words naming a file), then its arguments.</summary>
    static List<string> CommandLine(string binPath)
    {
        string line = binPath.Trim(), program;
        if (line.StartsWith("\""))
        {
            int end = line.IndexOf('"', 1);
            program = line.Substring(1, end < 0 ? line.Length - 1 : end - 1);
            line = end < 0 ? "" : line.Substring(end + 1);
        }
        else
        {
            string[] words = line.Split(' ');
            int n = Enumerable.Range(1, words.Length).FirstOrDefault(k => File.Exists(UnixPath(string.Join(" ", words.Take(k)))));
            program = string.Join(" ", words.Take(Math.Max(n, 1)));
            line = string.Join(" ", words.Skip(Math.Max(n, 1)));
        }
        var result = new List<string> { UnixPath(program) };
        var current = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char c in line + " ")
        {
            if (c == '"') { quoted = !quoted; any = true; }
            else if (c == ' ' && !quoted) { if (any) result.Add(current.ToString()); current.Clear(); any = false; }
            else { current.Append(c); any = true; }
        }
        return result;
    }

    static string UnixPath(string path) => path.Replace('\\', '/');

    /// <summary>Starts mono-service in its own session, its output in NAME.log, and records its pid.</summary>
    static void Start(string name, List<string> command)
    {
        File.Delete(FileOf(name, "lock"));
        var host = new List<string> { "/usr/lib/mono/4.5/mono-service.exe", "-l:" + FileOf(name, "lock"), "-d:" + Path.GetDirectoryName(command[0]) };
        string script = "setsid mono \"$@\" </dev/null >>" + Quote(FileOf(name, "log")) + " 2>&1 & echo $!";
        var info = new ProcessStartInfo("/bin/sh", "-c " + Quote(script) + " sh " + string.Join(" ", host.Concat(command).Select(Quote)))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        };
        if (Environment.GetEnvironmentVariable("MONO_IOMAP") == null) info.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process shell = Process.Start(info))
        {
            File.WriteAllText(FileOf(name, "pid"), shell.StandardOutput.ReadToEnd().Trim());
            shell.WaitForExit();
        }
    }

    static string Quote(string s) => "'" + s.Replace("'", "'\\''") + "'";

    static int Ok(string call)
    {
        Console.WriteLine("[SC] {0} SUCCESS", call);
        return 0;
    }

    static int Fail(string call, int code, string message)
    {
        Console.WriteLine("[SC] {0} FAILED {1}:\n\n{2}\n", call, code, message);
        return code;
    }
}
