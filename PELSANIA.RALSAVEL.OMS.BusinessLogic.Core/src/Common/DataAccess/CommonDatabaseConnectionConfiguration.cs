using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess
{
    /// <summary>
    /// The configuration database (MZB): its fixed name on the server read from the
    /// configuration-server file, opened with the common SQL login, which every RALSAVEL database
    /// connection made with common authentication also uses.
    /// </summary>
    public class CommonDatabaseConnectionConfiguration : DatabaseConnectionConfiguration
    {
        #region Instance

        public static CommonDatabaseConnectionConfiguration Instance
        {
            get { return CommonDatabaseConnectionConfigurationSingletonChild.ParentSingletonInstance; }
        }

        /// <summary>
        /// Holder class: the instance is created on first use of Instance.
        /// </summary>
        private class CommonDatabaseConnectionConfigurationSingletonChild
        {
            private CommonDatabaseConnectionConfigurationSingletonChild() { }
            internal static readonly CommonDatabaseConnectionConfiguration ParentSingletonInstance = new CommonDatabaseConnectionConfiguration();
        }

        #endregion

        /// <summary>
        /// Name of the configuration database created by data\BR_RALSAVEL_MZB_Config.sql.
        /// </summary>
        public const string ConfigurationDatabaseName = "BR_RALSAVEL_MZB_Config";

        /// <summary>
        /// The common SQL login; appSettings CommonDatabaseConnectionConfiguration.UserID / .Password
        /// override it.
        /// </summary>
        private CommonDatabaseConnectionConfiguration()
            : base(null, ConfigurationDatabaseName, false,
                  NameValueCollectionExtensions.ConfigurationAppSettings.GetString("CommonDatabaseConnectionConfiguration.UserID", "ralsavel"),
                  NameValueCollectionExtensions.ConfigurationAppSettings.GetString("CommonDatabaseConnectionConfiguration.Password", "ralsavel"))
        {
        }

        /// <summary>
        /// True when the configuration database answers on the set server; a failure is reported
        /// through LogEx by the script caller.
        /// </summary>
        public bool TestConnection()
        {
            return !string.IsNullOrEmpty(ServerName) && MsSqlScriptCaller.Instance.TestConnectionByGetServerName(this) != null;
        }
    }
}
