using System;
using System.Collections.Generic;
using System.Data;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    /// <summary>
    /// The settings stored in the configuration database, read once by Refresh and kept until the
    /// next Refresh.
    /// </summary>
    public static class ParametersSettings
    {
        #region Codes

        /// <summary>
        /// Parameter codes (column KOD) with their names and the values written when the
        /// configuration database is created.
        /// </summary>
        private static class Codes
        {
            public const string WebActivationUrl = "WebActivationUrl";
            public const string MagikExecutableFileFullPath = "MagikExecutableFileFullPath";
            public const string SFTPDataExchangeDirectoryPath = "SFTPDataExchangeDirectoryPath";
            public const string ServicesMachineName = "ServicesMachineName";

            public static readonly Parameter[] Defaults =
            {
                new Parameter { Code = WebActivationUrl, Name = "Adres usługi sieciowej aktywacji", Value = "https://activation.example/webactivation/service.asmx" },
                new Parameter { Code = MagikExecutableFileFullPath, Name = "Ścieżka programu Magik", Value = @"%ProgramFiles%\Magik\Magik.exe" },
                new Parameter { Code = SFTPDataExchangeDirectoryPath, Name = "Folder wymiany danych SFTP", Value = @"%CommonAppData%\RALSAVEL\SFTP" },
                new Parameter { Code = ServicesMachineName, Name = "Komputer usług (puste - każdy)", Value = "" },
            };
        }

        #endregion

        #region Holder

        /// <summary>
        /// Values by code, read from BR_PobierzParametry (columns KOD, WARTOSC).
        /// </summary>
        private class ParametersHolder : IParametersHolder
        {
            private Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            public string GetParameterValue(string code, string defaultValue)
            {
                string value;
                return values.TryGetValue(code, out value) && value != null ? value : defaultValue;
            }

            public void Refresh()
            {
                var refreshed = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                DataTable dataTable = ParameterLogicScriptCaller.Instance.SelectParameters();
                if (dataTable != null)
                {
                    foreach (DataRow row in dataTable.Rows)
                    {
                        refreshed[row["KOD"].ToString()] = row["WARTOSC"] as string;
                    }
                }
                values = refreshed;
            }
        }

        private static readonly IParametersHolder holder = new ParametersHolder();

        #endregion

        #region Properties

        public static string WebActivationUrl
        {
            get { return GetValue(Codes.WebActivationUrl); }
        }

        public static string MagikExecutableFileFullPath
        {
            get { return PathHelper.GetFullPath(GetValue(Codes.MagikExecutableFileFullPath)); }
        }

        #endregion

        #region Methods

        public static void Refresh()
        {
            holder.Refresh();
        }

        /// <summary>
        /// The local exchange folder of one SFTP firm: &lt;SFTPDataExchangeDirectoryPath&gt;\&lt;serverID&gt;\&lt;sftpFirmID&gt;\
        /// (a missing ID is left out), always ending with a directory separator.
        /// </summary>
        public static string GetSFTPDataExchangeDirectoryPathForSFTPFirm(int? serverID, int? sftpFirmID)
        {
            char separator = System.IO.Path.DirectorySeparatorChar;
            string path = PathHelper.GetFullPath(GetValue(Codes.SFTPDataExchangeDirectoryPath)).TrimEnd(separator);
            foreach (int? id in new[] { serverID, sftpFirmID })
            {
                if (id.HasValue)
                {
                    path += separator + id.Value.ToInvariantCultureString();
                }
            }
            return path + separator;
        }

        /// <summary>
        /// True when no services machine is named, or this computer is the one named.
        /// </summary>
        public static bool IsServicesMachine()
        {
            string machineName = GetValue(Codes.ServicesMachineName);
            return string.IsNullOrEmpty(machineName) || machineName.Equals(Environment.MachineName, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Writes the default parameters into a new configuration database (existing ones are
        /// kept) and reads them.
        /// </summary>
        public static bool AddParametersAfterCreateConfigDatabase()
        {
            bool result = true;
            foreach (Parameter parameter in Codes.Defaults)
            {
                result &= ParameterLogicScriptCaller.Instance.SaveParameter(new Parameter { Code = parameter.Code, Name = parameter.Name, Value = parameter.Value }, true);
            }
            Refresh();
            return result;
        }

        private static string GetValue(string code)
        {
            foreach (Parameter parameter in Codes.Defaults)
            {
                if (parameter.Code == code)
                {
                    return holder.GetParameterValue(code, parameter.Value);
                }
            }
            return holder.GetParameterValue(code, null);
        }

        #endregion
    }
}
