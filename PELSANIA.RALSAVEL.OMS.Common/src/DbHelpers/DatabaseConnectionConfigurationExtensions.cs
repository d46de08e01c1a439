using System.Data.SqlClient;

namespace PELSANIA.RALSAVEL.OMS.Common.DbHelpers
{
    public static class DatabaseConnectionConfigurationExtensions
    {
        /// <summary>
        /// Tworzy i otwiera połączenie SQL według konfiguracji (przez MsSqlHelper).
        /// </summary>
        public static SqlConnection CreateConnection(this IDatabaseConnectionConfiguration connectionConfiguration)
        {
            return MsSqlHelper.Instance.CreateConnection(connectionConfiguration, true);
        }

        /// <summary>
        /// Prawda, gdy konfiguracja nie wskazuje bazy danych (pusta nazwa bazy).
        /// </summary>
        public static bool IsDatabaseEmpty(this IDatabaseConnectionConfiguration connectionConfiguration)
        {
            return string.IsNullOrEmpty(connectionConfiguration.DatabaseName);
        }
    }
}
