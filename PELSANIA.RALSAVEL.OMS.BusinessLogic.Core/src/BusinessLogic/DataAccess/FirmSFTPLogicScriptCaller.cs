/*
 * Wraps configuration-database stored procedures for SFTP firm configurations and the office
 * configuration, and also calls a client database named by server and database. Reads go through
 * GetDataTableBySpu with a lambda that adds parameters. Writes open a connection with
 * DoActionOnConfigurationSqlConnection, run the procedure with DoSpuActionOnSqlCommand and read
 * output parameters after ExecuteNonQuery, passing results out through variables captured by the
 * lambdas. Each method that opens its own connection catches exceptions, passes them to
 * HandleScriptException and, unless that rethrows, returns false or null. Instance hands every
 * caller the same object, and the class keeps no state in fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess
{
    /// <summary>
    /// Klasa wykonująca skrypty sql operujące na konfiguracjach połączeń firm z serwerem wymiany
    /// danych (firmach SFTP) i na konfiguracji biura.
    /// </summary>
    public class FirmSFTPLogicScriptCaller : MsSqlScriptCaller
    {
        #region Instance

        /// <summary>
        /// Every caller shares this one instance. The protected constructor stops other code from
        /// creating more, although subclasses still can.
        /// </summary>
        public static FirmSFTPLogicScriptCaller Instance
        {
            get
            {
                return FirmSFTPLogicScriptCallerSingletonChild.ParentSingletonInstance;
            }
        }

        /// <summary>
        /// Holder class whose static field is initialised by the runtime on first access.
        /// </summary>
        private class FirmSFTPLogicScriptCallerSingletonChild
        {
            /// <summary>
            /// Private, so the holder is never instantiated and serves only to carry the static
            /// field.
            /// </summary>
            private FirmSFTPLogicScriptCallerSingletonChild()
            {
            }

            internal static readonly FirmSFTPLogicScriptCaller ParentSingletonInstance =
                new FirmSFTPLogicScriptCaller();
        }

        #endregion Instance

        #region Constructors

        protected FirmSFTPLogicScriptCaller()
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Pobiera programy (NAZWA, PRGKOD), dla których można utworzyć konfigurację połączenia na
        /// danym serwerze (według kierunku transferu serwera).
        /// </summary>
        public DataTable PobierzListeProgramow(int? serverID)
        {
            // Runs on the configuration database. serverID is passed as given, null included.
            return this.GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzListeProgramow,
                command => this.AddParameter<int>(command, "@ID_SERWERA_BAZY_DANYCH", SqlDbType.Int, serverID),
                "Błąd pobrania listy programów");
        }

        /// <summary>
        /// Pobiera konfiguracje połączeń (firmy SFTP) danego serwera baz danych.
        /// </summary>
        public DataTable PobierzFirmySFTP(int? serverID)
        {
            // Sends the same server parameter as PobierzListeProgramow. SftpConfigurationItemsList
            // calls this method with its ServerID and turns each row into an
            // SftpConfigurationItem.
            return this.GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzFirmySFTP,
                command => this.AddParameter<int>(command, "@ID_SERWERA_BAZY_DANYCH", SqlDbType.Int, serverID),
                "Błąd pobrania konfiguracji połączeń");
        }

        /// <summary>
        /// Pobiera konfigurację biura; bez ID - ostatnio zapisaną. Nigdy nie zwraca null (brak
        /// konfiguracji daje pustą).
        /// </summary>
        public OfficeConfiguration GetOfficeConfiguration(int? officeConfigurationID)
        {
            DataTable dataTable = this.GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzKonfiguracjeBiura,
                command => this.AddParameter<int>(command, "@ID_KONFIGURACJI_BIURA", SqlDbType.Int, officeConfigurationID),
                "Błąd pobrania konfiguracji biura");

            // Rows after the first are ignored. A null table and a table with zero rows both fall
            // to the parameterless constructor.
            return (dataTable != null && dataTable.Rows.Count > 0) ? new OfficeConfiguration(dataTable.Rows[0]) : new OfficeConfiguration();
        }

        /// <summary>
        /// Pobiera źródła danych firmy w bazie klienta (program 1 - FaKir, 2 - Kaper).
        /// </summary>
        public DataTable PobierzListeZrodelDanychDlaDanejFirmy(string serverName, string databaseName, short prgkod, decimal firmID)
        {
            // Unlike the other reads, this one connects by server and database name to the client
            // database. Only prgkod 2 selects the Kaper procedure, while 1 or any other value,
            // such as 3, selects the Fakir procedure. The firm ID is sent as Decimal(18,0).
            return this.GetDataTableBySpu(serverName, databaseName,
                prgkod == 2 ? ScriptNames.BR_PobierzZrodlaDanychKaper : ScriptNames.BR_PobierzZrodlaDanychFakir,
                command => this.AddParameter<decimal>(command, "@ID_FIRMY", SqlDbType.Decimal, 18, 0, firmID),
                "Błąd pobrania źródeł danych firmy");
        }

        /// <summary>
        /// Zapisuje konfigurację biura w bazie konfiguracyjnej (ustawia office.OfficeConfigurationID)
        /// i pod tym samym ID w bazie klienta.
        /// </summary>
        public bool SaveOfficeConfigurationInAllDatabases(string serverName, string databaseName, OfficeConfiguration office)
        {
            // Stays false unless the configuration-database save succeeds and the client-database
            // save then succeeds too.
            bool successful = false;

            // The try covers opening both connections as well as running the procedure.
            try
            {
                // The configuration database goes first because ZapiszKonfiguracjeBiura copies the
                // new ID into office. The second save then sends that same ID as its input, so
                // both databases hold the configuration under one ID.
                this.DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                    connection => successful = this.ZapiszKonfiguracjeBiura(connection, office));

                // If the first save fails, the client database is skipped. If the first save
                // succeeds and the second fails, the configuration database keeps its row while
                // the method returns false.
                if (successful)
                {
                    this.DoActionOnConfigurationSqlConnection(this.CreateConnectionConfiguration(serverName, databaseName),
                        connection => successful = this.ZapiszKonfiguracjeBiura(connection, office));
                }
            }
            catch (Exception e)
            {
                // An exception in either step makes the result false, even when the first save has
                // already succeeded and office already carries the new ID.
                successful = false;
                this.HandleScriptException(e, "Błąd zapisania konfiguracji biura");
            }

            return successful;
        }

        /// <summary>
        /// Zapisuje nową konfigurację połączenia firmy z serwerem wymiany danych (hasło jawne,
        /// szyfrowane w SQL) i rejestruje firmę on-line.
        /// </summary>
        /// <returns>ID zapisanej firmy SFTP, null gdy się nie udało.</returns>
        public int? ZapiszFirmeSFTP(int? serverID, int? officeID, string sftpHostName, int sftpHostPort, string sftpUserName, string sftpUserPassword,
            string databaseName, int branchNumber, string streetAndNumber, string zipCode, string place, string emailAddress,
            decimal firmID, string name, string taxIdentificationNumber, byte? fakirTypeNumber, byte? kaperTypeNumber, byte? magTypeNumber,
            short programKod, int mkDatasourceID)
        {
            // Stays null if an exception is thrown before the output parameter is read.
            int? sftpFirmID = null;

            try
            {
                this.DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                    connection =>
                    {
                        this.DoSpuActionOnSqlCommand(ScriptNames.BR_ZapiszFirmeSFTP, connection,
                            command =>
                            {
                                // The output parameter is registered before execution, but its
                                // value can be read only after ExecuteNonQuery.
                                SqlParameter sftpFirmIdParameter = this.AddParameter(command, "@ID_FIRMY_SFTP", SqlDbType.Int, ParameterDirection.Output);
                                // serverID and officeID are nullable and passed as given, whereas
                                // sftpHostPort, branchNumber, programKod and mkDatasourceID are
                                // not nullable.
                                this.AddParameter<int>(command, "@ID_SERWERA_BAZY_DANYCH", SqlDbType.Int, serverID);
                                this.AddParameter<int>(command, "@ID_KONFIGURACJI_BIURA", SqlDbType.Int, officeID);
                                this.AddParameter(command, "@SFTP_HOST", SqlDbType.VarChar, 255, sftpHostName);
                                this.AddParameter(command, "@SFTP_PORT", SqlDbType.Int, sftpHostPort);
                                this.AddParameter(command, "@SFTP_UZYTKOWNIK", SqlDbType.VarChar, 128, sftpUserName);
                                this.AddParameter(command, "@SFTP_HASLO_JAWNE", SqlDbType.VarChar, 100, sftpUserPassword);
                                this.AddParameter(command, "@BAZA_DANYCH", SqlDbType.NVarChar, 128, databaseName);
                                this.AddParameter(command, "@NUMER_ODDZIALU", SqlDbType.Int, branchNumber);
                                this.AddParameter(command, "@ULICA_NUMER", SqlDbType.VarChar, 255, streetAndNumber);
                                this.AddParameter(command, "@KOD_POCZTOWY", SqlDbType.VarChar, 20, zipCode);
                                this.AddParameter(command, "@MIEJSCOWOSC", SqlDbType.VarChar, 255, place);
                                this.AddParameter(command, "@ADRES_EMAIL", SqlDbType.VarChar, 255, emailAddress);
                                this.AddParameter<decimal>(command, "@ID_FIRMY", SqlDbType.Decimal, 18, 0, firmID);
                                this.AddParameter(command, "@NAZWA_FIRMY", SqlDbType.VarChar, 255, name);
                                this.AddParameter(command, "@NIP", SqlDbType.VarChar, 30, taxIdentificationNumber);
                                // The three type numbers are nullable bytes sent as TinyInt, so
                                // each one can be left null on its own.
                                this.AddParameter<byte>(command, "@FAKIR", SqlDbType.TinyInt, fakirTypeNumber);
                                this.AddParameter<byte>(command, "@KAPER", SqlDbType.TinyInt, kaperTypeNumber);
                                this.AddParameter<byte>(command, "@MAG", SqlDbType.TinyInt, magTypeNumber);
                                this.AddParameter(command, "@PRGKOD", SqlDbType.SmallInt, programKod);
                                this.AddParameter(command, "@ID_MK_ZRDANYCH", SqlDbType.Int, mkDatasourceID);
                                this.ExecuteNonQuery(command);

                                // Read only after ExecuteNonQuery, once the procedure has filled
                                // the output parameter.
                                sftpFirmID = this.GetNullableStructValue<int>(sftpFirmIdParameter.Value);
                            });
                    });
            }
            catch (Exception e)
            {
                // Not rethrown in this method. Unless HandleScriptException throws, the method
                // returns null.
                this.HandleScriptException(e, "Błąd zapisania konfiguracji połączenia");
            }

            return sftpFirmID;
        }

        /// <summary>
        /// Sprawdza czy konfiguracja dla danej firmy i numeru oddziału jest jeszcze wolna.
        /// </summary>
        public bool SprawdzCzyMoznaUtworzycFirmeSFTP(int? serverID, string databaseName, decimal firmID, int branchNumber)
        {
            // Defaults to false, so if the call throws, the answer reads as "cannot create".
            bool moznaUtworzyc = false;

            try
            {
                this.DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                    connection =>
                    {
                        this.DoSpuActionOnSqlCommand(ScriptNames.BR_SprawdzCzyMoznaUtworzycFirmeSFTP, connection,
                            command =>
                            {
                                this.AddParameter<int>(command, "@ID_SERWERA_BAZY_DANYCH", SqlDbType.Int, serverID);
                                this.AddParameter(command, "@BAZA_DANYCH", SqlDbType.NVarChar, 128, databaseName);
                                this.AddParameter<decimal>(command, "@ID_FIRMY", SqlDbType.Decimal, 18, 0, firmID);
                                this.AddParameter(command, "@NUMER_ODDZIALU", SqlDbType.Int, branchNumber);
                                // Bit output, read into a non-nullable bool after execution.
                                SqlParameter returnValueParameter = this.AddParameter(command, "@MOZNA_UTWORZYC", SqlDbType.Bit, ParameterDirection.Output);
                                this.ExecuteNonQuery(command);

                                // GetStructValue is the non-nullable helper, unlike the nullable
                                // reads used elsewhere in this class.
                                moznaUtworzyc = this.GetStructValue<bool>(returnValueParameter.Value);
                            });
                    });
            }
            catch (Exception e)
            {
                this.HandleScriptException(e, "Błąd sprawdzenia czy można utworzyć konfigurację połączenia");
            }

            return moznaUtworzyc;
        }

        /// <summary>
        /// Usuwa konfigurację połączenia (firmę SFTP) wraz z jej zadaniami harmonogramu.
        /// </summary>
        public bool UsunSerwerSFTP(int sftpFirmID)
        {
            bool successful = false;

            try
            {
                this.DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                    connection =>
                    {
                        this.DoSpuActionOnSqlCommand(ScriptNames.BR_UsunFirmeSFTP, connection,
                            command =>
                            {
                                this.AddParameter(command, "@ID_FIRMY_SFTP", SqlDbType.Int, sftpFirmID);
                                SqlParameter countParameter = this.AddParameter(command, "@LICZBA_WIERSZY", SqlDbType.Int, ParameterDirection.Output);
                                this.ExecuteNonQuery(command);

                                // Success means exactly one row reported. A count of 0 or 2 gives
                                // false, and a null count also gives false, since null == 1 is
                                // false for int?.
                                successful = this.GetNullableStructValue<int>(countParameter.Value) == 1;
                            });
                    });
            }
            catch (Exception e)
            {
                this.HandleScriptException(e, "Błąd usunięcia konfiguracji połączenia");
            }

            return successful;
        }

        /// <summary>
        /// Pobiera informacje dodatkowe biura dla portalu klienta (pierwsza kolumna pierwszego
        /// wiersza).
        /// </summary>
        public DataTable BR_PobierzInformacjeDodatkowe()
        {
            // @Id_biura is always sent as null, so this method cannot choose an office.
            return this.GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzInformacjeDodatkowe,
                command => this.AddParameter<int>(command, "@Id_biura", SqlDbType.Int, null),
                "Błąd pobrania informacji dodatkowych");
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// BR_ZapiszKonfiguracjeBiura on the given database; a new ID is copied back to the office.
        /// </summary>
        private bool ZapiszKonfiguracjeBiura(SqlConnection connection, OfficeConfiguration office)
        {
            // Exceptions are not caught here. They reach the try block of
            // SaveOfficeConfigurationInAllDatabases, the only caller in this class.
            bool successful = false;

            this.DoSpuActionOnSqlCommand(ScriptNames.BR_ZapiszKonfiguracjeBiura, connection,
                command =>
                {
                    // InputOutput: office.OfficeConfigurationID goes in as it is, null included,
                    // and the procedure's value comes back in the same parameter.
                    SqlParameter officeIdParameter = this.AddParameter<int>(command, "@ID_KONFIGURACJI_BIURA", SqlDbType.Int, ParameterDirection.InputOutput, office.OfficeConfigurationID);
                    this.AddParameter<int>(command, "@NUMER_ODDZIALU", SqlDbType.Int, office.OfficeBranchNumber);
                    this.AddParameter(command, "@NAZWA", SqlDbType.VarChar, 255, office.Name);
                    this.AddParameter(command, "@NIP", SqlDbType.VarChar, 30, office.Nip);
                    this.AddParameter(command, "@ULICA_NUMER", SqlDbType.VarChar, 255, office.StreetAndNumber);
                    this.AddParameter(command, "@KOD_POCZTOWY", SqlDbType.VarChar, 20, office.ZipCode);
                    this.AddParameter(command, "@MIEJSCOWOSC", SqlDbType.VarChar, 255, office.Place);
                    this.AddParameter(command, "@ADRES_EMAIL", SqlDbType.VarChar, 255, office.EmailAddress);
                    this.AddParameter(command, "@INFORMACJE_DODATKOWE", SqlDbType.VarChar, 1000, office.AdditionalInformation);
                    SqlParameter countParameter = this.AddParameter(command, "@LICZBA_WIERSZY", SqlDbType.Int, ParameterDirection.Output);
                    this.ExecuteNonQuery(command);

                    // Only exactly one affected row counts as success. Any other count, or a null
                    // count, leaves the ID in office unchanged.
                    successful = this.GetNullableStructValue<int>(countParameter.Value) == 1;
                    if (successful)
                    {
                        // Copying the ID back lets the second save in
                        // SaveOfficeConfigurationInAllDatabases send the same ID to the client
                        // database.
                        office.OfficeConfigurationID = this.GetNullableStructValue<int>(officeIdParameter.Value);
                    }
                });

            return successful;
        }

        #endregion Private Methods

        #region Private Internal Classes

        /// <summary>
        /// Schema-qualified procedure names, held as readonly statics and read by the methods
        /// above.
        /// </summary>
        private static class ScriptNames
        {
            internal static readonly string BR_PobierzListeProgramow = "[dbo].[BR_PobierzListeProgramow]";
            internal static readonly string BR_PobierzFirmySFTP = "[dbo].[BR_PobierzFirmySFTP]";
            internal static readonly string BR_PobierzKonfiguracjeBiura = "[dbo].[BR_PobierzKonfiguracjeBiura]";
            internal static readonly string BR_ZapiszKonfiguracjeBiura = "[dbo].[BR_ZapiszKonfiguracjeBiura]";
            internal static readonly string BR_PobierzZrodlaDanychFakir = "[dbo].[BR_PobierzZrodlaDanychFakir]";
            internal static readonly string BR_PobierzZrodlaDanychKaper = "[dbo].[BR_PobierzZrodlaDanychKaper]";
            internal static readonly string BR_ZapiszFirmeSFTP = "[dbo].[BR_ZapiszFirmeSFTP]";
            internal static readonly string BR_SprawdzCzyMoznaUtworzycFirmeSFTP = "[dbo].[BR_SprawdzCzyMoznaUtworzycFirmeSFTP]";
            internal static readonly string BR_UsunFirmeSFTP = "[dbo].[BR_UsunFirmeSFTP]";
            internal static readonly string BR_PobierzInformacjeDodatkowe = "[dbo].[BR_PobierzInformacjeDodatkowe]";
        }

        #endregion Private Internal Classes
    }
}
