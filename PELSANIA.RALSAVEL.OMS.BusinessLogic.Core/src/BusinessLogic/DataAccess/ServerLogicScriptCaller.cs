/*
 * Stores and reads database-server records and data-transfer directions by calling stored
 * procedures on the connection given by CommonDatabaseConnectionConfiguration. Every caller shares
 * one instance, reached through Instance. Each write method opens a connection with
 * DoActionOnConfigurationSqlConnection, wraps the named procedure with DoSpuActionOnSqlCommand,
 * adds its parameters, runs ExecuteNonQuery and then reads the output parameters. Results are
 * written from inside the lambdas into local variables and returned after the calls finish.
 * Exceptions are passed to HandleScriptException with a message; if that call returns, the method
 * returns its starting value (null or false). The two read methods hand everything to
 * GetDataTableBySpu.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess
{
    /// <summary>
    /// Klasa wykonująca skrypty sql operujące na serwerach baz danych.
    /// </summary>
    public class ServerLogicScriptCaller : MsSqlScriptCaller
    {
        #region Instance

        /// <summary>
        /// Always returns the same object, held in the nested holder class below.
        /// </summary>
        public static ServerLogicScriptCaller Instance
        {
            get
            {
                return ServerLogicScriptCallerSingletonChild.ParentSingletonInstance;
            }
        }

        /// <summary>
        /// The static readonly field here is set by the runtime's type initializer, which runs once
        /// and is thread-safe, so only one instance is ever built through this path.
        /// </summary>
        private class ServerLogicScriptCallerSingletonChild
        {
            private ServerLogicScriptCallerSingletonChild()
            {
            }

            internal static readonly ServerLogicScriptCaller ParentSingletonInstance =
                new ServerLogicScriptCaller();
        }

        #endregion Instance


        #region Constructors

        /// <summary>
        /// Protected, so outside code must use Instance, while subclasses can still call it.
        /// </summary>
        protected ServerLogicScriptCaller()
        {

        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Zapisuje nowy serwer bazy danych.
        /// </summary>
        /// <param name="item">Dane serwera bazy danych.</param>
        /// <returns>ID zapisanego serwera bazy danych.</returns>
        public int? ZapiszSerwerBazyDanych(ServerItem item)
        {
            // Stays null if anything before the output read fails and HandleScriptException does
            // not rethrow.
            int? serverID = null;

            try
            {
                // Two nested callbacks: the outer one gets a connection for the common
                // configuration, and the inner one gets a command bound to the stored procedure.
                // Only the inner lambda touches parameters.
                this.DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                    connection =>
                    {
                        this.DoSpuActionOnSqlCommand(ScriptNames.BR_ZapiszSerwerBazyDanych, connection,
                            command =>
                            {
                                // Declared as an output with no input value; the procedure fills
                                // it, and it can be read only after ExecuteNonQuery.
                                SqlParameter serverIdParameter = this.AddParameter(command, "@ID_SERWERA_BAZY_DANYCH", SqlDbType.Int,
                                ParameterDirection.Output, null);
                                // The stated sizes match the procedure's declared parameter
                                // lengths: NVarChar 128 for names and login, VarChar 100 for the
                                // password, VarChar 255 for the direction name.
                                this.AddParameter(command, "@SERWER_BAZY_DANYCH", SqlDbType.NVarChar, 128, item.ServerName);
                                this.AddParameter(command, "@CZY_LOGOWANIE_RALSAVEL", SqlDbType.Bit, item.UseCommonAuthentication);
                                this.AddParameter(command, "@LOGIN", SqlDbType.NVarChar, 128, item.Login);
                                this.AddParameter(command, "@HASLO_JAWNE", SqlDbType.VarChar, 100, item.Password);
                                this.AddParameter(command, "@NAZWA_KIERUNKU_TRANSFERU_DANYCH", SqlDbType.VarChar, 255, item.DataTransferDirectionName);
                                this.AddParameter(command, "@TRANSFER_AKTYWNY", SqlDbType.Bit, item.ActiveTransfer);
                                this.ExecuteNonQuery(command);

                                // Read after execution and turned into int? by
                                // GetNullableStructValue; this becomes the method's return value.
                                serverID = this.GetNullableStructValue<int>(serverIdParameter.Value);

                            });
                    });
            }
            catch (Exception e)
            {
                this.HandleScriptException(e, "Błąd zapisania serwera bazy danych");
            }

            return serverID;
        }

        /// <summary>
        /// Modyfikuje dane serwera baz danych.
        /// </summary>
        /// <returns>Flaga czy operacja się powiodła.</returns>
        public bool ModyfikujSerwerBazyDanych(int? serverID, bool activeTransfer)
        {
            // False unless the procedure reports exactly one affected row.
            bool successful = false;

            try
            {
                this.DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                    connection =>
                    {
                        this.DoSpuActionOnSqlCommand(ScriptNames.BR_ModyfikujSerwerBazyDanych, connection,
                            command =>
                            {
                                // The generic overload takes the nullable serverID directly, so a
                                // null ID is still sent to the procedure.
                                this.AddParameter<int>(command, "@ID_SERWERA_BAZY_DANYCH", SqlDbType.Int, serverID);
                                this.AddParameter(command, "@TRANSFER_AKTYWNY", SqlDbType.Bit, activeTransfer);
                                SqlParameter returnValueParameter = this.AddParameter(command, "@LICZBA_WIERSZY", SqlDbType.Int,
                                ParameterDirection.Output, null);
                                this.ExecuteNonQuery(command);

                                int? returnValue = this.GetNullableStructValue<int>(returnValueParameter.Value);
                                // Example: @LICZBA_WIERSZY = 1 gives true; 0, 2 or NULL all give
                                // false.
                                successful = returnValue.HasValue ? returnValue.Value == 1 : false;

                            });
                    });
            }
            catch (Exception e)
            {
                this.HandleScriptException(e, "Błąd modyfikacji serwera bazy danych");
            }

            return successful;
        }


        /// <summary>
        /// Sprawdza czy możemy utworzyć serwer dla danego kierunku transferu.
        /// </summary>
        /// <param name="serverName">Nazwa serwera baz danych.</param>
        /// <param name="dataTransferDirectionName">Nazwa kierunku transferu.</param>
        /// <returns>Czy można utworzyć serwer.</returns>
        public bool SprawdzCzyMoznaUtworzycSerwerDlaKierunkuTransferu(string serverName, string dataTransferDirectionName)
        {
            bool moznaUtworzyc = false;

            try
            {
                this.DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                    connection =>
                    {
                        this.DoSpuActionOnSqlCommand(ScriptNames.BR_SprawdzCzyMoznaUtworzycSerwerDlaKierunkuTransferu, connection,
                            command =>
                            {
                                this.AddParameter(command, "@SERWER_BAZY_DANYCH", SqlDbType.NVarChar, 128, serverName);
                                this.AddParameter(command, "@NAZWA_KIERUNKU_TRANSFERU_DANYCH", SqlDbType.VarChar, 255, dataTransferDirectionName);

                                SqlParameter returnValueParameter = this.AddParameter(command, "@MOZNA_UTWORZYC", SqlDbType.Bit,
                                ParameterDirection.Output, null);
                                this.ExecuteNonQuery(command);

                                // Uses the non-nullable GetStructValue<bool>, unlike the nullable
                                // read used for the ID and row count.
                                moznaUtworzyc = this.GetStructValue<bool>(returnValueParameter.Value);
                            });
                    });
            }
            catch (Exception e)
            {
                this.HandleScriptException(e, "Błąd sprawdzenia czy można utworzyć serwer dla kierunku transferu");
            }

            return moznaUtworzyc;
        }


        /// <summary>
        /// Pobiera wszystkie serwery z bazy danych.
        /// </summary>
        /// <returns>Wszystkie serwery.</returns>
        public DataTable PobierzSerweryBazDanych()
        {
            // No parameters (null) and no try/catch here; error handling and connection setup
            // happen inside GetDataTableBySpu, using the message given.
            return this.GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzSerweryBazDanych, null,
                "Błąd pobrania serwerów baz danych");
        }


        /// <summary>
        /// Usuwa dany serwer bazy danych.
        /// </summary>
        /// <param name="serverID">ID serwera bazy danych.</param>
        /// <returns>Flaga czy operacja się powiodła.</returns>
        public bool UsunSerwerBazyDanych(int? serverID)
        {
            bool successful = false;

            // A null ID returns false without opening a connection.
            if (serverID.HasValue)
            {
                try
                {
                    this.DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                        connection =>
                        {
                            this.DoSpuActionOnSqlCommand(ScriptNames.BR_UsunSerwerBazyDanych, connection,
                                command =>
                                {
                                    this.AddParameter<int>(command, "@ID_SERWERA_BAZY_DANYCH", SqlDbType.Int, serverID);
                                    this.ExecuteNonQuery(command);

                                    // Set only after ExecuteNonQuery returns. No row count is
                                    // read, so true means only that the procedure ran without an
                                    // exception.
                                    successful = true;
                                });
                        });
                }
                catch (Exception e)
                {
                    this.HandleScriptException(e, "Błąd usunięcia serwera bazy danych");
                }
            }

            return successful;
        }

        /// <summary>
        /// Pobiera kierunki tranferu
        /// </summary>
        /// <returns>Kierunki transferu.</returns>
        public DataTable PobierzKierunkiTransferu()
        {
            return this.GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzKierunkiTransferu, null,
                "Błąd pobrania kierunków transferu");
        }

        #endregion Public Methods

        #region Private Internal Classes

        /// <summary>
        /// Schema-qualified, bracketed procedure names, passed as the command or procedure name to
        /// DoSpuActionOnSqlCommand and GetDataTableBySpu.
        /// </summary>
        private static class ScriptNames
        {
            internal static readonly string BR_ZapiszSerwerBazyDanych = "[dbo].[BR_ZapiszSerwerBazyDanych]";
            internal static readonly string BR_ModyfikujSerwerBazyDanych = "[dbo].[BR_ModyfikujSerwerBazyDanych]";
            internal static readonly string BR_SprawdzCzyMoznaUtworzycSerwerDlaKierunkuTransferu = "[dbo].[BR_SprawdzCzyMoznaUtworzycSerwerDlaKierunkuTransferu]";
            internal static readonly string BR_PobierzSerweryBazDanych = "[dbo].[BR_PobierzSerweryBazDanych]";
            internal static readonly string BR_UsunSerwerBazyDanych = "[dbo].[BR_UsunSerwerBazyDanych]";
            internal static readonly string BR_PobierzKierunkiTransferu = "[dbo].[BR_PobierzKierunkiTransferu]";
        }

        #endregion Private Internal Classes
    }
}
