/*
 * Runs bundled SQL script files and two stored procedures against SQL Server through the
 * MsSqlScriptCaller base class, reached through one shared instance. Each public method picks a
 * relative script path or procedure name from ScriptNames and chooses where to connect: the master
 * database of a named server, the shared configuration connection, a connection configuration from
 * the caller, or an open connection and transaction from the caller. It then adds parameters
 * through callbacks and returns a success flag or the value read back. Each call carries its own
 * failure message. Updates are ordered: a program-specific script runs only after the shared
 * RALSAVEL script succeeded, and parameters are added only after the configuration database was
 * created.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess
{
	/// <summary>
	/// CommonScriptCaller singleton class.
	/// </summary>
	public class CommonLogicScriptCaller : Common.DataAccess.MsSqlScriptCaller
	{
        /// <summary>
        /// Central list of the script files and stored procedures used below, so each method refers
        /// to a name here instead of a literal.
        /// </summary>
        private static class ScriptNames
        {
            #region Public Static Properties 

            /// <summary>
            /// Paths are relative, so the base class resolves them against its own script location;
            /// changing a file name here requires renaming the file shipped with the program.
            /// </summary>
            public static readonly string GetActivationCodeScriptRelativeFilePath = @"data\get.KOD_AKT.sql";
            public static readonly string SelectRalsavelDatabasesScriptRelativeFilePath = @"data\select.BAZY_RALSAVEL.sql";
            public static readonly string UpdateRalsavelDatabaseDiagnosticObject = @"data\BR_RALSAVEL_Diag.Update.sql";
            public static readonly string UpdateMZBDatabaseDiagnosticObject = @"data\BR_RALSAVEL_MZB_Config_Diag.Update.sql";
            public static readonly string CreateConfigDatabaseScriptRelativeFilePath = @"data\BR_RALSAVEL_MZB_Config.sql";
            public static readonly string UpdateConfigDatabaseScriptRelativeFilePath = @"data\BR_RALSAVEL_MZB_Config.Update.sql";
            public static readonly string UpdateRalsavelDatabaseScriptRelativeFilePath = @"data\BR_RALSAVEL.sql";
            public static readonly string UpdateMagDatabaseScriptRelativeFilePath = @"data\BR_RALSAVEL_Mag.sql";
            public static readonly string UpdateFakirDatabaseScriptRelativeFilePath = @"data\BR_RALSAVEL_Fakir.sql";
            public static readonly string UpdateKaperDatabaseScriptRelativeFilePath = @"data\BR_RALSAVEL_Kaper.sql";

            /// <summary>
            /// Bracketed, schema-qualified procedure names, passed to DoSpuActionOnSqlCommand
            /// rather than loaded from a file like the entries above.
            /// </summary>
            public static readonly string BR_SzyfrujTekstProcedura = "[dbo].[BR_SzyfrujTekstProcedura]";
            public static readonly string BR_DeszyfrujTekstProcedura = "[dbo].[BR_DeszyfrujTekstProcedura]";
            #endregion Public Static Properties 
        }

        #region Private Class: CommonLogicScriptCallerSingletonChild
        /// <summary>
        /// CommonScriptCallerSingletonChild class, holds inner singleton object.
        /// </summary>
        private class CommonLogicScriptCallerSingletonChild
        {
            /// <summary>
            /// The private constructor keeps the holder class from being instantiated; it exists
            /// only to own the static field below.
            /// </summary>
            private CommonLogicScriptCallerSingletonChild() { }

            /// <summary>
            /// CommonLogicScriptCaller instance.
            /// </summary>
            internal readonly static CommonLogicScriptCaller ParentSingletonInstance = new CommonLogicScriptCaller();

        }//CommonLogicScriptCallerSingletonChild
        #endregion Class: CommonLogicScriptCallerSingletonChild

        #region Public Static Properties
        /// <summary>
        /// CommonScript data access object. Only instance.
        /// </summary>
        public static CommonLogicScriptCaller Instance
        {
            // Returns the instance built by the holder's static field initializer, which the
            // runtime runs once per type, so every caller shares the same object.
            get { return CommonLogicScriptCallerSingletonChild.ParentSingletonInstance; }

        }//Instance
        #endregion Public Static Properties

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        protected CommonLogicScriptCaller()
            : base() { }

        #endregion Constructors

        #region Public Method
		
		/// <summary>
        /// Gets the activation code of a program for the given database.
        /// </summary>
        /// <param name="serverName">Server name.</param>
        /// <param name="databaseName">Database name.</param>
        /// <param name="prgkod">Program code.</param>
        /// <returns>Activation code - if read correctly; otherwise - null.</returns>
        public string GetActivationCode(string serverName, string databaseName, Int16 prgkod)
        {
            // Stays null unless the read-back callback runs, so a failed execution cannot leak a
            // partial value.
            string activationCode = null;

            // The script runs in the master database of the given server, and the target database
            // is passed as a parameter rather than used as the connection's database.
            bool done = this.ExecuteScriptTextByScriptFile(serverName,
                SqlConnectionHelper.MasterDatabaseName,
                null,
                ScriptNames.GetActivationCodeScriptRelativeFilePath,
                (command) =>
                {
                    this.AddParameter(command, "@NAZWA_BAZY", SqlDbType.VarChar, 128, databaseName);
                    this.AddParameter(command, "@PRGKOD", SqlDbType.SmallInt, prgkod);
                    // Output parameter of up to 60 characters with no input value; the script
                    // fills it and the second callback reads it after execution.
                    this.AddParameter(command, "@KOD_AKT", SqlDbType.VarChar, ParameterDirection.Output, 60, null);
                },
                (command) =>
                {
                    // Runs after the script has executed, since it reads the output parameter
                    // declared in the first callback.
                    activationCode = this.GetClassValue<string>(command.Parameters["@KOD_AKT"].Value);
                },
                "Błąd pobrania kodu aktywacyjnego");

            // A failed run returns null even if the output callback had already assigned a value.
            if (done)
            {
                return activationCode;
            }
            else
            {
                return null;
            }
        }//GetActivationCode

        /// <summary>
        /// Returns the rows produced by the select script run against the server's master database;
        /// the optional program code is the script's only parameter.
        /// </summary>
        public DataTable SelectRalsavelDatabases(string serverName, Int16? prgkod)
        {
            DataTable details = this.GetDataTableByScriptFile(serverName,
                SqlConnectionHelper.MasterDatabaseName,
                null,
                ScriptNames.SelectRalsavelDatabasesScriptRelativeFilePath,
                (command) =>
                {
                    this.AddParameter<Int16>(command, "@PRGKOD", SqlDbType.SmallInt, prgkod);
                },
                "Błąd pobrania baz RALSAVEL");

            return details;
        }//SelectRalsavelDatabases

        /// <summary>
        /// Runs the creation script against the server's master database, then adds the
        /// configuration parameters; the result is false if either step fails.
        /// </summary>
        public bool CreateConfigDatabase(string serverName)
        {
            bool done = this.ExecuteScriptFile(serverName,
                SqlConnectionHelper.MasterDatabaseName,
                null,
                ScriptNames.CreateConfigDatabaseScriptRelativeFilePath,
                "Błąd utworzenia bazy konfiguracyjnej MZB");

            if (done)
            {
                // Runs only after creation succeeded, and its result replaces the creation result.
                done = ParametersSettings.AddParametersAfterCreateConfigDatabase();
            }//if

            return done;
        }//CreateConfigDatabase

        /// <summary>
        /// Runs the configuration database's diagnostic-object script with error handling kept and
        /// no transaction.
        /// </summary>
        public bool UpdateMZBDiagnosticObject()
        {
            // Both diagnostic-object calls keep their error handling and run outside a transaction.
            bool inTransaction = false;

            // Diagnostic objects for the configuration database go through the shared
            // configuration connection, while the RALSAVEL variant below uses the connection
            // configuration it is given.
            return this.ExecuteScriptFile(CommonDatabaseConnectionConfiguration.Instance,
                null,
                ScriptNames.UpdateMZBDatabaseDiagnosticObject,
                "Błąd założenia obiektów potrzenych do wykonania diagnostyki bazy danych",
                false,
                inTransaction);
        }//UpdateMZBDiagnosticObject

        /// <summary>
        /// Same as UpdateMZBDiagnosticObject but against whichever database the given connection
        /// configuration points to.
        /// </summary>
        public bool UpdateRalsavelDiagnosticObject(IDatabaseConnectionConfiguration connectionConfiguration)
        {
            bool inTransaction = false;

            return this.ExecuteScriptFile(connectionConfiguration,
                null,
                ScriptNames.UpdateRalsavelDatabaseDiagnosticObject,
                "Błąd założenia obiektów potrzenych do wykonania diagnostyki bazy danych",
                false,
                inTransaction);
        }//UpdateRalsavelDiagnosticObject
		
        /// <summary>
        /// Updates the configuration database through the shared configuration connection, relying
        /// on the base overload's defaults for error handling and transaction, and passes no
        /// version parameters, unlike the overload below.
        /// </summary>
        public bool UpdateConfigDatabase()
        {
            bool done = this.ExecuteScriptFile(CommonDatabaseConnectionConfiguration.Instance,
                null,
                ScriptNames.UpdateConfigDatabaseScriptRelativeFilePath,
                "Błąd aktualizacji bazy konfiguracyjnej MZB");

            return done;
        }//UpdateConfigDatabase

        /// <summary>
        /// Runs the same update script on an open connection and the caller's transaction, so the
        /// caller decides when that transaction ends and whether errors are handled here.
        /// </summary>
        public bool UpdateConfigDatabase(SqlConnection connection, bool skipErrorHandling, SqlTransaction transaction)
        {
            bool done = this.ExecuteScriptFile(connection,
                null,
                ScriptNames.UpdateConfigDatabaseScriptRelativeFilePath,
                "Błąd aktualizacji bazy konfiguracyjnej MZB",
                skipErrorHandling,
                transaction,
                (command) =>
                {
                    // Both version values are handed to the script so it can record or compare the
                    // schema and program versions; the same pair is passed for the RALSAVEL update
                    // below.
                    this.AddParameter(command, "@MZB_DBWER", SqlDbType.Decimal, ParameterDirection.Input, AssemblyHelper.MzbDbWer);
                    this.AddParameter(command, "@MZB_PRGWER", SqlDbType.VarChar, ParameterDirection.Input, AssemblyHelper.MzbPrgWer);
                });

            return done;
        }//UpdateConfigDatabase

        /// <summary>
        /// Runs the shared RALSAVEL script on the caller's connection and transaction, with the
        /// same version pair as the configuration update.
        /// </summary>
        public bool UpdateRalsavelDatabase(SqlConnection connection, bool skipErrorHandling, SqlTransaction transaction)
        {
            bool done = this.ExecuteScriptFile(connection,
                null,
                ScriptNames.UpdateRalsavelDatabaseScriptRelativeFilePath,
                "Błąd aktualizacji bazy danych programów RALSAVEL",
                skipErrorHandling,
                transaction,
                (command) =>
                {
                    this.AddParameter(command, "@MZB_DBWER", SqlDbType.Decimal, ParameterDirection.Input, AssemblyHelper.MzbDbWer);
                    this.AddParameter(command, "@MZB_PRGWER", SqlDbType.VarChar, ParameterDirection.Input, AssemblyHelper.MzbPrgWer);
                });

            return done;
        }//UpdateRalsavelDatabase

        /// <summary>
        /// Runs the Fakir script on the caller's connection and transaction; the null callback
        /// means no parameters are added.
        /// </summary>
        public bool UpdateFakirDatabase(SqlConnection connection, bool skipErrorHandling, SqlTransaction transaction)
        {
            bool done = this.ExecuteScriptFile(connection,
                null,
                ScriptNames.UpdateFakirDatabaseScriptRelativeFilePath,
                "Błąd aktualizacji bazy danych programu WF-FaKir",
                skipErrorHandling,
                transaction,
                null);

            return done;
        }//UpdateFakirDatabase

        /// <summary>
        /// Runs the Kaper script on the caller's connection and transaction with no parameters,
        /// like the Fakir variant above.
        /// </summary>
        public bool UpdateKaperDatabase(SqlConnection connection, bool skipErrorHandling, SqlTransaction transaction)
        {
            bool done = this.ExecuteScriptFile(connection,
                null,
                ScriptNames.UpdateKaperDatabaseScriptRelativeFilePath,
                "Błąd aktualizacji bazy danych programu WF-Kaper",
                skipErrorHandling,
                transaction,
                null);

            return done;
        }//UpdateKaperDatabase

        /// <summary>
        /// Updates a RALSAVEL database from a connection configuration and then, depending on the
        /// program code, its program-specific objects. Example: prgkod 1 runs the shared script
        /// and, if that succeeds, the Fakir script, whose result is returned.
        /// </summary>
        public bool UpdateRalsavelDatabase(IDatabaseConnectionConfiguration connectionConfiguration, Int16? nullablePrgkod)
        {
            bool skipErrorHandling = false;

            // The shared RALSAVEL script always runs first, and a program-specific script runs only
            // when it succeeded, so a failed shared update is never followed by a partial program
            // update.
            bool done = this.UpdateRalsavelDatabase(connectionConfiguration, skipErrorHandling);

            if (done)
            {
                if (nullablePrgkod.HasValue)
                {
                    // Safe to read Value here because HasValue was checked just above.
                    Int16 prgkod = nullablePrgkod.Value;

                    // Only program codes 3, 1 and 2 get a program-specific script after the shared
                    // one; any other code, or no code, stops after the shared RALSAVEL script and
                    // returns its result.
                    if (prgkod == 3)
                    {
                        done = this.UpdateMagDatabase(connectionConfiguration);
                    }//if
                    else if (prgkod == 1)
                    {
                        done = this.UpdateFakirDatabase(connectionConfiguration);
                    }//if
                    else if (prgkod == 2)
                    {
                        done = this.UpdateKaperDatabase(connectionConfiguration);
                    }
                }//if
            }//if

            return done;
        }//UpdateRalsavelDatabase

        /// <summary>
        /// The last argument, in the position the diagnostic methods fill with inTransaction =
        /// false, is true here, so the shared update is asked to run inside a transaction.
        /// </summary>
        public bool UpdateRalsavelDatabase(IDatabaseConnectionConfiguration connectionConfiguration, bool skipErrorHandling)
        {
            bool done = this.ExecuteScriptFile(connectionConfiguration,
                null,
                ScriptNames.UpdateRalsavelDatabaseScriptRelativeFilePath,
                "Błąd aktualizacji bazy danych programów RALSAVEL",
                skipErrorHandling,
                true);

            return done;
        }//UpdateRalsavelDatabase

        /// <summary>
        /// Private program-specific steps reached only from the dispatching UpdateRalsavelDatabase
        /// overload, after the shared script succeeded; they use the base overload's defaults for
        /// error handling and transaction.
        /// </summary>
        private bool UpdateMagDatabase(IDatabaseConnectionConfiguration connectionConfiguration)
        {
            bool done = this.ExecuteScriptFile(connectionConfiguration,
                null,
                ScriptNames.UpdateMagDatabaseScriptRelativeFilePath,
                "Błąd aktualizacji bazy danych programu WF-Mag");

            return done;
        }//UpdateMagDatabase

        private bool UpdateFakirDatabase(IDatabaseConnectionConfiguration connectionConfiguration)
        {
            bool done = this.ExecuteScriptFile(connectionConfiguration,
                null,
                ScriptNames.UpdateFakirDatabaseScriptRelativeFilePath,
                "Błąd aktualizacji bazy danych programu WF-FaKir");

            return done;
        }//UpdateFakirDatabase

        private bool UpdateKaperDatabase(IDatabaseConnectionConfiguration connectionConfiguration)
        {
            bool done = this.ExecuteScriptFile(connectionConfiguration,
                null,
                ScriptNames.UpdateKaperDatabaseScriptRelativeFilePath,
                "Błąd aktualizacji bazy danych programu WF-Kaper");

            return done;
        }//UpdateKaperDatabase

        /// <summary>
        /// Calls the stored procedure on the shared configuration connection, passing the plain
        /// text in and reading the result from an output parameter.
        /// </summary>
        public string EncryptTextBySql(string decryptedText)
        {
            // Assigned only after the procedure completes, so it stays null when any step before
            // that throws.
            string text = null;

            try
            {
                this.DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                    (connection) =>
                    {
                        this.DoSpuActionOnSqlCommand(ScriptNames.BR_SzyfrujTekstProcedura,
                            connection,
                            (command) =>
                            {
                                // Input is VarChar of up to 100 characters, while the output below
                                // is NVarChar; DecryptTextBySql uses the reverse pair, so the
                                // result of one fits the input of the other.
                                this.AddParameter(command, "@TEKST_JAWNY", SqlDbType.VarChar, 100, decryptedText);
                                SqlParameter parameterText = this.AddParameter(command, "@TEKST", SqlDbType.NVarChar, ParameterDirection.Output, 100, null);

                                this.ExecuteNonQuery(command);

                                text = this.GetClassValue<String>(parameterText.Value);
                            });
                    });
            }
            catch (Exception ex)
            {
                this.HandleScriptException(ex, "Błąd szyfrowania tekstu z wykorzystaniem SQL.");
            }

            return (text);
        }//EncryptTextBySql

        /// <summary>
        /// Mirror of EncryptTextBySql: sends NVarChar text to the other procedure and reads VarChar
        /// plain text back through an output parameter.
        /// </summary>
        public string DecryptTextBySql(string text)
        {
            string decryptedText = null;

            try
            {
                this.DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                    (connection) =>
                    {
                        this.DoSpuActionOnSqlCommand(ScriptNames.BR_DeszyfrujTekstProcedura,
                            connection,
                            (command) =>
                            {
                                this.AddParameter(command, "@TEKST", SqlDbType.NVarChar, 100, text);
                                SqlParameter parameterDecryptedText = this.AddParameter(command, "@TEKST_JAWNY", SqlDbType.VarChar, ParameterDirection.Output, 100, null);

                                this.ExecuteNonQuery(command);

                                // Read only after ExecuteNonQuery, because output parameter values
                                // are filled in when the command completes.
                                decryptedText = this.GetClassValue<String>(parameterDecryptedText.Value);
                            });
                    });
            }
            catch (Exception ex)
            {
                // If the handler returns instead of throwing, the method returns null, since
                // decryptedText was never assigned.
                this.HandleScriptException(ex, "Błąd odszyfrowania tekstu z wykorzystaniem SQL.");
            }

            return (decryptedText);
        }//DecryptTextBySql
		#endregion Public Method 

    }//class CommonLogicScriptCaller
}
