/*
 * Keeps one shared instance that runs the settings stored procedures against the common database
 * connection. SelectParameters returns a DataTable for an optional code filter. SaveParameter
 * picks one of two save procedures, sends code, name and value, and judges success by an output
 * row count. On success it writes a newly returned ID back into the caller's Parameter object, so
 * callers see the change on the object they passed in.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess
{
    /// <summary>
    /// Reads and saves named application settings through stored procedures.
    /// </summary>
    public class ParameterLogicScriptCaller
        : MsSqlScriptCaller
    {
        #region Instance

        public static ParameterLogicScriptCaller Instance
        {
            get { return ParameterLogicScriptCallerSingletonChild.ParentSingletonInstance; }
        }

        /// <summary>
        /// Lazy, thread-safe singleton holder; the instance is created on first use of Instance.
        /// </summary>
        private class ParameterLogicScriptCallerSingletonChild
        {
            private ParameterLogicScriptCallerSingletonChild()
            {
            }

            internal static readonly ParameterLogicScriptCaller ParentSingletonInstance = new ParameterLogicScriptCaller();
        }


        /// <summary>
        /// Protected so other classes cannot construct it directly while subclasses still can; the
        /// nested holder's field supplies the shared instance.
        /// </summary>
        protected ParameterLogicScriptCaller()
        {
        }

        #endregion Instance

        #region Scripts

        private static class ScriptNames
        {
            /// <summary>
            /// Procedure names include schema and brackets and are passed as-is to the SPU helpers.
            /// </summary>
            public static readonly String BR_PobierzParametry = "[dbo].[BR_PobierzParametry]";
            public static readonly String BR_ZapiszParametr = "[dbo].[BR_ZapiszParametr]";
            public static readonly String BR_ZapiszParametrJezeliNieIstnieje = "[dbo].[BR_ZapiszParametrJezeliNieIstnieje]";
        }

        #endregion Scripts

        #region SelectParameters

        public DataTable SelectParameters()
        {
            // Null is sent as @KOD, so how a missing code is treated is left to the procedure.
            return SelectParameters(null);
        }

        public DataTable SelectParameters(String code)
        {
            return
                GetDataTableBySpu(
                    CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzParametry,
                    command =>
                    {
                        // Uses the same NVarChar 128 width that SaveParameter uses for @KOD.
                        AddParameter(command, "@KOD", SqlDbType.NVarChar, 128, code);
                    },
                    errorCaption: "Błąd pobrania parametrów");
        }

        #endregion

        #region SaveParameter

        /// <summary>
        /// Saves a setting and returns true only when exactly one row was written; with
        /// saveIfNotExists a different procedure is used so an existing row is not overwritten.
        /// </summary>
        public bool SaveParameter(Parameter parameter, bool saveIfNotExists)
        {
            // Captured and set inside the nested lambdas; it stays false unless the row-count
            // check passes.
            bool successful = false;

            try
            {
                DoActionOnConfigurationSqlConnection(
                    CommonDatabaseConnectionConfiguration.Instance,
                    connection =>
                    {
                        String scriptName;
                        // True picks the insert-only procedure, false the plain save procedure.
                        if (saveIfNotExists)
                            scriptName = ScriptNames.BR_ZapiszParametrJezeliNieIstnieje;
                        else
                            scriptName = ScriptNames.BR_ZapiszParametr;

                        DoSpuActionOnSqlCommand(
                            scriptName, connection,
                            command =>
                            {
                                // The new ID comes back through this output parameter;
                                // parameter.ParameterID is not sent in.
                                SqlParameter lParameterIDOutParameter = AddParameter(command, "@ID_PARAMETRU", SqlDbType.Int, ParameterDirection.Output);
                                AddParameter(command, "@KOD", SqlDbType.NVarChar, 128, parameter.Code);
                                AddParameter(command, "@NAZWA", SqlDbType.NVarChar, 128, parameter.Name);
                                AddParameter(command, "@WARTOSC", SqlDbType.NVarChar, 2000, parameter.Value);

                                // The null value leaves the output empty until the procedure sets
                                // it.
                                SqlParameter lCountOutParameter = AddParameter(command, "@LICZBA_WIERSZY", SqlDbType.Int, ParameterDirection.Output, null);

                                ExecuteNonQuery(command);

                                // A database null or missing output becomes a null int here.
                                int? lCount = GetNullableStructValue<int>(lCountOutParameter.Value);

                                // Worked cases: a count of 1 gives true; 0, 2 or a null count
                                // (treated as 0) all give false.
                                successful = (lCount ?? 0) == 1;

                                // The ID is copied only for a parameter that had none, and only on
                                // success, so a known ID is kept.
                                if (successful && parameter.ParameterID == null)
                                {
                                    parameter.ParameterID = GetNullableStructValue<int>(lParameterIDOutParameter.Value);
                                }
                            });
                    });
            }
            catch (Exception exception)
            {
                // Exceptions are not rethrown here, so the method goes on to return the current
                // value of successful.
                HandleScriptException(exception, "Błąd zapisania parametru");
            }

            return successful;
        }

        #endregion
    }
}
