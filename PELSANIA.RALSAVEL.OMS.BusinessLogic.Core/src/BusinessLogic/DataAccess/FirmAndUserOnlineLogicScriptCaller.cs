/*
 * Maintains the online-firm and online-user records and the per-database diagnostics by calling
 * stored procedures in the common configuration database and in each firm's own database. Public
 * methods validate their arguments, open a connection through the base class helpers and hand a
 * command-building lambda to a protected helper, which sets parameters, executes and turns output
 * parameters into a bool. Access changes touch two databases for each firm: the firm's database is
 * written first and the configuration database only if that succeeds. Batch helpers work through a
 * caller's list and remove each item once it is processed, stopping at the first failure. The
 * diagnostics import must clear the old diagnostic rows before it collects new ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;


namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess
{
    /// <summary>
    /// One shared instance, reached through Instance, serves all callers; it holds no per-call
    /// state, so every method depends only on its arguments and the connection configurations it is
    /// given or builds.
    /// </summary>
    public class FirmAndUserOnlineLogicScriptCaller : MsSqlScriptCaller
    {
        #region Singleton implementation

        /// <summary>
        /// Singleton FirmAndUserOnlineLogicScriptCaller class
        /// </summary>
        public static FirmAndUserOnlineLogicScriptCaller Instance
        {
            get
            {
                // The instance lives in a static readonly field of a private nested class, so the
                // runtime builds it at most once, before that field is first read.
                return FirmAndUserOnlineLogicScriptCallerSingletonChild.ParentSingletonInstance;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Protected so that only this class and its subclasses can construct it; everyone else
        /// goes through Instance.
        /// </summary>
        protected FirmAndUserOnlineLogicScriptCaller()
        {
        }

        #endregion

        #region Data access methods

        #region online firms

        /// <summary>
        /// Metoda pobiera firmy on-line
        /// </summary>
        public DataTable SelectOnlineDataBases()
        {
            // Passing null as the parameter callback means the procedure runs with no parameters
            // against the common configuration database. The rows give server name in column 0 and
            // database name in column 1, which ImportDataToDianostics relies on.
            return GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzBazyFirmOnline, null, "Błąd pobrania baz do diagnostyki");
        }

        //Ralsavel_DiagnostykaSystemu
        public bool ImportDataToDianostics(double min_dbFakir, double min_dbKaper)
        {
            // Rebuilds the diagnostics table from scratch: it deletes the stored results, then
            // loads the list of online databases and, for each one, refreshes its diagnostic
            // object, reads its state with the two minimum thresholds and saves each returned row.
            bool success = false;
            // The delete runs before the list of databases is read, so if that read returns null
            // the method returns false with the table already empty.
            DeleteDiagnosticsData();

            string serverName;
            string databaseName;

            // A null table marks the lookup as failed; an empty, non-null table still counts as
            // success and the loop below simply does nothing.
            DataTable onlineDataBases = Instance.SelectOnlineDataBases();
            {
                if (onlineDataBases != null)
                    success = true;
            }
            if (success)
            {
                IDatabaseConnectionConfiguration configuration;
                // success is reassigned for each database, so the value returned is the result for
                // the last row; with a non-null but empty table it stays true.
                foreach (DataRow row in onlineDataBases.Rows)
                {
                    configuration = null;
                    serverName = null;
                    databaseName = null;
                    // Column positions follow the result shape of the online-databases procedure:
                    // index 0 is the server, index 1 the database.
                    serverName = row[0].ToString();
                    databaseName = row[1].ToString();
                    configuration = CreateConnectionConfiguration(serverName, databaseName);
                    // The diagnostic object in that database is updated first; only when this
                    // returns true is the state read, because the state query runs against that
                    // same database.
                    success = CommonLogicScriptCaller.Instance.UpdateRalsavelDiagnosticObject(configuration);
                    // A null table, either from a failed update or from the query itself, skips
                    // the insert loop for this database; each row returned becomes one
                    // DiagnosticsOnlineDataBase record in the common database.
                    DataTable dbState = success ? GetDBStateFromRalsavelDataBase(configuration, min_dbFakir, min_dbKaper) : null;
                    if (dbState != null)
                        foreach (DataRow row1 in dbState.Rows)
                            InsertDataToDiagnostics(new DiagnosticsOnlineDataBase(row1));
                }

            }
            // Example: three databases where the first update fails and the other two succeed
            // return true, and the table holds rows only for the last two.
            return success;
        }
       
          /// <summary>
        /// Metoda pobiera podstawowe parametry bazy Ralsavel
        /// </summary>
        public DataTable GetDBStateFromRalsavelDataBase(IDatabaseConnectionConfiguration connectionConfiguration, double _min_dbFakir, double _min_dbKaper)
        {
            // Runs against the firm's own database, yet also sends that database's server and
            // database name so each result row carries them back to InsertDataToDiagnostics. The
            // double thresholds are sent as SQL decimals.
            return GetDataTableBySpu(connectionConfiguration, ScriptNames.BR_PobierzDaneDoDiagnostyki, command =>
            {
                AddParameter(command, "@NAZWA_SERWERA", SqlDbType.NVarChar, connectionConfiguration.ServerName);
                AddParameter(command, "@NAZWA_BAZY", SqlDbType.NVarChar, connectionConfiguration.DatabaseName);
                AddParameter(command, "@MIN_DBFAKIR", SqlDbType.Decimal, _min_dbFakir);
                AddParameter(command, "@MIN_DBKAPER", SqlDbType.Decimal, _min_dbKaper);
                // The version value the procedure receives comes from AssemblyHelper.MzbDbWer, not
                // from the arguments.
                AddParameter(command, "@MZB_DBWER", SqlDbType.Decimal, AssemblyHelper.MzbDbWer);
            },
            "Błąd pobierania informacji o wersji oprogramowania.");
        }

 
        /// <summary>
        /// Metoda zapisuje informacje do diagnostyki wersji
        /// </summary>
        ///<param name="dbDiagnostich">Dane diagnostyki bazy online</param>
        public void InsertDataToDiagnostics(DiagnosticsOnlineDataBase dbDiagnostich)
        {
            // Always writes to the common configuration database, whatever database the row
            // describes; the VarChar sizes 128 and 20 set the maximum lengths sent for names and
            // version strings.
            DoSpuActionOnSqlCommand(ScriptNames.BR_ZapiszDaneDoDiagnostyki, CommonDatabaseConnectionConfiguration.Instance.CreateConnection(), command =>
            {
                AddParameter(command, "@NAZWA_SERWERA", SqlDbType.VarChar, 128, dbDiagnostich.SerwerName);
                AddParameter(command, "@NAZWA_BAZY", SqlDbType.VarChar, 128, dbDiagnostich.DataBaseName);
                AddParameter(command, "@KAPER_PRGWER", SqlDbType.VarChar, 20, dbDiagnostich.KaperPrgWer);
                AddParameter(command, "@KAPER_DBWER", SqlDbType.Decimal, dbDiagnostich.KaperDbWer);
                AddParameter(command, "@FAKIR_PRGWER", SqlDbType.VarChar, 20, dbDiagnostich.FakirPrgWer);
                AddParameter(command, "@FAKIR_DBWER", SqlDbType.Decimal, 128, dbDiagnostich.FakirDbWer);
                AddParameter(command, "@MZB_PRGWER", SqlDbType.VarChar, 20, dbDiagnostich.MzbPrgWer);
                AddParameter(command, "@MZB_DBWER", SqlDbType.Decimal, dbDiagnostich.MzbDbWer);
                AddParameter(command, "@DIAGNOSTYKA", SqlDbType.TinyInt, dbDiagnostich.Diagnostyka);
                AddParameter(command, "@DIAGNOSTYKA_INFO", SqlDbType.VarChar, 0, dbDiagnostich.DiagnostykaInfo);
                ExecuteNonQuery(command);
                });
        }

        public void DeleteDiagnosticsData()
        {
           // Runs the delete procedure with no parameters on the common configuration database;
           // ImportDataToDianostics calls it before collecting new rows.
           DoSpuActionOnSqlCommand(ScriptNames.BR_UsunDaneDiagnostyki, CommonDatabaseConnectionConfiguration.Instance.CreateConnection(), command =>
           {
               ExecuteNonQuery(command);
           });
        }

        /// <summary>
        /// Metoda pobiera wyniki diagnostyki
        /// </summary>
        public DataTable SelectDiagnostic()
        {
            // Reads the stored diagnostic results with no parameters, the same way
            // SelectOnlineDataBases reads the database list.
            return GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzDiagnostykaBazOnline, null, "Błąd pobrania baz do diagnostyki");
        }
    

        /// <summary>
        /// Metoda pobiera firmy on-line
        /// </summary>
        public DataTable SelectFirmsOnline(int? userOnlineID)
        {
            // userOnlineID is passed as a nullable Int, so a null ID reaches the procedure as a
            // null parameter and the procedure decides which firms to return.
            return GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzFirmyOnline, command =>
                                                                                                                           {
                                                                                                                               AddParameter(command, "@ID_UZYTKOWNIKA_ONLINE", SqlDbType.Int, userOnlineID);
                                                                                                                           },
                                                                                                                           "Błąd pobrania firm on-line");
        }

        /// <summary>
        /// Metoda pobiera firmy on-line dostępne dla danego użytkownika
        /// </summary>
        public DataTable SelectUserOnlineFirmOnlineIDs(int? userOnlineID)
        {
            // Returns the online-firm IDs linked to the given online user; like SelectFirmsOnline,
            // a null ID is sent to the procedure unchanged.
            return GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzIDFirmOnlineUzytkownikaOnline, command =>
            {
                AddParameter(command, "@ID_UZYTKOWNIKA_ONLINE", SqlDbType.Int, userOnlineID);
            },
            "Błąd pobrania powiązania firm on-line z użytkownikiem on-line");
        }

        /// <summary>
        /// Metoda zapisuje listę przypisań pomiędzy użytkownikiem on-line a firmami on-line
        /// </summary>
        public bool SaveUserOnlineFirmsOnline(UserOnline userOnline, FirmsOnlineList assignedFirmsOnlineList)
        {
            // Applies the pending assignment changes for one online user: it revokes the removed
            // firms first, then grants the inserted ones, all inside one configuration connection.
            bool successful = false;

            // Both change lists must exist and the user must already have an ID; otherwise nothing
            // is written and the result is false.
            if ((userOnline != null) &&
                (userOnline.UserOnlineID.HasValue) &&
                ((assignedFirmsOnlineList != null) &&
                 (assignedFirmsOnlineList.InsertedItems != null) &&
                 (assignedFirmsOnlineList.RemovedItems != null)))
            {
                // With no changes on either side there is nothing to write, and the call counts as
                // a success without opening a connection.
                if ((assignedFirmsOnlineList.InsertedItems.Any()) ||
                    (assignedFirmsOnlineList.RemovedItems.Any()))
                {
                    try
                    {
                        // The && short-circuits, so if any removal fails no insertion is
                        // attempted. Exceptions are passed to HandleScriptException with the
                        // caption and the result stays false.
                        DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                            connection =>
                            {
                                //usuwamy przyznane uprawnienia
                                successful = (SaveUserOnlineFirmsOnline(
                                    connection,
                                    userOnline,
                                    assignedFirmsOnlineList.RemovedItems,
                                    true) &&
                                    //dodajemy przyznane uprawnienia
                                    (SaveUserOnlineFirmsOnline(
                                        connection,
                                        userOnline,
                                        assignedFirmsOnlineList.InsertedItems,
                                        false)));
                            });
                    }
                    catch (Exception ex)
                    {
                        HandleScriptException(ex, "Błąd zapisania firm on-line użytkownika on-line");
                    }
                }
                else
                {
                    // Valid input with no changes counts as a success.
                    successful = true;
                }
            }

            return successful;
        }

        /// <summary>
        /// Works through movedFirmsOnline one firm at a time, always taking the first element, and
        /// removes it from the list only after it is saved. On failure the loop stops, so the list
        /// still holds the failed firm and every firm after it.
        /// </summary>
        protected bool SaveUserOnlineFirmsOnline(SqlConnection connection, UserOnline userOnline, List<FirmOnline> movedFirmsOnline, bool remove)
        {
            bool successful = false;

            if (movedFirmsOnline.Any())
            {
                // The loop ends only when the list is empty or a save fails; successful then holds
                // the result of the last attempt.
                while (movedFirmsOnline.Any())
                {
                    FirmOnline firmOnline = movedFirmsOnline.First();
                    successful = SaveUserOnlineFirmOnline(connection, userOnline, firmOnline, remove);

                    if (successful)
                    {
                        // Removing the processed item is what moves First() on to the next firm;
                        // without it the loop would keep retrying the same firm.
                        movedFirmsOnline.Remove(firmOnline);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else
            {
                // An empty list counts as a success, so an empty removal list does not stop the
                // insertions in the public overload.
                successful = true;
            }

            return successful;
        }

        /// <summary>
        /// Changes one user-to-firm link in two places: the firm's own database, through a
        /// connection opened here from the firm's server and database names, and then the
        /// configuration database through the connection the caller passes in.
        /// </summary>
        protected bool SaveUserOnlineFirmOnline(SqlConnection connection, UserOnline userOnline, FirmOnline firmOnline, bool remove)
        {
            bool successful = false;

            if ((userOnline != null) &&
                (userOnline.UserOnlineID.HasValue) &&
                (firmOnline != null) &&
                (firmOnline.FirmOnlineID.HasValue))
            {
                // Each online firm carries its own server and database name, so a separate
                // connection configuration is built for every firm.
                IDatabaseConnectionConfiguration firmDatabaseConnectionConfiguration = CreateConnectionConfiguration(firmOnline.ServerName,
                                                           firmOnline.DatabaseName);
                // Because of the &&, the configuration database is written only after the firm
                // database change succeeds, so a failure on the firm side leaves the configuration
                // link unchanged.
                DoActionOnConfigurationSqlConnection(firmDatabaseConnectionConfiguration,
                    firmDatabaseConnection => 
                        successful = (SaveRalsavelDatabaseUserOnlineFirmOnlineDoSpuActionOnSqlCommand(firmDatabaseConnection, userOnline, firmOnline, remove) &&
                                      SaveConfigDatabaseUserOnlineFirmOnlineDoSpuActionOnSqlCommand(connection, userOnline, firmOnline, remove)));
            }

            return successful;
        }

        protected bool SaveConfigDatabaseUserOnlineFirmOnlineDoSpuActionOnSqlCommand(SqlConnection connection, UserOnline userOnline, FirmOnline firmOnline, bool remove)
        {
            bool successful = false;

            DoSpuActionOnSqlCommand(ScriptNames.BR_ZapiszZmianeDostepuFirmyOnlineUzytkownikaOnline,
                connection,
                command =>
                {
                    AddParameter(command, "@ID_UZYTKOWNIKA_ONLINE", SqlDbType.Int, userOnline.UserOnlineID.Value);
                    AddParameter(command, "@ID_FIRMY_ONLINE", SqlDbType.Int, firmOnline.FirmOnlineID.Value);
                    AddParameter(command, "@USUN_DOSTEP", SqlDbType.Bit, remove);

                    SqlParameter numberofrecordsAffectedParameter = AddParameter(command,
                                                                          "@LICZBA_WIERSZY",
                                                                          SqlDbType.Int,
                                                                          ParameterDirection.Output,
                                                                          null);
                    ExecuteNonQuery(command);
                    // The procedure reports the affected row count through @LICZBA_WIERSZY; only
                    // exactly one row counts as success, so 0 rows or a null value give false.
                    successful =
                        (GetNullableStructValue<int>(numberofrecordsAffectedParameter.Value) ==
                         1);
                });

            return successful;
        }

        /// <summary>
        /// Grants or removes access in the firm's own database. The user is identified there by
        /// e-mail address and NIP rather than by online-user ID, and the firm by its FirmID.
        /// </summary>
        protected bool SaveRalsavelDatabaseUserOnlineFirmOnlineDoSpuActionOnSqlCommand(SqlConnection firmDatabaseConnection, UserOnline userOnline, FirmOnline firmOnline, bool remove)
        {
            bool successful = false;

            DoSpuActionOnSqlCommand(ScriptNames.BR_ZapiszZmianeDostepuFirmy,
                firmDatabaseConnection,
                command =>
                {
                    AddParameter(command, "@ADRES_EMAIL", SqlDbType.VarChar, 255, userOnline.EmailAddress);
                    AddParameter(command, "@NIP", SqlDbType.VarChar, 30, userOnline.Nip);
                    AddParameter<decimal>(command, "@ID_FIRMY", SqlDbType.Decimal, 18, 0, firmOnline.FirmID);
                    AddParameter(command, "@USUN_DOSTEP", SqlDbType.Bit, remove);

                    // @ID_DOSTEPU_FIRMY comes back from the procedure and is used below to decide
                    // whether the change worked.
                    SqlParameter accessIDParameter = AddParameter(command,
                                                                  "@ID_DOSTEPU_FIRMY",
                                                                  SqlDbType.Int,
                                                                  ParameterDirection.Output,
                                                                  null);

                    SqlParameter numberofrecordsAffectedParameter = AddParameter(command,
                                                                          "@LICZBA_WIERSZY",
                                                                          SqlDbType.Int,
                                                                          ParameterDirection.Output,
                                                                          null);
                    ExecuteNonQuery(command);
                    int? accessID = GetNullableStructValue<int>(accessIDParameter.Value);
                    int? numberofrecordsAffected = GetNullableStructValue<int>(numberofrecordsAffectedParameter.Value);

                    // When granting, success needs a returned access ID. When removing, success
                    // means no access ID came back or exactly one row was affected. Example:
                    // remove with ID 5 and 0 rows gives false; remove with a null ID gives true.
                    successful =
                        (((!remove) && (accessID.HasValue)) ||
                         ((remove) && ((!accessID.HasValue) || (numberofrecordsAffected.GetValueOrDefault() == 1))));
                });

            return successful;
        }

        /// <summary>
        /// Metoda pobiera reestr roboczy firm
        /// </summary>
        /// <param name="nullablePrgkod">identyfikator programu, dla którego mają być wyświetlone firmy
        /// Null - wszystkie programy
        /// 0 - BIZNES
        /// 1 - FAKIR
        /// 2 - KAPER
        /// </param>
        public DataTable SelectFirmsForFirmsOnline(IDatabaseConnectionConfiguration connectionConfiguration, short? nullablePrgkod)
        {
            // Brings the selected database up to date before reading its firms: the common update
            // always runs, then a program-specific update chosen by nullablePrgkod. Firms are read
            // only if every update succeeded; otherwise the result is null.
            DataTable firmsDataTable = null;

            // The DataBaseConnection provides both the connection and the transaction, so all the
            // updates below run in one transaction that is committed together.
            var dataBaseConnection = new DataBaseConnection(connectionConfiguration);
            var saveConfiguration = true;
            // The updates keep their error handling and run inside the transaction held by
            // dataBaseConnection.
            bool skipErrorHandling = false;

            //aktualizacja bazy wspólnej
            saveConfiguration = CommonLogicScriptCaller.Instance.UpdateRalsavelDatabase(
                dataBaseConnection.SqlConnectionProp,
                skipErrorHandling,
                dataBaseConnection.SqlTransactionProp);

            // A failed common update skips the program-specific update. A null code or any code
            // other than 1 or 2 matches no case with an update, so only the common update is
            // applied.
            if (saveConfiguration)
            {
                //aktaulizacja bazy Fakira
                switch (nullablePrgkod)
                {
                    //0 - BIZNES,
                    case 0:
                        break;
                    //1 - FAKIR
                    case 1:
                        saveConfiguration = CommonLogicScriptCaller.Instance.UpdateFakirDatabase(
                                dataBaseConnection.SqlConnectionProp,
                                skipErrorHandling,
                                dataBaseConnection.SqlTransactionProp);
                        break;
                    //aktaulizacja bazy Kapera
                    //2 - KAPER
                    case 2:
                        saveConfiguration = CommonLogicScriptCaller.Instance.UpdateKaperDatabase(
                                dataBaseConnection.SqlConnectionProp,
                                skipErrorHandling,
                                dataBaseConnection.SqlTransactionProp);
                        break;
                }
            }

            // The transaction is committed only when every update succeeded; on failure the
            // connection object is disposed without a commit.
            if(saveConfiguration)
                dataBaseConnection.Commit();
            else dataBaseConnection.Dispose();

          

            // The firm query uses its own GetDataTableBySpu call on connectionConfiguration,
            // separate from the transaction above, and sees the committed updates.
            if (saveConfiguration)
            {
                firmsDataTable = GetDataTableBySpu(connectionConfiguration, ScriptNames.BR_PobierzFirmyDlaFirmOnline,
                                                   command =>
                                                   {
                                                       // The same nullable program code filters the firms;
                                                       // null is sent as a null SmallInt.
                                                       AddParameter(command,
                                                                     "@PRGKOD",
                                                                     SqlDbType.SmallInt,
                                                                     nullablePrgkod);
                                                   },
                                                   "Błąd pobrania firm RALSAVEL");

            }

            return firmsDataTable;
        }

        /// <summary>
        /// Metoda zapisuje firmę on-line
        /// </summary>
        public bool SaveFirmOnline(FirmOnline firmOnline)
        {
            // Saves one online firm through a fresh configuration connection; the result comes
            // from SaveFirmOnlineDoSpuActionOnSqlCommand.
            bool successful = false;

            // The lambda assigns the outer flag, so if the helper never runs the action,
            // successful stays false.
            DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                    connection => successful = SaveFirmOnlineDoSpuActionOnSqlCommand(connection, firmOnline));

            return successful;
        }

        /// <summary>
        /// Metoda usuwa firmy on-line
        /// </summary>
        /// <param name="firmsOnlineToDelete">Firmy on-line do usunięcia</param>
        public bool DeleteFirmsOnline(IEnumerable<FirmOnline> firmsOnlineToDelete)
        {
            // Deletes several online firms one by one and reports every failure in a single error
            // message instead of one message per firm. A null collection gives false, an empty one
            // gives true, and otherwise the result is true only if no deletion failed.
            bool successful = false;

            if (firmsOnlineToDelete != null)
            {
                if (firmsOnlineToDelete.Any())
                {
                    // The wait cursor stays on for the whole loop and is reset after it.
                    Cursor.Current = Cursors.WaitCursor;

                    // Passing true makes DeleteFirmOnline swallow exceptions, so every failure
                    // just adds a line to the summary below.
                    bool skipErrorHandling = true;

                    //wykorzystujemy ze String builder do tworzenia łańcucha, gdyż będzie tworzony w pętli
                    var undeletedFirmsOnlineDetails = new System.Text.StringBuilder();

                    foreach (FirmOnline firmOnline in firmsOnlineToDelete)
                    {
                        // Null elements also fail here, because DeleteFirmOnline rejects them, and
                        // they show as "NULL" in the summary instead of throwing.
                        if (!DeleteFirmOnline(firmOnline, skipErrorHandling))
                        {
                            //załączamy dodatkowe szczegóły
                            undeletedFirmsOnlineDetails.AppendFormat("{0}- Serwer: {1}, Baza danych: {2}, Firma: {3}",
                                                     Environment.NewLine,
                                                     firmOnline == null ? "NULL" : firmOnline.ServerName,
                                                     firmOnline == null ? "NULL" : firmOnline.DatabaseName,
                                                     firmOnline == null ? "NULL" : firmOnline.Name);
                        }
                    }

                    // The cursor is reset before the error message is shown.
                    Cursor.Current = Cursors.Default;

                    //wykonano próbę usuwania ale wystąpiły błędy
                    if (undeletedFirmsOnlineDetails.Length > 0)
                    {
                        // The message tells the user that firms assigned to an online user or used
                        // by a connection configuration cannot be deleted, and that deleting a
                        // firm that no longer exists also counts as an error.
                        string logCaption = "Błąd usunięcia wybranych firm on-line";
                        string logMessage =
                            string.Format(
                                "Podczas wykonania próby usunięcia wybranych firm on-line wystąpiły błędy.{0}Nie można usunąć firmy on-line przypisanej do użytkownika on-line lub wykorzystanej do zdefiniowania konfiguracji połączenia.{0}Próba usunięcia nieistniejącej firmy on-line także jest traktowana jak błąd.{0}{0}Problem wystąpił dla następujących firm on-line:{0}{1}",
                                Environment.NewLine,
                                undeletedFirmsOnlineDetails);

                        // Earlier successful deletions are not undone; the method just returns
                        // false.
                        HandleShowErrorMessage(logMessage, logCaption);
                    }
                    else
                    {
                        successful = true;
                    }
                }
                else
                {
                    // An empty collection counts as a success without touching the database.
                    successful = true;
                }
            }

            return successful;
        }

        /// <summary>
        /// Metoda usuwa firmę on-line
        /// </summary>
        public bool DeleteFirmOnline(FirmOnline firmOnline, bool skipErrorHandling)
        {
            // Deletes one online firm by its ID; success requires the procedure to report exactly
            // one affected row.
            bool successful = false;

            // A null firm or one without an ID is never sent to the database and gives false.
            if ((firmOnline != null) && (firmOnline.FirmOnlineID.HasValue))
            {
                try
                {
                    DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                        connection =>
                        DoSpuActionOnSqlCommand(ScriptNames.BR_UsunFirmeOnline, connection, command =>
                                                                                          {
                                                                                              AddParameter(command, "@ID_FIRMY_ONLINE", SqlDbType.Int,firmOnline.FirmOnlineID.Value);
                                                                                              SqlParameter numberofrecordsAffectedParameter = AddParameter(command,
                                                                                                                        "@LICZBA_WIERSZY",
                                                                                                                        SqlDbType.Int,
                                                                                                                        ParameterDirection.Output,
                                                                                                                        null);
                                                                                              ExecuteNonQuery(command);
                                                                                              successful =
                                                                                                  (GetNullableStructValue<int>(numberofrecordsAffectedParameter.Value) ==
                                                                                                   1);
                                                                                          }));
                }
                catch (Exception ex)
                {
                    // When skipErrorHandling is true the exception is dropped and only the false
                    // result remains; DeleteFirmsOnline relies on this to gather failures into one
                    // message.
                    if (!skipErrorHandling)
                    {
                        HandleScriptException(ex, "Błąd usunięcia firmy on-line");
                    }
                }
            }

            return successful;
        }

        public bool ImportFirmsOnline(IEnumerable<Firm> sourceFirmsToImport, IDatabaseConnectionConfiguration sourceConnectionConfiguration)
        {
            // Copies firms from a source database into the online-firm list in the configuration
            // database, using one shared connection for all saves.
            bool successful = false;

            // Both arguments must be non-null; a null one gives false.
            if ((sourceFirmsToImport != null) &&
                (sourceConnectionConfiguration != null))
            {
                if (sourceFirmsToImport.Any())
                {
                    DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                            connection =>
                                {
                                    foreach (Firm sourceFirmToImport in sourceFirmsToImport)
                                    {
                                        // Each Firm is wrapped in a FirmOnline tagged with the
                                        // source server and database name, so later access changes
                                        // know which database holds the firm; the second
                                        // constructor argument is null.
                                        successful = SaveFirmOnlineDoSpuActionOnSqlCommand(connection, new FirmOnline(sourceFirmToImport, null, sourceConnectionConfiguration.ServerName, sourceConnectionConfiguration.DatabaseName));

                                        // Stops at the first failure; firms saved before it stay
                                        // saved, and the method returns false.
                                        if (!successful)
                                        {
                                            break;
                                        }
                                    }
                                });
                }
                else
                {
                    // An empty source list is a success with no database call.
                    successful = true;
                }
            }

            return successful;
        }

        protected bool SaveFirmOnlineDoSpuActionOnSqlCommand(SqlConnection connection, FirmOnline firmOnline)
        {
            // Sends all fields of an online firm to the save procedure. The three TinyInt flags
            // come from the firm's byte properties, and the procedure's output is not read.
            bool successful = false;

            DoSpuActionOnSqlCommand(ScriptNames.BR_ZapiszFirmeOnline, connection, command =>
            {
                AddParameter(command, "@NAZWA_SERWERA", SqlDbType.NVarChar, 128, firmOnline.ServerName);
                AddParameter(command, "@NAZWA_BAZY", SqlDbType.NVarChar, 128, firmOnline.DatabaseName);
                AddParameter<decimal>(command, "@ID_FIRMY", SqlDbType.Decimal, 18, 0, firmOnline.FirmID);
                AddParameter(command, "@NAZWA", SqlDbType.VarChar, 50, firmOnline.Name);
                AddParameter(command, "@NIP", SqlDbType.VarChar, 20, firmOnline.Nip);
                AddParameter(command, "@FAKIR", SqlDbType.TinyInt, firmOnline.FakirByte);
                AddParameter(command, "@KAPER", SqlDbType.TinyInt, firmOnline.KaperByte);
                AddParameter(command, "@MAG", SqlDbType.TinyInt, firmOnline.MagByte);

                ExecuteNonQuery(command);
                // successful is set only after ExecuteNonQuery returns, so it stays false if
                // execution throws.
                successful = true;
            });

            return successful;
        }

        /// <summary>
        /// Metoda pobiera użytkowników on-line
        /// </summary>
        public DataTable SelectUsersOnline()
        {
            // Reads all online users from the configuration database with no parameters.
            return GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzUzytkownikowOnline, null, "Błąd pobrania użytkowników on-line");
        }

        /// <summary>
        /// Metoda zapisuje użytkownika on-line
        /// </summary>
        public bool SaveUserOnline(UserOnline userOnline)
        {
            // Inserts or updates an online user; the procedure must report exactly one affected
            // row, and for a new user the generated ID is written back into the object.
            bool successful = false;

            try
            {
                DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                    connection =>
                    DoSpuActionOnSqlCommand(ScriptNames.BR_ZapiszUzytkownikaOnline, connection, command =>
                                                                                                    {
                                                                                                        // InputOutput sends the current ID, which is null
                                                                                                        // for a new user, and lets the procedure return the
                                                                                                        // ID it assigned.
                                                                                                        SqlParameter userOnlineIDParameter =
                                                                                                            AddParameter(
                                                                                                                command,
                                                                                                                "@ID_UZYTKOWNIKA_ONLINE",
                                                                                                                SqlDbType.Int,
                                                                                                                ParameterDirection.InputOutput,
                                                                                                                userOnline.UserOnlineID);
                                                                                                        AddParameter(command, "@ADRES_EMAIL", SqlDbType.VarChar, 255, userOnline.EmailAddress);
                                                                                                        AddParameter(command, "@UDZIALOWIEC", SqlDbType.TinyInt, userOnline.Udzialowiec);
                                                                                                        AddParameter(command, "@NIP", SqlDbType.VarChar, 30, userOnline.Nip);
                                                                                                        AddParameter(command, "@NAZWA", SqlDbType.VarChar, 255, userOnline.Name);

                                                                                                        SqlParameter
                                                                                                            numberofrecordsAffectedParameter
                                                                                                                =
                                                                                                                AddParameter
                                                                                                                    (
                                                                                                                        command,
                                                                                                                        "@LICZBA_WIERSZY",
                                                                                                                        SqlDbType.Int,
                                                                                                                        ParameterDirection.Output,
                                                                                                                        null);

                                                                                                        ExecuteNonQuery(command);
                                                                                                        // Example: 1 affected row gives true; 0 rows or a
                                                                                                        // null count gives false.
                                                                                                        successful =
                                                                                                            (GetNullableStructValue
                                                                                                                 <int>(
                                                                                                                     numberofrecordsAffectedParameter
                                                                                                                         .
                                                                                                                         Value) ==
                                                                                                             1);

                                                                                                        // The ID is copied back only for a user that had
                                                                                                        // none, so an existing user's ID is never
                                                                                                        // overwritten.
                                                                                                        if ((successful) &&
                                                                                                            (userOnline
                                                                                                                 .
                                                                                                                 UserOnlineID
                                                                                                                 ==
                                                                                                             null))
                                                                                                        {
                                                                                                            userOnline
                                                                                                                .
                                                                                                                UserOnlineID
                                                                                                                =
                                                                                                                GetNullableStructValue
                                                                                                                    <
                                                                                                                        int
                                                                                                                        >(
                                                                                                                            userOnlineIDParameter
                                                                                                                                .
                                                                                                                                Value);
                                                                                                        }
                                                                                                    }));
            }
            catch (Exception ex)
            {
                HandleScriptException(ex, "Błąd zapisania użytkownika on-line");
            }

            return successful;
        }

        /// <summary>
        /// Metoda usuwa użytkownika on-line
        /// </summary>
        public bool DeleteUserOnline(UserOnline userOnline)
        {
            // Deletes an online user by ID; success requires exactly one affected row, and
            // exceptions go to HandleScriptException with the caption.
            bool successful = false;

            // A user without an ID has never been saved, so there is nothing to delete and the
            // result is false.
            if (userOnline.UserOnlineID.HasValue)
            {
                try
                {
                    DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                        connection =>
                         DoSpuActionOnSqlCommand(ScriptNames.BR_UsunUzytkownikaOnline, connection, command =>
                                                                                         {
                                                                                             AddParameter(command, "@ID_UZYTKOWNIKA_ONLINE", SqlDbType.Int, userOnline.UserOnlineID.Value);
                                                                                             SqlParameter numberofrecordsAffectedParameter = AddParameter(command,
                                                                                                                        "@LICZBA_WIERSZY",
                                                                                                                        SqlDbType.Int,
                                                                                                                        ParameterDirection.Output,
                                                                                                                        null);
                                                                                             ExecuteNonQuery(command);
                                                                                             // Zero rows, for example a user already deleted,
                                                                                             // gives false.
                                                                                             successful =
                                                                                                 (GetNullableStructValue<int>(numberofrecordsAffectedParameter.Value) ==
                                                                                                  1);
                                                                                         }));
                }
                catch (Exception ex)
                {
                    HandleScriptException(ex, "Błąd usunięcia użytkownika on-line");
                }
            }

            return successful;
        }

        protected bool UpdateRalsavelDatabaseUserOnlineDoSpuActionOnSqlCommand(SqlConnection firmDatabaseConnection, UserOnline userOnline)
        {
            // Pushes the user's e-mail address and NIP to the firm's own database. Success is set
            // once ExecuteNonQuery returns; the procedure reports no row count.
            bool successful = false;

            DoSpuActionOnSqlCommand(ScriptNames.BR_ZapiszZmianeDanychUzytkownika, firmDatabaseConnection, command =>
                                                                                    {
                                                                                        AddParameter(command, "@ADRES_EMAIL", SqlDbType.VarChar, 255, userOnline.EmailAddress);
                                                                                        AddParameter(command, "@NIP", SqlDbType.VarChar, 30, userOnline.Nip);


                                                                                        ExecuteNonQuery(command);
                                                                                        successful = true;
                                                                                    });

            return successful;
        }

        protected bool UpdateUserOnline(SqlConnection connection, UserOnline userOnline, FirmOnline firmOnline)
        {
            // Updates the user's data in one firm's database, reached through a connection built
            // from the firm's server and database name; user and firm must both be non-null and
            // have IDs.
            bool successful = false;

            if ((userOnline != null) &&
                (userOnline.UserOnlineID.HasValue) &&
                (firmOnline != null) &&
                (firmOnline.FirmOnlineID.HasValue))
            {
                // A connection configuration is built for each firm because every online firm may
                // sit on a different server and database.
                IDatabaseConnectionConfiguration firmDatabaseConnectionConfiguration = CreateConnectionConfiguration(firmOnline.ServerName,
                                                           firmOnline.DatabaseName);
                DoActionOnConfigurationSqlConnection(firmDatabaseConnectionConfiguration,
                    firmDatabaseConnection => successful =
                        UpdateRalsavelDatabaseUserOnlineDoSpuActionOnSqlCommand(firmDatabaseConnection, userOnline));
            }

            return successful;
        }

        protected bool UpdateUserOnline(SqlConnection connection, UserOnline userOnline, FirmsOnlineList movedFirmsOnline)
        {
            // Runs the update for each firm in turn, always taking the first element, and stops at
            // the first failure. An empty list counts as a success.
            bool success = false;

            if (movedFirmsOnline.Any())
            {

                while (movedFirmsOnline.Any())
                {
                    FirmOnline firmOnline = movedFirmsOnline.First();
                    success = UpdateUserOnline(connection, userOnline, firmOnline);

                    if (success)
                    {
                        // Each firm is removed from the list once its update succeeds, so on
                        // failure the list still holds the firm that failed and those after it.
                        movedFirmsOnline.Remove(firmOnline);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            else
            {
                success = true;
            }

            return success;
        }

        public bool UpdateUserOnline(UserOnline userOnline, FirmsOnlineList assignedFirmsOnlineList)
        {
            // Copies the online user's data into each firm assigned to that user. The firms walked
            // are the list returned by userOnline.GetUserOnlineAssignedFirmsOnlineList();
            // assignedFirmsOnlineList has to be non-null for the call to go ahead.
            bool successful = false;

            if ((userOnline != null) &&
                (userOnline.UserOnlineID.HasValue) &&
                (assignedFirmsOnlineList != null))
            {
                try
                {
                    // Exceptions are passed to HandleScriptException with the caption, and the
                    // result stays false.
                    DoActionOnConfigurationSqlConnection(CommonDatabaseConnectionConfiguration.Instance,
                        connection =>
                            successful =
                            UpdateUserOnline(connection, userOnline, userOnline.GetUserOnlineAssignedFirmsOnlineList()));
                }
                catch (Exception ex)
                {
                    HandleScriptException(ex, "Błąd podczas aktualizacji danych użytkownika on-line");
                }
            }

            return successful;
        }
        #endregion

        #endregion

        #region Nested types

        /// <summary>
        /// Fully qualified names of the stored procedures in the dbo schema, kept in one place so
        /// every call in this class uses the same names.
        /// </summary>
        private static class ScriptNames
        {
            public static readonly string BR_PobierzFirmyOnline = "[dbo].[BR_PobierzFirmyOnline]";
            public static readonly string BR_ZapiszFirmeOnline = "[dbo].[BR_ZapiszFirmeOnline]";
            public static readonly string BR_UsunFirmeOnline = "[dbo].[BR_UsunFirmeOnline]";
            public static readonly string BR_PobierzUzytkownikowOnline = "[dbo].[BR_PobierzUzytkownikowOnline]";
            public static readonly string BR_ZapiszUzytkownikaOnline = "[dbo].[BR_ZapiszUzytkownikaOnline]";
            public static readonly string BR_UsunUzytkownikaOnline = "[dbo].[BR_UsunUzytkownikaOnline]";
            public static readonly string BR_PobierzIDFirmOnlineUzytkownikaOnline = "[dbo].[BR_PobierzIDFirmOnlineUzytkownikaOnline]";
            public static readonly string BR_ZapiszZmianeDostepuFirmyOnlineUzytkownikaOnline = "[dbo].[BR_ZapiszZmianeDostepuFirmyOnlineUzytkownikaOnline]";
            public static readonly string BR_PobierzBazyFirmOnline = "[dbo].[BR_PobierzBazyFirmOnline]";
            public static readonly string BR_PobierzDiagnostykaBazOnline = "[dbo].[BR_PobierzDiagnostykaBazOnline]";
            public static readonly string BR_PobierzDaneDoDiagnostyki = "[dbo].[BR_PobierzDaneDoDiagnostyki]";
            public static readonly string BR_ZapiszDaneDoDiagnostyki = "[dbo].[BR_ZapiszDaneDoDiagnostyki]";
            public static readonly string BR_UsunDaneDiagnostyki = "[dbo].[BR_UsunDaneDiagnostyki]";
            public static readonly string BR_PobierzFirmyDlaFirmOnline = "[dbo].[BR_PobierzFirmyDlaFirmOnline]";
            public static readonly string BR_ZapiszZmianeDostepuFirmy = "[dbo].[BR_ZapiszZmianeDostepuFirmy]";
            public static readonly string BR_ZapiszZmianeDanychUzytkownika = "[dbo].[BR_ZapiszZmianeDanychUzytkownika]";
        }

        /// <summary>
        /// Holder for the singleton: the static field initializer constructs the one instance, and
        /// the runtime runs that initializer at most once.
        /// </summary>
        private class FirmAndUserOnlineLogicScriptCallerSingletonChild
        {
            #region Properties

            /// <summary>
            /// Parent singleton instance
            /// </summary>
            internal static readonly FirmAndUserOnlineLogicScriptCaller ParentSingletonInstance = new FirmAndUserOnlineLogicScriptCaller();

            #endregion

            #region Constructors

            /// <summary>
            /// The private constructor keeps the holder from being instantiated; only its static
            /// field is used.
            /// </summary>
            private FirmAndUserOnlineLogicScriptCallerSingletonChild()
            {
            }

            #endregion
        }
        #endregion
    }
}
