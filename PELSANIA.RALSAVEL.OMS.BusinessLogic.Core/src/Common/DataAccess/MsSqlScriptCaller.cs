/*
 * Runs SQL Server work through one shared instance built on MsSqlHelper: it builds connection
 * configurations, tests a server by reading @@SERVERNAME, and executes script files that
 * ScriptContentLoader splits into ScriptContent parts. Overloads taking server and database names
 * build a configuration with common authentication and hand it to the configuration-based
 * overloads, which do the work. A script file may hold several parts, each run as its own command
 * on one connection, optionally in one transaction, while the text and table variants accept
 * exactly one part. Exceptions are caught and passed with a caption to HandleScriptException, and
 * when that returns the method gives back its default false or null result. Where
 * skipErrorHandling is true, the handler is not called and only the false result signals the
 * failure.
 */
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess
{
    public class MsSqlScriptCaller : MsSqlHelper
    {
        /// <summary>
        /// The runtime initializes the nested class once, no later than the first read of Instance,
        /// so every caller shares one MsSqlScriptCaller.
        /// </summary>
        private class MsSqlScriptCallerSingletonChild
        {
            private MsSqlScriptCallerSingletonChild() { }
            internal static readonly MsSqlScriptCaller ParentSingletonInstance = new MsSqlScriptCaller();
        }

        /// <summary>
        /// Singleton pattern instance.
        /// </summary>
        public static MsSqlScriptCaller Instance
        {
            get
            {
                return MsSqlScriptCallerSingletonChild.ParentSingletonInstance;
            }
        }

        /// <summary>
        /// Protected so outside code must go through Instance, while derived types can still call
        /// it.
        /// </summary>
        protected MsSqlScriptCaller()
        {
            
        }

        public IDatabaseConnectionConfiguration CreateConnectionConfiguration(string serverName, string databaseName)
        {
            // Common authentication is on, so the integratedSecurity, userID and password passed
            // here are replaced in the full overload.
            return CreateConnectionConfiguration(serverName, databaseName, false, null, null, true);
        }

        public IDatabaseConnectionConfiguration CreateConnectionConfiguration(string serverName, string databaseName, bool integratedSecurity, string userID, string password, bool useCommonAuthentication)
        {
            // Common authentication wins over both integratedSecurity and the given credentials;
            // otherwise integratedSecurity only blanks the credentials, which then drive the flag
            // below.
            if (useCommonAuthentication)
            {
                userID = CommonDatabaseConnectionConfiguration.Instance.UserID;
                password = CommonDatabaseConnectionConfiguration.Instance.Password;
            }
            else
            {
                if (integratedSecurity)
                {
                    userID = string.Empty;
                    password = string.Empty;
                }
            }

            // The flag is recomputed from the final credentials and is true only when both are
            // exactly empty strings; null credentials give false. Example: useCommonAuthentication
            // false, integratedSecurity false, userID "" and password "" yields integrated
            // security true.
            integratedSecurity = string.Empty.Equals(userID) && string.Empty.Equals(password);

            return new DatabaseConnectionConfiguration(serverName, databaseName, integratedSecurity, userID, password);
        }

        public SqlConnection CreateConnection(string serverName, string databaseName)
        {
            return CreateConnectionConfiguration(serverName, databaseName).CreateConnection();
        }

        public string TestConnectionByGetServerName(string serverName)
        {
            // Connects to the master database with common authentication, so the test needs no
            // particular user database.
            return TestConnectionByGetServerName(CreateConnectionConfiguration(serverName, "master"));
        }

        public string TestConnectionByGetServerName(IDatabaseConnectionConfiguration connectionConfiguration)
        {
            if (connectionConfiguration == null)
            {
                throw new ArgumentNullException("Argument connectionConfiguration jest wymagany.");
            }
            if (string.IsNullOrEmpty(connectionConfiguration.ServerName))
            {
                throw new ArgumentNullException("Argument connectionConfiguration.ServerName jest wymagany.");
            }
            
            // Stays null when the query fails and the exception handler returns.
            string sqlServerConectionTestResultServerName = null;
            try
            {
                DoActionOnConfigurationSqlConnection(
                    connectionConfiguration,
                    (SqlConnection connection) =>
                    {
                        DoTextActionOnSqlCommand(
                            @"SELECT @SERVER_NAME = @@SERVERNAME;", connection,
                            (SqlCommand command) =>
                            {
                                // The output parameter is sized 128 to fit @@SERVERNAME, which is
                                // typed sysname, and its value is read only after ExecuteNonQuery
                                // because output parameters are filled once the command has run.
                                SqlParameter parameter = AddParameter(command, @"@SERVER_NAME", SqlDbType.NVarChar, ParameterDirection.Output, 128, null);
                                ExecuteNonQuery(command);
                                sqlServerConectionTestResultServerName = GetClassValue<string>(parameter.Value);
                            });
                    });
            }
            catch (Exception exception)
            {
                // The caption carries the server name so the reported error shows which server
                // failed.
                HandleScriptException(exception, string.Format("Błąd testu połączenia z serwerem {0}", connectionConfiguration.ServerName));
            }

            return sqlServerConectionTestResultServerName;
        }

        public bool ExecuteScriptFile(string serverName, string databaseName, string executableDirectoryPath, string scriptRelativeFilePath, string errorCaption)
        {
            // The overloads chain in one direction, adding defaults as they go: skipErrorHandling
            // false, then inTransaction false, then no command hooks.
            bool skipErrorHandling = false;
            return ExecuteScriptFile(serverName, databaseName, executableDirectoryPath, scriptRelativeFilePath, errorCaption, skipErrorHandling);
        }

        public bool ExecuteScriptFile(string serverName, string databaseName, string executableDirectoryPath, string scriptRelativeFilePath, string errorCaption, bool skipErrorHandling)
        {
            return ExecuteScriptFile(CreateConnectionConfiguration(serverName, databaseName), executableDirectoryPath, scriptRelativeFilePath, errorCaption, skipErrorHandling);
        }

        public bool ExecuteScriptFile(IDatabaseConnectionConfiguration connectionConfiguration, string executableDirectoryPath, string scriptRelativeFilePath, string errorCaption)
        {
            bool skipErrorHandling = false;
            return ExecuteScriptFile(connectionConfiguration, executableDirectoryPath, scriptRelativeFilePath, errorCaption, skipErrorHandling);
        }

        public bool ExecuteScriptFile(IDatabaseConnectionConfiguration connectionConfiguration, string executableDirectoryPath, string scriptRelativeFilePath, string errorCaption, bool skipErrorHandling)
        {
            bool inTransaction = false;
            return ExecuteScriptFile(connectionConfiguration, executableDirectoryPath, scriptRelativeFilePath, errorCaption, skipErrorHandling, inTransaction);
        }
        /// <summary>
        /// Works on a connection the caller supplies and neither creates nor disposes it; the
        /// caller also owns the optional transaction and its commit or rollback.
        /// </summary>
        public bool ExecuteScriptFile(SqlConnection connection, string executableDirectoryPath, string scriptRelativeFilePath, string errorCaption, bool skipErrorHandling, SqlTransaction transaction, Action<SqlCommand> AddParameters)
        {
            bool result = false;

            try
            {
                List<ScriptContent> scriptFileBodyScriptContents = ScriptContentLoader.Instance.GetScriptFileBodyScriptContents(executableDirectoryPath, scriptRelativeFilePath);
                foreach (ScriptContent scriptContent in scriptFileBodyScriptContents)
                {
                    using (SqlCommand command = scriptContent.CreateSqlCommand(connection))
                    {
                        // AddParameters runs only for parts whose body contains one of these two
                        // UPDATE texts; every other part executes without extra parameters.
                        if (scriptContent.Body.Contains("UPDATE BR_MZBDBSTATE") || 
                            scriptContent.Body.Contains("UPDATE WAPRODBSTATE"))
                            if (AddParameters != null)
                            {
                                AddParameters(command);
                            }

                        // The command must be enlisted in the caller's transaction, because
                        // ADO.NET rejects a command on a connection with a pending local
                        // transaction when its Transaction is unset.
                        if (transaction != null)
                            command.Transaction = transaction;
                        ExecuteNonQuery(command);
                    }
                }
                // True only after every part has run; a failure stops at that part, and earlier
                // parts remain executed unless the caller's transaction is rolled back.
                result = true;
            }
            catch (Exception exception)
            {
                if (!skipErrorHandling)
                {
                    // Unlike the other overloads, this one also passes the script path to the
                    // handler.
                    HandleScriptException(exception, errorCaption, scriptRelativeFilePath);
                }
            }
            return result;
        }

        public bool ExecuteScriptFile(IDatabaseConnectionConfiguration connectionConfiguration, string executableDirectoryPath, string scriptRelativeFilePath, string errorCaption, bool skipErrorHandling, bool inTransaction)
        {
            return ExecuteScriptFile(connectionConfiguration, executableDirectoryPath, scriptRelativeFilePath, errorCaption, skipErrorHandling, inTransaction, null, null);
        }

        /// <summary>
        /// Owns the whole lifetime: it creates and disposes the connection, and when inTransaction
        /// is true it also begins, commits or rolls back, and disposes the transaction.
        /// </summary>
        public bool ExecuteScriptFile(IDatabaseConnectionConfiguration connectionConfiguration, string executableDirectoryPath, string scriptRelativeFilePath, string errorCaption, bool skipErrorHandling, bool inTransaction, Action<SqlCommand> prepareSqlCommandAction, Action<SqlCommand> afterSqlCommandAction)
        {
            bool result = false;

            try
            {
                using (SqlConnection connection = connectionConfiguration.CreateConnection())
                {
                    SqlTransaction sqlTransaction = null;
                    try
                    {
                        List<ScriptContent> scriptFileBodyScriptContents = ScriptContentLoader.Instance.GetScriptFileBodyScriptContents(executableDirectoryPath, scriptRelativeFilePath);
                        // A transaction is begun only when there is at least one part, so an empty
                        // list runs nothing, opens no transaction and returns true. A null list
                        // makes the foreach throw, which leads to the catch path and a false
                        // result.
                        if (inTransaction)
                        {
                            if (scriptFileBodyScriptContents != null && scriptFileBodyScriptContents.Any())
                            {
                                sqlTransaction = connection.BeginTransaction();
                            }
                        }
                        foreach (ScriptContent scriptContent in scriptFileBodyScriptContents)
                        {
                            using (SqlCommand command = scriptContent.CreateSqlCommand(connection))
                            {
                                if (inTransaction)
                                {
                                    if (sqlTransaction != null)
                                    {
                                        command.Transaction = sqlTransaction;
                                    }
                                }

                                // The same hooks run for every part, prepareSqlCommandAction
                                // before execution, for example to add parameters, and
                                // afterSqlCommandAction after it, for example to read output
                                // values.
                                if (prepareSqlCommandAction != null)
                                {
                                    prepareSqlCommandAction(command);
                                }

                                ExecuteNonQuery(command);

                                if (afterSqlCommandAction != null)
                                {
                                    afterSqlCommandAction(command);
                                }
                            }
                        }

                        if (inTransaction)
                        {
                            if (sqlTransaction != null)
                            {
                                // Commit is reached only when all parts succeeded, since any
                                // exception jumps to the catch before this point.
                                sqlTransaction.Commit();
                            }
                        }

                        result = true;
                    }
                    catch (Exception innerException)
                    {
                        // The handler sees the original error before rollback is attempted.
                        if (!skipErrorHandling)
                        {
                            HandleScriptException(innerException, errorCaption);
                        }

                        // Rollback gets its own try so that a failing rollback is reported
                        // separately rather than escaping the inner catch.
                        try
                        {
                            if (sqlTransaction != null)
                            {
                                sqlTransaction.Rollback();
                            }
                        }
                        catch (Exception exception)
                        {
                            if (!skipErrorHandling)
                            {
                                HandleScriptException(exception, errorCaption);
                            }
                        }
                    }
                    finally
                    {
                        // Disposal runs on both success and failure, and disposing an uncommitted
                        // SqlTransaction rolls it back.
                        if (inTransaction)
                        {
                            if (sqlTransaction != null)
                            {
                                sqlTransaction.Dispose();
                                sqlTransaction = null;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Covers failures outside the inner try, such as creating the connection, and
                // anything thrown out of the inner catch.
                if (!skipErrorHandling)
                {
                    HandleScriptException(exception, errorCaption);
                }
            }

            return result;
        }

        public bool ExecuteScriptTextByScriptFile(string serverName, string databaseName, string executableDirectoryPath, string scriptRelativeFilePath, Action<SqlCommand> prepareSqlCommandAction, Action<SqlCommand> afterSqlCommandAction, string errorCaption)
        {
            return ExecuteScriptTextByScriptFile(CreateConnectionConfiguration(serverName, databaseName), executableDirectoryPath, scriptRelativeFilePath, prepareSqlCommandAction, afterSqlCommandAction, errorCaption);
        }

        public bool ExecuteScriptTextByScriptFile(IDatabaseConnectionConfiguration connectionConfiguration, string executableDirectoryPath, string scriptRelativeFilePath, Action<SqlCommand> prepareSqlCommandAction, Action<SqlCommand> afterSqlCommandAction, string errorCaption)
        {
            bool result = false;
            try
            {
                List<ScriptContent> scriptFileBodyScriptContents = ScriptContentLoader.Instance.GetScriptFileBodyScriptContents(executableDirectoryPath, scriptRelativeFilePath);
                // Single throws when the file yields zero parts or more than one, so such a file
                // ends in the handler and a false result.
                ScriptContent scriptContent = scriptFileBodyScriptContents.Single();
                // The boolean comes from the helper. Only the part's Body text is used, and the
                // hooks run around that single execution.
                result = ExecuteNonQueryByTextActionOnConfigurationSqlConnection(connectionConfiguration, scriptContent.Body, prepareSqlCommandAction, afterSqlCommandAction);
            }
            catch (Exception exception)
            {
                HandleScriptException(exception, errorCaption);
            }
            return result;
        }

        public DataTable GetDataTableByScriptFile(string serverName, string databaseName, string executableDirectoryPath, string scriptRelativeFilePath, Action<SqlCommand> prepareSqlCommandAction, string errorCaption)
        {
            return GetDataTableByScriptFile(CreateConnectionConfiguration(serverName, databaseName), executableDirectoryPath, scriptRelativeFilePath, prepareSqlCommandAction, errorCaption);
        }

        public DataTable GetDataTableByScriptFile(IDatabaseConnectionConfiguration connectionConfiguration, string executableDirectoryPath, string scriptRelativeFilePath, Action<SqlCommand> prepareSqlCommandAction, string errorCaption)
        {
            DataTable result = null;
            try
            {
                List<ScriptContent> scriptFileBodyScriptContents = ScriptContentLoader.Instance.GetScriptFileBodyScriptContents(executableDirectoryPath, scriptRelativeFilePath);
                // Same single-part rule as the text variant; any failure leaves the result null.
                ScriptContent scriptContent = scriptFileBodyScriptContents.Single();
                result = GetDataTableByTextActionOnConfigurationSqlConnection(connectionConfiguration, scriptContent.Body, prepareSqlCommandAction);
            }
            catch (Exception exception)
            {
                HandleScriptException(exception, errorCaption);
            }
            return result;
        }


        public DataTable GetDataTableBySpu(string serverName, string databaseName, string spuName, Action<SqlCommand> prepareSqlCommandAction, string errorCaption)
        {
            return GetDataTableBySpu(CreateConnectionConfiguration(serverName, databaseName), spuName, prepareSqlCommandAction, errorCaption);
        }

        public DataTable GetDataTableBySpu(IDatabaseConnectionConfiguration connectionConfiguration, string spuName, Action<SqlCommand> prepareSqlCommandAction, string errorCaption)
        {
            DataTable result = null;
            try
            {
                // No script file is loaded here; spuName and the prepare hook go straight to the
                // helper, and the result stays null if it throws.
                result = GetDataTableBySpuActionOnConfigurationSqlConnection(connectionConfiguration, spuName, prepareSqlCommandAction);
            }
            catch (Exception exception)
            {
                HandleScriptException(exception, errorCaption);
            }
            return result;
        }        
    }
}
