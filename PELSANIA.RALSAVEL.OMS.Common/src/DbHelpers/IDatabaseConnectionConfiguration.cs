namespace PELSANIA.RALSAVEL.OMS.Common.DbHelpers
{
    /// <summary>
    /// Dane połączenia z bazą danych MS SQL (serwer, baza, sposób logowania).
    /// Połączenie tworzy rozszerzenie CreateConnection (DatabaseConnectionConfigurationExtensions).
    /// </summary>
    public interface IDatabaseConnectionConfiguration
    {
        string ServerName { get; }
        string DatabaseName { get; }
        bool IntegratedSecurity { get; }
        string UserID { get; }
        string Password { get; }

        void SetServerName(string serverName);
        void SetDatabaseName(string databaseName);
    }
}
