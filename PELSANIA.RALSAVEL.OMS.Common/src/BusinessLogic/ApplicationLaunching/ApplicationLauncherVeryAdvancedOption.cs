/*
 * Exposes launch-time UI switches read from app settings: Silent defaults to true and
 * ShowSkinGallery to false. DefaultSkinName is chosen by a private TargetLookFlag (default true),
 * where true gives "Office 2013" and false gives "Office 2010 Silver".
 */
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching
{
    public static class ApplicationLauncherVeryAdvancedOption
    {
        public static bool Silent
        {
            get { return NameValueCollectionExtensions.ConfigurationAppSettings.GetBoolean("ApplicationLauncherVeryAdvancedOption.Silent", true); }
        }

        public static bool ShowSkinGallery
        {
            get { return NameValueCollectionExtensions.ConfigurationAppSettings.GetBoolean("ApplicationLauncherVeryAdvancedOption.ShowSkinGallery", false); }
        }

        static bool TargetLookFlag
        {
            get { return NameValueCollectionExtensions.ConfigurationAppSettings.GetBoolean("ApplicationLauncherVeryAdvancedOption.TargetLookFlag", true); }
        }

        public static string DefaultSkinName
        {
            get { return GetDefaultSkinName(TargetLookFlag); }
        }

        static string GetDefaultSkinName(bool targetLookFlag)
        {
            return targetLookFlag ? "Office 2013" : "Office 2010 Silver";
        }
    }
}
