/*
 * Wraps one opened SQL connection and the transaction begun on it at construction, so work done
 * through SqlConnectionProp with SqlTransactionProp is undone unless Commit runs first. Commit
 * clears the transaction, which tells Dispose there is nothing to roll back, so Dispose then only
 * closes the connection. The second constructor builds the configuration through the script caller
 * and chains to the first.
 */
using System;
using System.Data.SqlClient;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess
{
    /// <summary>
    /// An opened connection with a begun transaction. Commit keeps the changes; Dispose rolls back
    /// what was not committed and closes the connection.
    /// </summary>
    public class DataBaseConnection : IDisposable
    {
        #region Properties

        public SqlConnection SqlConnectionProp { get; private set; }

        public SqlTransaction SqlTransactionProp { get; private set; }

        #endregion

        #region Constructors

        public DataBaseConnection(IDatabaseConnectionConfiguration connectionConfiguration)
        {
            SqlConnectionProp = connectionConfiguration.CreateConnection();
            // Commands run on this connection must be given this transaction, because SqlClient
            // rejects commands on a connection with a pending local transaction.
            SqlTransactionProp = SqlConnectionProp.BeginTransaction();
        }

        /// <summary>
        /// A database of the given server, opened with the common login.
        /// </summary>
        public DataBaseConnection(string serverName, string databaseName)
            : this(MsSqlScriptCaller.Instance.CreateConnectionConfiguration(serverName, databaseName))
        {
        }

        #endregion

        #region Methods

        public void Commit()
        {
            SqlTransactionProp.Commit();
            SqlTransactionProp.Dispose();
            // Commit can run only once, since the cleared property is not checked again.
            SqlTransactionProp = null;
        }

        public void Dispose()
        {
            if (SqlTransactionProp != null)
            {
                try
                {
                    // A failed rollback is logged rather than thrown, so the connection below is
                    // still disposed.
                    SqlTransactionProp.Rollback();
                }
                catch (Exception exception)
                {
                    PELSANIA.RALSAVEL.OMS.Common.Helpers.Log.WriteError(exception);
                }
                SqlTransactionProp.Dispose();
                SqlTransactionProp = null;
            }
            if (SqlConnectionProp != null)
            {
                SqlConnectionProp.Dispose();
                SqlConnectionProp = null;
            }
        }

        #endregion
    }
}
