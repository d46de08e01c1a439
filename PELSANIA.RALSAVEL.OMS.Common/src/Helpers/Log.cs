/*
 * Appends timestamped, level-tagged lines to a per-process, per-day log file in a fixed folder
 * under the common application data directory. The public methods only format the message and hand
 * it to Write with its level. Write resolves the folder once, creates it, and appends one line,
 * all under a single lock. Any failure there is swallowed, so logging never throws to the caller.
 */
using System;
using System.IO;
using System.Text;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Log do pliku: %CommonAppData%\PELSANIA\RALSAVEL\Log\&lt;proces&gt;_&lt;rrrr-MM-dd&gt;.log.
    /// Metody są bezpieczne wątkowo i nie rzucają wyjątków (błąd zapisu pomija wpis).
    /// </summary>
    public static class Log
    {
        static readonly object syncRoot = new object();
        static string directoryPath;

        public static void WriteError(Exception ex)
        {
            Write("ERROR", ex != null ? ex.ToString() : null);
        }

        public static void WriteError(string format, params object[] args)
        {
            Write("ERROR", SafeFormat(format, args));
        }

        public static void WriteStatus(string format, params object[] args)
        {
            Write("STATUS", SafeFormat(format, args));
        }

        public static void WriteDebug(string format, params object[] args)
        {
            Write("DEBUG", SafeFormat(format, args));
        }

        /// <summary>
        /// With no arguments the text is returned unformatted, so braces in a plain message are
        /// safe. A format error, such as a stray brace alongside arguments, returns the raw format
        /// instead of losing the entry.
        /// </summary>
        static string SafeFormat(string format, object[] args)
        {
            try { return args == null || args.Length == 0 ? format : string.Format(format, args); }
            catch (FormatException) { return format; }
        }

        static void Write(string level, string text)
        {
            try
            {
                lock (syncRoot)
                {
                    if (directoryPath == null) directoryPath = PathHelper.GetFullPath(@"%CommonAppData%\PELSANIA\RALSAVEL\Log");
                    Directory.CreateDirectory(directoryPath);
                    // The file name joins the AppDomain friendly name without its extension and
                    // today's date, so each process gets its own file and each day starts a new
                    // one.
                    string filePath = Path.Combine(directoryPath, string.Format("{0}_{1:yyyy-MM-dd}.log", Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName), DateTime.Now));
                    File.AppendAllText(filePath, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, level, text, Environment.NewLine), Encoding.UTF8);
                }
            }
            catch
            { }
        }
    }
}
