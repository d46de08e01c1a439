/*
 * A singleton data-access class that runs SFTP agent work through SQL Server stored procedures,
 * using the connection, command and parameter helpers of MsSqlScriptCaller.
 * RunSFTPServiceAgentStep drives the flow: it first calls ZaplanujRealizacjeZadan for a server,
 * and only when that returns true does it loop, claiming one task at a time through
 * RozpocznijRealizacjeKolejnegoZadania. Each claimed task is passed to ServiceAction.DoAction, and
 * its outcome is written back through ZapiszStatusWykonaniaPotwierdzeniaRealizacjiZadania. The
 * loop ends when the stop event is signalled or when no task comes back. Every procedure uses the
 * connection configuration from CommonDatabaseConnectionConfiguration.Instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using PELSANIA.RALSAVEL.OMS.Common.Helpers;

using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess
{
    public class SFTPServiceAgentLogicScriptCaller
        : MsSqlScriptCaller
    {
        #region Instance

        /// <summary>
        /// Gives the one shared instance, which is created in the nested class's static field the
        /// first time that class is used.
        /// </summary>
        public static SFTPServiceAgentLogicScriptCaller Instance
        {
            get { return SFTPServiceAgentLogicScriptCallerSingletonChild.ParentSingletonInstance; }
        }

        /// <summary>
        /// Has a private constructor and is never instantiated; it exists only to hold the static
        /// field behind Instance.
        /// </summary>
        private class SFTPServiceAgentLogicScriptCallerSingletonChild
        {
            private SFTPServiceAgentLogicScriptCallerSingletonChild()
            {
            }

            internal static readonly SFTPServiceAgentLogicScriptCaller ParentSingletonInstance = new SFTPServiceAgentLogicScriptCaller();
        }

        /// <summary>
        /// Protected, so outside code reaches this class only through Instance, while derived
        /// classes can still construct it.
        /// </summary>
        protected SFTPServiceAgentLogicScriptCaller()
        {
        }

        #endregion

        #region Scripts

        private static class ScriptNames
        {
            public static readonly String BR_PobierzPotwierdzeniaRealizacjiZadan = "[dbo].[BR_PobierzPotwierdzeniaRealizacjiZadan]";
            public static readonly String BR_ZaplanujRealizacjeZadan = "[dbo].[BR_ZaplanujRealizacjeZadan]";
            public static readonly String BR_RozpocznijRealizacjeKolejnegoZadania = "[dbo].[BR_RozpocznijRealizacjeKolejnegoZadania]";
            public static readonly String BR_ZapiszStatusWykonaniaPotwierdzeniaRealizacjiZadania = "[dbo].[BR_ZapiszStatusWykonaniaPotwierdzeniaRealizacjiZadania]";
            public static readonly String BR_PobierzParametryDoRealizacjiZadania = "[dbo].[BR_PobierzParametryDoRealizacjiZadania]";
        }

        #endregion

        #region PobierzPotwierdzeniaRealizacjiZadań

        /// <summary>
        /// Passes the nullable firm ID straight into the parameter and returns whatever table
        /// GetDataTableBySpu builds, with the caption used for its error reporting.
        /// </summary>
        public DataTable PobierzPotwierdzeniaRealizacjiZadan(int? sftpFirmID)
        {
            return
                GetDataTableBySpu(
                    CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzPotwierdzeniaRealizacjiZadan,
                    command =>
                    {
                        AddParameter(command, "@ID_FIRMY_SFTP", SqlDbType.Int, sftpFirmID);
                    },
                    errorCaption: "Błąd pobrania potwierdzeń realizacji zdarzeń");
        }

        #endregion

        #region RunSFTPServiceAgentStep

        public void RunSFTPServiceAgentStep(System.Threading.ManualResetEvent stopEvent, int serverID)
        {
            // Milliseconds, because WaitOne(int) takes its timeout in milliseconds; each pass of
            // the loop pauses 5 ms before claiming the next task.
            var sleepInterval = 5;

            // When planning fails, no task is claimed and the method returns at once.
            if (ZaplanujRealizacjeZadan(serverID))
            {
                // WaitOne returns true as soon as the stop event is set, which ends the loop
                // before another task is claimed.
                while (!stopEvent.WaitOne(sleepInterval))
                {
                    SFTPServiceAgentTask task = RozpocznijRealizacjeKolejnegoZadania(serverID);

                    // A null task means the claim did not return exactly one row, or it threw, so
                    // the loop treats this as no more work.
                    if (task == null) break;

                    // Without a confirmation ID no status can be saved, so the task is only logged
                    // and the loop goes on to the next one.
                    if (task.TaskConfirmationID != null)
                    {
                        // DoAction runs only when both IDs are present; a task missing either one
                        // is saved as failed without being run.
                        if (task.ScheduleItemID != null && task.SftpFirmID != null)
                        {
                            if (ServiceAction.DoAction(task))
                            {
                                ZapiszStatusWykonaniaPotwierdzeniaRealizacjiZadania(task.TaskConfirmationID.Value, TaskConfirmationStatusCodes.SWZ_WYKONANE_SUKCES, true, "Poprawnie zakończone.");
                            }
                            else
                            {
                                // The task's own ErrorMessage becomes the stored description of
                                // the failure.
                                ZapiszStatusWykonaniaPotwierdzeniaRealizacjiZadania(task.TaskConfirmationID.Value, TaskConfirmationStatusCodes.SWZ_WYKONANE_BLAD, true, task.ErrorMessage);
                            }
                        }
                        else
                        {
                            ZapiszStatusWykonaniaPotwierdzeniaRealizacjiZadania(task.TaskConfirmationID.Value, TaskConfirmationStatusCodes.SWZ_WYKONANE_BLAD, true, "Błąd pobrania numeru zadania.");
                        }
                    }
                    else
                    {
                        LogEx.Instance.LogError(null, "Błąd rozpoczęcia realizacji zadania dla serwera o ID {0}.", serverID);
                    }
                }
            }
        }

        #endregion

        #region ZaplanujRealizacjeZadań

        public bool ZaplanujRealizacjeZadan(int serverID)
        {
            bool successful = false;

            try
            {
                // The flag is set inside the innermost callback, only after ExecuteNonQuery
                // returns without throwing.
                DoActionOnConfigurationSqlConnection(
                    CommonDatabaseConnectionConfiguration.Instance,
                    connection =>
                    {
                        DoSpuActionOnSqlCommand(
                            ScriptNames.BR_ZaplanujRealizacjeZadan, connection,
                            command =>
                            {
                                AddParameter(command, "@ID_SERWERA_BAZY_DANYCH", SqlDbType.Int, serverID);

                                ExecuteNonQuery(command);

                                successful = true;
                            });
                    });
            }
            catch (Exception exception)
            {
                // If HandleScriptException returns normally, the method returns false, because the
                // flag was never set.
                HandleScriptException(exception, String.Format("Błąd zaplanowania realizacji zadań dla serwera bazy danych o ID {0}.", serverID));
            }

            return successful;
        }

        #endregion

        #region RozpocznijRealizacjeKolejnegoZadania

        public SFTPServiceAgentTask RozpocznijRealizacjeKolejnegoZadania(int serverID)
        {
            SFTPServiceAgentTask task = null;

            try
            {
                DataTable dataTable =
                    GetDataTableBySpu(
                        CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_RozpocznijRealizacjeKolejnegoZadania,
                        command =>
                        {
                            AddParameter(command, "@ID_SERWERA_BAZY_DANYCH", SqlDbType.Int, serverID);
                        },
                        errorCaption: String.Format("Błąd pobrania danych dla rozpoczęcia realizacji zadania dla serwera bazy danych o ID {0}.", serverID));

                // Anything other than exactly one row, for example zero rows when nothing is
                // pending, leaves task null.
                if (dataTable != null && dataTable.Rows.Count == 1)
                {
                    task = new SFTPServiceAgentTask(dataTable.Rows[0]);
                }
            }
            catch (Exception exception)
            {
                HandleScriptException(exception, String.Format("Błąd rozpoczęcia realizacji zadania dla serwera bazy danych o ID {0}.", serverID));
            }

            return task;
        }
        #endregion

        #region ZapiszStatusWykonaniaPotwierdzeniaRealizacjiZadania

        public bool ZapiszStatusWykonaniaPotwierdzeniaRealizacjiZadania(int taskConfirmationID, String taskConfirmationStatusCode, Boolean setCompletionEndMoment, String completionDescription)
        {
            bool successful = false;

            try
            {
                DoActionOnConfigurationSqlConnection(
                    CommonDatabaseConnectionConfiguration.Instance,
                    connection =>
                    {
                        DoSpuActionOnSqlCommand(
                            ScriptNames.BR_ZapiszStatusWykonaniaPotwierdzeniaRealizacjiZadania, connection,
                            command =>
                                {
                                    AddParameter(command, "@ID_POTWIERDZENIA_REALIZACJI_ZADANIA", SqlDbType.Int, taskConfirmationID);
                                    AddParameter(command, "@KOD_STATUSU_WYKONANIA_ZADANIA", SqlDbType.NVarChar, 128, taskConfirmationStatusCode);
                                    AddParameter(command, "@USTAW_MOMENT_ZAKONCZENIA_REALIZACJI", SqlDbType.Bit, setCompletionEndMoment);
                                    AddParameter(command, "@OPIS_REALIZACJI", SqlDbType.VarChar, 2000, completionDescription);

                                    // The procedure reports the affected row count through this
                                    // output parameter; it is read only after the command has run.
                                    SqlParameter lCountOutParameter = AddParameter(command, "@LICZBA_WIERSZY", SqlDbType.Int, ParameterDirection.Output, null);

                                    ExecuteNonQuery(command);

                                    int? lCount = GetNullableStructValue<int>(lCountOutParameter.Value);

                                    // Success needs a count of exactly 1: a null output becomes 0
                                    // and gives false, and so does a count of 2.
                                    successful = (lCount ?? 0) == 1;
                                });
                    });
            }
            catch (Exception exception)
            {
                HandleScriptException(exception, "Błąd zapisania statusu wykonania potwierdzenia realizacji zadania");
            }

            return successful;
        }

        #endregion
    }
}
