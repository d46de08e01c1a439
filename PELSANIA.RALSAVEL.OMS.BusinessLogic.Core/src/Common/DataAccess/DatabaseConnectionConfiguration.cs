using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess
{
    /// <summary>
    /// Server, database and login of one SQL Server connection; the server and database can be
    /// changed later (a database chosen in a form). CreateConnection (DatabaseConnectionConfigurationExtensions)
    /// opens it.
    /// </summary>
    public class DatabaseConnectionConfiguration : IDatabaseConnectionConfiguration
    {
        #region Properties

        public string ServerName { get; private set; }

        public string DatabaseName { get; private set; }

        public bool IntegratedSecurity { get; private set; }

        public string UserID { get; private set; }

        public string Password { get; private set; }

        #endregion

        #region Constructors

        public DatabaseConnectionConfiguration(string serverName, string databaseName, bool integratedSecurity, string userID, string password)
        {
            ServerName = serverName;
            DatabaseName = databaseName;
            IntegratedSecurity = integratedSecurity;
            UserID = userID;
            Password = password;
        }

        #endregion

        #region Methods

        public void SetServerName(string serverName)
        {
            ServerName = serverName;
        }

        public void SetDatabaseName(string databaseName)
        {
            DatabaseName = databaseName;
        }

        #endregion
    }
}
