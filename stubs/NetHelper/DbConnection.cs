// Stand-in for NetHelper.DbConnection (purchase/sales register library), used by 002 TransferDanych.
using System.Data.SqlClient;

namespace NetHelper
{
    public static class DbConnection
    {
        /// <summary>Connection string to the client database with the SQL login; an empty login means Windows authentication.</summary>
        public static string SetConnectionString(string serverName, string databaseName, string applicationName, string userID, string password)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = serverName, InitialCatalog = databaseName, ApplicationName = applicationName ?? "NetHelper" };
            if (string.IsNullOrEmpty(userID))
                builder.IntegratedSecurity = true;
            else
            {
                builder.UserID = userID;
                builder.Password = password ?? string.Empty;
            }
            return builder.ConnectionString;
        }
    }
}
