/*
 * Stores the name of the server that holds the configuration database in a small XML file in a
 * common application-data folder. It then uses that name to point the shared connection
 * configuration at the server. The folder and file name come from app settings with built-in
 * defaults; they and the combined path are resolved once and cached in static fields.
 * SaveServerNameToConfigurationFile writes the file. InitAndTestConnection reads it back, sets the
 * server, tests the connection and, only on success, refreshes the parameter settings.
 */
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess
{
    public static class CommonDatabaseServerConfiguration
    {
        /// <summary>
        /// The same element names are used both for writing and for reading the file, which keeps
        /// the two sides in step.
        /// </summary>
        private static class NodeNames
        {
            public const string BazaDanychZKonfiguracjaMZB = "BazaDanychZKonfiguracjaMZB";
            public const string NazwaSerwera = "NazwaSerwera";
        }

        /// <summary>
        /// Null means the value is not yet resolved; each property fills its field on first read
        /// without locking, so a setting changed after that is not seen.
        /// </summary>
        private static string commonAppDataOutputDirectoryPath = null;
        private static string commonAppDataOutputServerConfigurationFileName = null;
        private static string commonAppDataOutputServerConfigurationFilePath = null;

        public static string CommonAppDataOutputDirectoryPath
        {
            get
            {
                if (commonAppDataOutputDirectoryPath == null)
                {
                    // The default path holds the %CommonAppData% token and is passed through
                    // PathHelper.GetFullPath to turn it into a full path.
                    commonAppDataOutputDirectoryPath = PathHelper.GetFullPath(NameValueCollectionExtensions.GetString(NameValueCollectionExtensions.ConfigurationAppSettings, "AdvancedOption.CommonAppDataOutputDirectoryPath", @"%CommonAppData%\Asseco Business Solutions\Biuro Online"));
                }
                return commonAppDataOutputDirectoryPath;
            }
        }

        public static string CommonAppDataOutputServerConfigurationFileName
        {
            get
            {
                if (commonAppDataOutputServerConfigurationFileName == null)
                {
                    commonAppDataOutputServerConfigurationFileName = NameValueCollectionExtensions.GetString(NameValueCollectionExtensions.ConfigurationAppSettings, "AdvancedOption.CommonAppDataOutputServerConfigurationFileName", "SerwerSQLKonfiguracji.xml");
                }
                return commonAppDataOutputServerConfigurationFileName;
            }
        }

        public static string CommonAppDataOutputServerConfigurationFilePath
        {
            get
            {
                if (commonAppDataOutputServerConfigurationFilePath == null)
                {
                    // This caches whatever the two properties above return at the moment of its
                    // first read.
                    commonAppDataOutputServerConfigurationFilePath = PathHelper.CombineEx(CommonAppDataOutputDirectoryPath, CommonAppDataOutputServerConfigurationFileName);
                }
                return commonAppDataOutputServerConfigurationFilePath;
            }
        }

        /// <summary>
        /// Returns false without setting the server when the file is missing. If the file lacks the
        /// server element, an empty server name is set and the result depends on the connection
        /// test alone.
        /// </summary>
        public static bool InitAndTestConnection(bool ensureUpdate)
        {
            bool result = false;
            if (CommonAppDataOutputServerConfigurationFileExists())
            {
                CommonDatabaseConnectionConfiguration.Instance.SetServerName(GetServerNameFromConfigurationFile());
                result = CommonDatabaseConnectionConfiguration.Instance.TestConnection();
                if (result)
                {
                    if (result)
                    {
                        ParametersSettings.Refresh();
                    }
                }
            }
            return result;
        }

        private static bool CommonAppDataOutputServerConfigurationFileExists()
        {
            return File.Exists(CommonAppDataOutputServerConfigurationFilePath);
        }

        public static bool SaveServerNameToConfigurationFile(string serverName)
        {
            bool result = false;
            // The file gets one root element with one child element that holds the server name,
            // which is the nesting GetServerNameFromConfigurationFile expects.
            XDocument xdoc = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                    new XComment("Zapis nazwy serwera na którym znajduje się konfiguracja MZB..."),
                    new XElement(NodeNames.BazaDanychZKonfiguracjaMZB,
                        new XElement(NodeNames.NazwaSerwera, serverName)
                    )
            );
            // Nothing is written and false is returned if the folder cannot be ensured; an
            // exception from Save reaches the caller.
            if (PathHelper.EnsureDirectory(CommonAppDataOutputDirectoryPath))
            {
                xdoc.Save(CommonAppDataOutputServerConfigurationFilePath);
                result = true;
            }
            return result;
        }

        public static string GetServerNameFromConfigurationFile()
        {
            // Any exception is caught and shown through LogEx, so an unreadable or malformed file,
            // an empty file, or a missing element all yield an empty string.
            string result = string.Empty;
            try
            {
                Encoding encoding = null;
                // UTF-8 without a byte-order mark is passed as the default encoding for reading
                // the file.
                string xdocString = FileHelper.GetFileContentEncodedString(CommonAppDataOutputServerConfigurationFilePath, false, new UTF8Encoding(false), true, null, true, out encoding);
                if (!string.IsNullOrEmpty(xdocString))
                {
                    XDocument xdoc = XDocument.Parse(xdocString);
                    XElement xdocParentElement = xdoc.Element(NodeNames.BazaDanychZKonfiguracjaMZB);
                    if (xdocParentElement != null)
                    {
                        xdocParentElement = xdocParentElement.Element(NodeNames.NazwaSerwera);
                        if (xdocParentElement != null)
                        {
                            result = xdocParentElement.Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogEx.Instance.ShowMessage(ex.ToString());
            }
            return result;
        }

    }
}
