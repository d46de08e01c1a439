/*
 * Logs the command-line arguments as one status line. For args -i and x it logs args: "-i", "x",
 * with a trailing comma; for null or empty args it logs only args:.
 */
using System.Text;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.ServiceApp.BusinessLogic.Tests
{
    public static class Tester
    {
        public static void DoTestMain(string[] args)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("args: ");
            if ((args != null) && (args.Length > 0))
            {
                foreach (var arg in args)
                {
                    sb.AppendFormat("\"{0}\", ", arg);
                }
            }
            LogEx.Instance.LogStatus("DoTestMain - {0}", sb.ToString());

        }
    }
}
