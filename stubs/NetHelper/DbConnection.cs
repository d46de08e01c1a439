// Stand-in for NetHelper.DbConnection (purchase/sales register library), used by TransferDanych.
using StandIns;

namespace NetHelper
{
    public static class DbConnection
    {
        /// <summary>Connection string to the client database with the SQL login; an empty login means Windows authentication.</summary>
        public static string SetConnectionString(string serverName, string databaseName, string applicationName, string userID, string password) =>
            TableXml.ConnectionString(serverName, databaseName, applicationName ?? "NetHelper", userID, password);
    }
}
