/*
 * Reads optional settings from the application's configuration app settings, each under a fixed
 * key with a fallback used when the key is absent. Most properties call GetString or GetBoolean on
 * every read. The two path properties are different: each passes the configured string through
 * PathHelper.GetFullPath once and keeps the result in a static field. Later reads return that
 * stored value, even if configuration changes. The nested static classes group boolean switches
 * under longer key prefixes, and all of those switches default to false.
 */
using System;
using System.Text;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching
{
    public static class AdvancedOption
    {
        public static string LogExOutputType
        {
            // When the key is missing, the value is the string "None".
            get { return NameValueCollectionExtensions.ConfigurationAppSettings.GetString("AdvancedOption.LogExOutputType", "None"); }
        }

        public static bool UseWindowsFormsFileDialogs
        {
            get { return NameValueCollectionExtensions.ConfigurationAppSettings.GetBoolean("AdvancedOption.UseWindowsFormsFileDialogs", true); }
        }

        /// <summary>
        /// Null means the path has not been computed yet. Once it is set it is never cleared, so it
        /// reflects the configuration as it was on the first read.
        /// </summary>
        static string fileDialogHelperDefaultParentDirectoryPath = null;
        public static string FileDialogHelperDefaultParentDirectoryPath
        {
            get
            {
                if (fileDialogHelperDefaultParentDirectoryPath == null)
                {
                    // The default is built from the assembly title before GetFullPath runs. For
                    // example, a title "X" gives "%PersonalDirectory%\Pliki programu X".
                    fileDialogHelperDefaultParentDirectoryPath = PathHelper.GetFullPath(NameValueCollectionExtensions.ConfigurationAppSettings.GetString("AdvancedOption.FileDialogHelperDefaultParentDirectoryPath",
                        String.Format(@"%PersonalDirectory%\Pliki programu {0}", AssemblyHelper.AssemblyTitle)));
                }
                return fileDialogHelperDefaultParentDirectoryPath;
            }
        }

        /// <summary>
        /// Same caching as the field above: null until the first read, then kept for the life of
        /// the process.
        /// </summary>
        static string dmsLibraryAssemblyFilePath = null;
        public static string DMSLibraryAssemblyFilePath
        {
            get
            {
                if (dmsLibraryAssemblyFilePath == null)
                {
                    dmsLibraryAssemblyFilePath = PathHelper.GetFullPath(NameValueCollectionExtensions.ConfigurationAppSettings.GetString("AdvancedOption.DMSLibraryAssemblyFilePath", @"%CommonProgramFilesX86%\WA-PRO\e-Dokumenty\PELSANIA.RALSAVEL.DMS.Library.dll"));
                }
                return dmsLibraryAssemblyFilePath;
            }
        }


        /// <summary>
        /// Keys here share the prefix "AdvancedOption.SFTPServiceAgentOption.". Both switches are
        /// off unless configured.
        /// </summary>
        public static class SFTPServiceAgentOption
        {
            public static bool PominRealizacjeZadania
            {
                get { return NameValueCollectionExtensions.ConfigurationAppSettings.GetBoolean("AdvancedOption.SFTPServiceAgentOption.PominRealizacjeZadania", false); }
            }

            public static bool PominRealizacjeZadaniaPoSprawdzeniuStatusuLicencji
            {
                get { return NameValueCollectionExtensions.ConfigurationAppSettings.GetBoolean("AdvancedOption.SFTPServiceAgentOption.PominRealizacjeZadaniaPoSprawdzeniuStatusuLicencji", false); }
            }
        }


        public static class SFTPConfigurationOption
        {
            public static bool ReadTestConfigurations
            {
                get { return NameValueCollectionExtensions.ConfigurationAppSettings.GetBoolean("AdvancedOption.SFTPConfigurationOption.ReadTestConfigurations", false); }
            }
        }


        public static class LicenseStatusOption
        {
            public static bool ReadTestLicenseStatus
            {
                get { return NameValueCollectionExtensions.ConfigurationAppSettings.GetBoolean("AdvancedOption.LicenseStatusOption.ReadTestLicenseStatus", false); }
            }
        }
    }
}
