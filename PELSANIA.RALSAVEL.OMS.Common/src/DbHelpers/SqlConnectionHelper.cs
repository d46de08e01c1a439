namespace PELSANIA.RALSAVEL.OMS.Common.DbHelpers
{
    public static class SqlConnectionHelper
    {
        /// <summary>
        /// Systemowa baza danych SQL Server, w której tworzy się inne bazy.
        /// </summary>
        public const string MasterDatabaseName = "master";
    }
}
