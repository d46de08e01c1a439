/*
 * Runs the stored procedures listed in ScriptNames for scheduled transfer tasks: reading,
 * inserting, updating, deleting and running tasks, reading and assigning document types, and
 * reading export settings. Task procedures and task-to-type assignments run on
 * CommonDatabaseConnectionConfiguration.Instance. Document-type lists, additional information,
 * auto-booking, export parameters and the newest transaction run on a database built from the
 * server and database names the caller passes. Short calls pass a lambda that adds parameters to
 * MsSqlScriptCaller helpers such as GetDataTableBySpu, while the task insert and update and the
 * calls with output parameters build SqlCommand objects by hand. Saving an assignment runs from
 * the public SaveDokumenty through the protected list loop to SaveDokument, which picks the
 * financial, sales or warehouse save method by RodzajTypowDokumentu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using System.Xml;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess
{
    /// <summary>
    /// Data access for scheduled transfer tasks. Each public method calls one stored procedure
    /// named in ScriptNames. Task data goes to the common database. Document types, auto-booking
    /// and export settings go to the server and database the caller names.
    /// </summary>
    public class ScheduleLogicScriptCaller : MsSqlScriptCaller
    {
        #region Properties

        /// <summary>
        /// The instance is built on first read of this property. The nested class's static
        /// initializer creates it, and the CLR runs that initializer once, so the instance is never
        /// built twice, even under concurrent first access.
        /// </summary>
        public static ScheduleLogicScriptCaller Instance { get { return ScheduleLogicScriptCallerSingletonChild.ParentSingletonInstance; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Protected so that outside code reaches this class only through Instance.
        /// </summary>
        protected ScheduleLogicScriptCaller() { }

        #endregion

        /// <summary>
        /// A separate holder class, so that creating the instance waits until Instance is first
        /// read rather than happening when the outer type is touched.
        /// </summary>
        private class ScheduleLogicScriptCallerSingletonChild
        {
            /// <summary>
            /// The holder is never instantiated; only its static field is read, through the outer
            /// Instance property.
            /// </summary>
            private ScheduleLogicScriptCallerSingletonChild() { }

            /// <summary>
            /// The nested class can call the outer protected constructor because it is declared
            /// inside that type. With no static constructor here, the C# rules allow this
            /// initializer to run at any point before the field is first read, not exactly at that
            /// read, but it still runs only once per application domain.
            /// </summary>
            internal static readonly ScheduleLogicScriptCaller ParentSingletonInstance = new ScheduleLogicScriptCaller();
        }

        /// <summary>
        /// Stored procedure names. Every call in this class runs with CommandType.StoredProcedure,
        /// so each string must name an existing procedure in the target database.
        /// </summary>
        private static class ScriptNames
        {
            /// <summary>
            /// Every name is schema-qualified and bracket-quoted, so the procedure is looked up in
            /// dbo whatever the login's default schema is. SqlClient places the text as it stands
            /// into the call it builds for CommandType.StoredProcedure.
            /// </summary>
            public static readonly string BR_PobierzZadanie = "[dbo].[BR_PobierzZadanie]";
            public static readonly string BR_ZapiszZadanie = "[dbo].[BR_ZapiszZadanie]";
            public static readonly string BR_ModyfikujZadanie = "[dbo].[BR_ModyfikujZadanie]";
            public static readonly string BR_PobierzZadania = "[dbo].[BR_PobierzZadania]";
            public static readonly string BR_UsunZadanie = "[dbo].[BR_UsunZadanie]";
            /// <summary>
            /// These three type-list procedures are called with a caller-supplied server and
            /// database. The BR_PobierzListe... and BR_ZapiszTyp... procedures below are always
            /// called on the common database.
            /// </summary>
            public static readonly string BR_PobierzTypyDokumentuHandlowego = "[dbo].[BR_PobierzTypyDokumentuHandlowego]";
            public static readonly string BR_PobierzTypyDokumentuFinansowego = "[dbo].[BR_PobierzTypyDokumentuFinansowego]";
            public static readonly string BR_PobierzTypyDokumentuMagazynowego = "[dbo].[BR_PobierzTypyDokumentuMagazynowego]";
            public static readonly string BR_ModyfikujInformacjeDodatkowe = "[dbo].[BR_ModyfikujInformacjeDodatkowe]";
            public static readonly string BR_PobierzInformacjeDodatkowe = "[dbo].[BR_PobierzInformacjeDodatkowe]";
            public static readonly string BR_PobierzListeTypowDokumentowHandlowychTransferowanych = "[dbo].[BR_PobierzListeTypowDokumentowHandlowychTransferowanych]";
            public static readonly string BR_PobierzListeTypowDokumentowFinansowychTransferowanych = "[dbo].[BR_PobierzListeTypowDokumentowFinansowychTransferowanych]";
            public static readonly string BR_PobierzListeTypowDokumentowMagazynowychTransferowanych = "[dbo].[BR_PobierzListeTypowDokumentowMagazynowychTransferowanych]";
            public static readonly string BR_ZapiszTypDokumentuFinansowegoTransferowanego = "[dbo].[BR_ZapiszTypDokumentuFinansowegoTransferowanego]";
            public static readonly string BR_ZapiszTypDokumentuHandlowegoTransferowanego = "[dbo].[BR_ZapiszTypDokumentuHandlowegoTransferowanego]";
            public static readonly string BR_ZapiszTypDokumentuMagazynowegoTransferowanego = "[dbo].[BR_ZapiszTypDokumentuMagazynowegoTransferowanego]";

            /// <summary>
            /// Run by DokumentyDoAutoKsiegowania on the database the caller names. It is the only
            /// name here with this prefix; the others start with BR_.
            /// </summary>
            public static readonly string RM_DokumentyDoAutoKsiegowania = "[dbo].[RM_DokumentyDoAutoKsiegowania]";

            /// <summary>
            /// Run by ParametryExprotuXML, which reads the result from an Xml output parameter, not
            /// a result set. The string must keep the procedure's exact spelling, and the method
            /// name uses the same spelling.
            /// </summary>
            public static readonly string BR_ParametryExprotuXML = "[dbo].[BR_ParametryExprotuXML]";

            public static readonly string BR_PobierzNajnowszaTransakcjeDlaZrodlaDanych = "[dbo].[BR_PobierzNajnowszaTransakcjeDlaZrodlaDanych]";

            /// <summary>
            /// Called on the common database by WykonajZadanieNaZyczenieUrzytkownika with a single
            /// task id.
            /// </summary>
            public static readonly string BR_WykonajZadanieNaZyczenieUrzytkownika = "[dbo].[BR_WykonajZadanieNaZyczenieUrzytkownika]";
        }

        /// <summary>
        /// Reads one task from the common database. A null ID reaches the procedure as a missing or
        /// null parameter, depending on how AddParameter handles null.
        /// </summary>
        public DataTable PobierzZadanie(int? scheduleItemID)
        {
            // The base helper gets a connection configuration, the procedure name, a callback that
            // adds parameters to the command it prepares, and a message string of the same kind
            // the methods below pass to HandleScriptException. What it returns on an error is
            // decided by that helper.
            return GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzZadanie,
                command =>
                {
                    // The name @ID_ZADANIA is the same one the delete, update and type-list
                    // procedures take for the task id. BR_WykonajZadanieNaZyczenieUrzytkownika is
                    // the exception and takes @IdZadania.
                    AddParameter(command, "@ID_ZADANIA", SqlDbType.Int, scheduleItemID);
                },
                "Błąd pobrania zadania harmonogramu");
        }

        /// <summary>
        /// Reads additional information for an office from the given server and database, not from
        /// the common one.
        /// </summary>
        public DataTable BR_PobierzInformacjeDodatkowe(string serverName, string dataBaseName, int? IdOffice)
        {
            // This overload of GetDataTableBySpu takes the server and database names instead of a
            // configuration object. The same office id can therefore return different rows
            // depending on which database the caller names.
            return GetDataTableBySpu(serverName, dataBaseName, ScriptNames.BR_PobierzInformacjeDodatkowe,
                command =>
                {
                    AddParameter(command, "@Id_biura", SqlDbType.Int, IdOffice);
                },
                "Błąd pobrania informacji dodatkowych");
        }

        /// <summary>
        /// Sends the text as VarChar. Characters outside the database code page may not survive the
        /// conversion.
        /// </summary>
        public DataTable BR_ModyfikujInformacjeDodatkowe(string serverName, string dataBaseName, string AdditionalInfo)
        {
            // This modifying call goes through the reading helper, so the caller gets back
            // whatever result set the procedure selects after its change.
            return GetDataTableBySpu(serverName, dataBaseName, ScriptNames.BR_ModyfikujInformacjeDodatkowe,
                command =>
                {
                    // Only the text is passed, with no office or firm id. Which rows change is
                    // decided inside the procedure for the database named by serverName and
                    // dataBaseName.
                    AddParameter(command, "@Info_dodatkowe", SqlDbType.VarChar, AdditionalInfo);
                },
                "Błąd pobrania typów dokumentów magazynowego");
        }

        /// <summary>
        /// Asks the common database to run the given task now, outside its schedule.
        /// </summary>
        public DataTable WykonajZadanieNaZyczenieUrzytkownika(int? scheduleItemId)
        {
            // The method returns the procedure's result set. It neither waits for nor reports the
            // task's own outcome beyond what that result set contains.
            return GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_WykonajZadanieNaZyczenieUrzytkownika,
                command =>
                {
                    // This procedure takes the task id as @IdZadania, not @ID_ZADANIA. Each name
                    // must match its own procedure.
                    AddParameter(command, "@IdZadania", SqlDbType.Int, scheduleItemId);
                },
                "Błąd wykonania zadania na życzenie użytkownka");
        }

        /// <summary>
        /// Inserts a task and returns the ID_ZADANIA value from the first row the procedure
        /// returns. The day and week flags are ints passed as they are; this method does not check
        /// their range.
        /// </summary>
        public int? ZapiszZadanie(
            string nazwa_zadania,
            int? sftpFirmID,
            int id_rodzaju_harmonogramu,
            DateTime data_uruchomienia_jeden_raz,
            DateTime czas_uruchomienia_jeden_raz,
            int id_czestotliwosci_harmonogramu,
            int? wykonaj_co_tyle_dni,
            int id_czestotliwosci_dziennej_harmonogramu,
            DateTime? czas_uruchomienia_godzina,
            int? wykonaj_co_tyle_godzin,
            DateTime? start_godzina,
            DateTime? stop_godzina,
            int? wykonaj_co_tyle_tygodni,
            int uruchom_w_poniedzialek,
            int uruchom_w_wtorek,
            int uruchom_w_srode,
            int uruchom_w_czwartek,
            int uruchom_w_piatek,
            int uruchom_w_sobote,
            int uruchom_w_niedziele,
            int? wykonaj_co_tyle_miesiecy,
            int? numer_dnia_w_miesiacu,
            DateTime? okres_aktywnosci_poczatek,
            DateTime? okres_aktywnosci_koniec,
            bool zadanie_aktywne,
            int eksportowac_dokumenty_nie_starsze_jak_x_dni,
            int eksportowac_dokumenty_zaksiegowane,
            int eksportowac_dokumenty_zablokowane,
            int czy_w_pierwszy_tydzien,
            int czy_w_drugi_tydzien,
            int czy_w_trzeci_tydzien,
            int czy_w_czwarty_tydzien,
            int czy_w_ostatni_tydzien,
            int czy_exportowac_kupy)
        {
            // Stays null when the returned row has a null ID_ZADANIA.
            int? toReturn = null;

            // The connection is disposed when the block ends, including when an exception is
            // thrown.
            using (SqlConnection connection = CommonDatabaseConnectionConfiguration.Instance.CreateConnection())
            {
                // ExecuteReader below needs an open connection, and no Open call appears in this
                // method. It therefore relies on CreateConnection returning a connection that is
                // already open.
                SqlCommand scriptCommand = new SqlCommand();

                scriptCommand.Connection = connection;
                // CommandText holds only the procedure name. With CommandType.StoredProcedure,
                // SqlClient builds the call and binds the parameters itself, so no SQL text is put
                // together here.
                scriptCommand.CommandText = ScriptNames.BR_ZapiszZadanie;
                scriptCommand.CommandType = CommandType.StoredProcedure;

                // With CommandType.StoredProcedure, SqlClient matches parameters by name, so each
                // name must be spelled exactly as the procedure declares it. The order of the Add
                // calls does not matter.
                SqlParameter nazwa_zadaniaParam = new SqlParameter();
                nazwa_zadaniaParam.ParameterName = "@NAZWA_ZADANIA";
                // No Size is set, so SqlClient takes the length from the string itself. A name
                // longer than the procedure's declared varchar length is cut by the server without
                // an error.
                nazwa_zadaniaParam.SqlDbType = SqlDbType.VarChar;
                nazwa_zadaniaParam.Value = nazwa_zadania;

                SqlParameter id_firmy_sftpParam = new SqlParameter();
                id_firmy_sftpParam.ParameterName = "@ID_FIRMY_SFTP";
                id_firmy_sftpParam.SqlDbType = SqlDbType.Int;
                // A null int? is boxed to null, not DBNull.Value. SqlClient does not send a
                // parameter whose Value is null, so the procedure's own default applies, or the
                // call fails if it has none. The other nullable arguments below behave the same
                // way.
                id_firmy_sftpParam.Value = sftpFirmID;

                SqlParameter id_rodzaju_harmonogramuParam = new SqlParameter();
                id_rodzaju_harmonogramuParam.ParameterName = "@ID_RODZAJU_HARMONOGRAMU";
                id_rodzaju_harmonogramuParam.SqlDbType = SqlDbType.Int;
                // A plain int is always sent, so 0 reaches the procedure as the value 0. Only the
                // int? arguments can go missing when null.
                id_rodzaju_harmonogramuParam.Value = id_rodzaju_harmonogramu;

                SqlParameter data_uruchomienia_jeden_razParam = new SqlParameter();
                data_uruchomienia_jeden_razParam.ParameterName = "@DATA_URUCHOMIENIA_JEDEN_RAZ";
                data_uruchomienia_jeden_razParam.SqlDbType = SqlDbType.DateTime;
                // Non-nullable DateTime values are always sent. A value earlier than SQL
                // datetime's minimum year, 1753, such as DateTime.MinValue, fails on execution.
                data_uruchomienia_jeden_razParam.Value = data_uruchomienia_jeden_raz;

                SqlParameter czas_uruchomienia_jeden_razParam = new SqlParameter();
                czas_uruchomienia_jeden_razParam.ParameterName = "@CZAS_URUCHOMIENIA_JEDEN_RAZ";
                czas_uruchomienia_jeden_razParam.SqlDbType = SqlDbType.DateTime;
                // The one-off date and the one-off time arrive as two separate full DateTime
                // values. This method does not combine them and does not drop the date part of the
                // time argument.
                czas_uruchomienia_jeden_razParam.Value = czas_uruchomienia_jeden_raz;

                SqlParameter id_czestotliwosci_harmonogramuParam = new SqlParameter();
                id_czestotliwosci_harmonogramuParam.ParameterName = "@ID_CZESTOTLIWOSCI_HARMONOGRAMU";
                id_czestotliwosci_harmonogramuParam.SqlDbType = SqlDbType.Int;
                id_czestotliwosci_harmonogramuParam.Value = id_czestotliwosci_harmonogramu;

                SqlParameter wykonaj_co_tyle_dniParam = new SqlParameter();
                wykonaj_co_tyle_dniParam.ParameterName = "@WYKONAJ_CO_TYLE_DNI";
                wykonaj_co_tyle_dniParam.SqlDbType = SqlDbType.Int;
                wykonaj_co_tyle_dniParam.Value = wykonaj_co_tyle_dni;

                SqlParameter id_czestotliwosci_dziennej_harmonogramuParam = new SqlParameter();
                id_czestotliwosci_dziennej_harmonogramuParam.ParameterName = "@ID_CZESTOTLIWOSCI_DZIENNEJ_HARMONOGRAMU";
                id_czestotliwosci_dziennej_harmonogramuParam.SqlDbType = SqlDbType.Int;
                id_czestotliwosci_dziennej_harmonogramuParam.Value = id_czestotliwosci_dziennej_harmonogramu;

                SqlParameter czas_uruchomienia_godzinaParam = new SqlParameter();
                czas_uruchomienia_godzinaParam.ParameterName = "@CZAS_URUCHOMIENIA_GODZINA";
                czas_uruchomienia_godzinaParam.SqlDbType = SqlDbType.DateTime;
                czas_uruchomienia_godzinaParam.Value = czas_uruchomienia_godzina;

                SqlParameter wykonaj_co_tyle_godzinParam = new SqlParameter();
                wykonaj_co_tyle_godzinParam.ParameterName = "@WYKONAJ_CO_TYLE_GODZIN";
                wykonaj_co_tyle_godzinParam.SqlDbType = SqlDbType.Int;
                wykonaj_co_tyle_godzinParam.Value = wykonaj_co_tyle_godzin;

                SqlParameter start_godzinaParam = new SqlParameter();
                start_godzinaParam.ParameterName = "@START_GODZINA";
                start_godzinaParam.SqlDbType = SqlDbType.DateTime;
                // SQL datetime stores time in steps of about 3 ms, so fractions of a second are
                // rounded to .000, .003 or .007. For example, 10:00:00.001 is stored as
                // 10:00:00.000.
                start_godzinaParam.Value = start_godzina;

                SqlParameter stop_godzinaParam = new SqlParameter();
                stop_godzinaParam.ParameterName = "@STOP_GODZINA";
                stop_godzinaParam.SqlDbType = SqlDbType.DateTime;
                // Nothing here checks that the start hour comes before the stop hour. Any pair,
                // including equal values or a reversed pair, is passed on as given.
                stop_godzinaParam.Value = stop_godzina;

                SqlParameter wykonaj_co_tyle_tygodniParam = new SqlParameter();
                wykonaj_co_tyle_tygodniParam.ParameterName = "@WYKONAJ_CO_TYLE_TYGODNI";
                wykonaj_co_tyle_tygodniParam.SqlDbType = SqlDbType.Int;
                wykonaj_co_tyle_tygodniParam.Value = wykonaj_co_tyle_tygodni;

                SqlParameter uruchom_w_poniedzialekParam = new SqlParameter();
                uruchom_w_poniedzialekParam.ParameterName = "@URUCHOM_W_PONIEDZIALEK";
                uruchom_w_poniedzialekParam.SqlDbType = SqlDbType.Int;
                uruchom_w_poniedzialekParam.Value = uruchom_w_poniedzialek;

                SqlParameter uruchom_w_wtorekParam = new SqlParameter();
                uruchom_w_wtorekParam.ParameterName = "@URUCHOM_W_WTOREK";
                uruchom_w_wtorekParam.SqlDbType = SqlDbType.Int;
                uruchom_w_wtorekParam.Value = uruchom_w_wtorek;

                SqlParameter uruchom_w_srodeParam = new SqlParameter();
                uruchom_w_srodeParam.ParameterName = "@URUCHOM_W_SRODE";
                uruchom_w_srodeParam.SqlDbType = SqlDbType.Int;
                uruchom_w_srodeParam.Value = uruchom_w_srode;

                SqlParameter uruchom_w_czwartekParam = new SqlParameter();
                uruchom_w_czwartekParam.ParameterName = "@URUCHOM_W_CZWARTEK";
                uruchom_w_czwartekParam.SqlDbType = SqlDbType.Int;
                uruchom_w_czwartekParam.Value = uruchom_w_czwartek;

                SqlParameter uruchom_w_piatekParam = new SqlParameter();
                uruchom_w_piatekParam.ParameterName = "@URUCHOM_W_PIATEK";
                uruchom_w_piatekParam.SqlDbType = SqlDbType.Int;
                uruchom_w_piatekParam.Value = uruchom_w_piatek;

                // The local name differs from the parameter name. Only ParameterName is sent to
                // the server.
                SqlParameter uruchom_w_sobeteParam = new SqlParameter();
                uruchom_w_sobeteParam.ParameterName = "@URUCHOM_W_SOBOTE";
                uruchom_w_sobeteParam.SqlDbType = SqlDbType.Int;
                uruchom_w_sobeteParam.Value = uruchom_w_sobote;

                SqlParameter uruchom_w_niedzieleParam = new SqlParameter();
                uruchom_w_niedzieleParam.ParameterName = "@URUCHOM_W_NIEDZIELE";
                uruchom_w_niedzieleParam.SqlDbType = SqlDbType.Int;
                uruchom_w_niedzieleParam.Value = uruchom_w_niedziele;

                SqlParameter wykonaj_co_tyle_miesiecyParam = new SqlParameter();
                wykonaj_co_tyle_miesiecyParam.ParameterName = "@WYKONAJ_CO_TYLE_MIESIECY";
                wykonaj_co_tyle_miesiecyParam.SqlDbType = SqlDbType.Int;
                wykonaj_co_tyle_miesiecyParam.Value = wykonaj_co_tyle_miesiecy;

                SqlParameter numer_dnia_w_miesiacuParam = new SqlParameter();
                numer_dnia_w_miesiacuParam.ParameterName = "@NUMER_DNIA_W_MIESIACU";
                numer_dnia_w_miesiacuParam.SqlDbType = SqlDbType.Int;
                // The day-of-month number is not range-checked either. For example, 31 is sent
                // unchanged even for a schedule whose months are shorter.
                numer_dnia_w_miesiacuParam.Value = numer_dnia_w_miesiacu;

                SqlParameter okres_aktywnosci_poczatekParam = new SqlParameter();
                okres_aktywnosci_poczatekParam.ParameterName = "@OKRES_AKTYWNOSCI_POCZATEK";
                okres_aktywnosci_poczatekParam.SqlDbType = SqlDbType.DateTime;
                okres_aktywnosci_poczatekParam.Value = okres_aktywnosci_poczatek;

                SqlParameter okres_aktywnosci_koniecParam = new SqlParameter();
                okres_aktywnosci_koniecParam.ParameterName = "@OKRES_AKTYWNOSCI_KONIEC";
                okres_aktywnosci_koniecParam.SqlDbType = SqlDbType.DateTime;
                okres_aktywnosci_koniecParam.Value = okres_aktywnosci_koniec;

                SqlParameter zadanie_aktywneParam = new SqlParameter();
                zadanie_aktywneParam.ParameterName = "@ZADANIE_AKTYWNE";
                zadanie_aktywneParam.SqlDbType = SqlDbType.Bit;
                // The bool goes as Bit, while the other yes/no flags are ints.
                zadanie_aktywneParam.Value = zadanie_aktywne;
                
                SqlParameter eksportowac_dokumenty_nie_starsze_jak_x_dniParam = new SqlParameter();
                eksportowac_dokumenty_nie_starsze_jak_x_dniParam.ParameterName = "@EKSPORTOWAC_DOKUMENTY_NIE_STARSZE_JAK_X_DNI";
                eksportowac_dokumenty_nie_starsze_jak_x_dniParam.SqlDbType = SqlDbType.Int;
                // The day count is an int sent as given, so 0 or a negative number reaches the
                // procedure unchanged. How such values are treated is up to the procedure.
                eksportowac_dokumenty_nie_starsze_jak_x_dniParam.Value = eksportowac_dokumenty_nie_starsze_jak_x_dni;

                SqlParameter eksportowac_dokumenty_zaksiegowaneParam = new SqlParameter();
                eksportowac_dokumenty_zaksiegowaneParam.ParameterName = "@EKSPORTOWAC_DOKUMENTY_ZAKSIEGOWANE";
                eksportowac_dokumenty_zaksiegowaneParam.SqlDbType = SqlDbType.Int;
                eksportowac_dokumenty_zaksiegowaneParam.Value = eksportowac_dokumenty_zaksiegowane;

                SqlParameter eksportowac_dokumenty_zablokowaneParam = new SqlParameter();
                eksportowac_dokumenty_zablokowaneParam.ParameterName = "@EKSPORTOWAC_DOKUMENTY_ZABLOKOWANE";
                eksportowac_dokumenty_zablokowaneParam.SqlDbType = SqlDbType.Int;
                eksportowac_dokumenty_zablokowaneParam.Value = eksportowac_dokumenty_zablokowane;

                SqlParameter czy_w_pierwszy_tydzienParam = new SqlParameter();
                czy_w_pierwszy_tydzienParam.ParameterName = "@CZY_W_PIERWSZY_TYDZIEN";
                czy_w_pierwszy_tydzienParam.SqlDbType = SqlDbType.Int;
                czy_w_pierwszy_tydzienParam.Value = czy_w_pierwszy_tydzien;

                SqlParameter czy_w_drugi_tydzienParam = new SqlParameter();
                czy_w_drugi_tydzienParam.ParameterName = "@CZY_W_DRUGI_TYDZIEN";
                czy_w_drugi_tydzienParam.SqlDbType = SqlDbType.Int;
                czy_w_drugi_tydzienParam.Value = czy_w_drugi_tydzien;

                SqlParameter czy_w_trzeci_tydzienParam = new SqlParameter();
                czy_w_trzeci_tydzienParam.ParameterName = "@CZY_W_TRZECI_TYDZIEN";
                czy_w_trzeci_tydzienParam.SqlDbType = SqlDbType.Int;
                czy_w_trzeci_tydzienParam.Value = czy_w_trzeci_tydzien;

                SqlParameter czy_w_czwarty_tydzienParam = new SqlParameter();
                czy_w_czwarty_tydzienParam.ParameterName = "@CZY_W_CZWARTY_TYDZIEN";
                czy_w_czwarty_tydzienParam.SqlDbType = SqlDbType.Int;
                czy_w_czwarty_tydzienParam.Value = czy_w_czwarty_tydzien;

                SqlParameter czy_w_ostatni_tydzienParam = new SqlParameter();
                czy_w_ostatni_tydzienParam.ParameterName = "@CZY_W_OSTATNI_TYDZIEN";
                czy_w_ostatni_tydzienParam.SqlDbType = SqlDbType.Int;
                czy_w_ostatni_tydzienParam.Value = czy_w_ostatni_tydzien;


                SqlParameter czy_exportowac_kupyParam = new SqlParameter();
                czy_exportowac_kupyParam.ParameterName = "@CZY_EXPORTOWAC_KUPY";
                czy_exportowac_kupyParam.SqlDbType = SqlDbType.Int;
                czy_exportowac_kupyParam.Value = czy_exportowac_kupy;

                // All 34 parameters are added. A declared procedure parameter with no default that
                // is missing here fails the call, and so does an added name the procedure does not
                // declare. A SqlParameter can belong to only one collection, so adding one of
                // these objects a second time throws ArgumentException.
                scriptCommand.Parameters.Add(nazwa_zadaniaParam);
                scriptCommand.Parameters.Add(id_firmy_sftpParam);
                scriptCommand.Parameters.Add(id_rodzaju_harmonogramuParam);
                scriptCommand.Parameters.Add(data_uruchomienia_jeden_razParam);
                scriptCommand.Parameters.Add(czas_uruchomienia_jeden_razParam);
                scriptCommand.Parameters.Add(id_czestotliwosci_harmonogramuParam);
                scriptCommand.Parameters.Add(wykonaj_co_tyle_dniParam);
                scriptCommand.Parameters.Add(id_czestotliwosci_dziennej_harmonogramuParam);
                scriptCommand.Parameters.Add(czas_uruchomienia_godzinaParam);
                scriptCommand.Parameters.Add(wykonaj_co_tyle_godzinParam);
                scriptCommand.Parameters.Add(start_godzinaParam);
                scriptCommand.Parameters.Add(stop_godzinaParam);
                scriptCommand.Parameters.Add(wykonaj_co_tyle_tygodniParam);
                scriptCommand.Parameters.Add(uruchom_w_poniedzialekParam);
                scriptCommand.Parameters.Add(uruchom_w_wtorekParam);
                scriptCommand.Parameters.Add(uruchom_w_srodeParam);
                scriptCommand.Parameters.Add(uruchom_w_czwartekParam);
                scriptCommand.Parameters.Add(uruchom_w_piatekParam);
                scriptCommand.Parameters.Add(uruchom_w_sobeteParam);
                scriptCommand.Parameters.Add(uruchom_w_niedzieleParam);
                scriptCommand.Parameters.Add(wykonaj_co_tyle_miesiecyParam);
                scriptCommand.Parameters.Add(numer_dnia_w_miesiacuParam);
                scriptCommand.Parameters.Add(okres_aktywnosci_poczatekParam);
                scriptCommand.Parameters.Add(okres_aktywnosci_koniecParam);
                scriptCommand.Parameters.Add(zadanie_aktywneParam);
                scriptCommand.Parameters.Add(eksportowac_dokumenty_nie_starsze_jak_x_dniParam);
                scriptCommand.Parameters.Add(eksportowac_dokumenty_zaksiegowaneParam);
                scriptCommand.Parameters.Add(eksportowac_dokumenty_zablokowaneParam);
                scriptCommand.Parameters.Add(czy_w_pierwszy_tydzienParam);
                scriptCommand.Parameters.Add(czy_w_drugi_tydzienParam);
                scriptCommand.Parameters.Add(czy_w_trzeci_tydzienParam);
                scriptCommand.Parameters.Add(czy_w_czwarty_tydzienParam);
                scriptCommand.Parameters.Add(czy_w_ostatni_tydzienParam);
                scriptCommand.Parameters.Add(czy_exportowac_kupyParam);


                // The reader is consumed fully by Load. The procedure must return a result set
                // containing an ID_ZADANIA column.
                SqlDataReader reader = scriptCommand.ExecuteReader();
                DataTable result = new DataTable();
                result.Load(reader);

                // Rows[0] throws IndexOutOfRangeException if the procedure returns no rows. Any
                // rows after the first are ignored.
                var row = result.Rows[0];
                // A database null becomes a null int?.
                toReturn = MsSqlHelper.Instance.GetNullableStructValue<int>(row["ID_ZADANIA"]);
            }
            // This point is reached only after Rows[0] was read, so a call that returned no rows
            // has already thrown and never returns null for that reason. Null comes back only for
            // a database null in ID_ZADANIA.
            return toReturn;
        }


        /// <summary>
        /// Updates an existing task on the common database with the same fields ZapiszZadanie
        /// takes, plus the task id that chooses the row. The row count from ExecuteNonQuery is not
        /// used, so an id that matches no task gives no signal here.
        /// </summary>
        public void ModyfikujZadanie(
            int? scheduleItemID,
            string nazwa_zadania,
            int? sftpFirmID,
            int id_rodzaju_harmonogramu,
            DateTime data_uruchomienia_jeden_raz,
            DateTime czas_uruchomienia_jeden_raz,
            int id_czestotliwosci_harmonogramu,
            int? wykonaj_co_tyle_dni,
            int id_czestotliwosci_dziennej_harmonogramu,
            DateTime? czas_uruchomienia_godzina,
            int? wykonaj_co_tyle_godzin,
            DateTime? start_godzina,
            DateTime? stop_godzina,
            int? wykonaj_co_tyle_tygodni,
            int uruchom_w_poniedzialek,
            int uruchom_w_wtorek,
            int uruchom_w_srode,
            int uruchom_w_czwartek,
            int uruchom_w_piatek,
            int uruchom_w_sobote,
            int uruchom_w_niedziele,
            int? wykonaj_co_tyle_miesiecy,
            int? numer_dnia_w_miesiacu,
            DateTime? okres_aktywnosci_poczatek,
            DateTime? okres_aktywnosci_koniec,
            bool zadanie_aktywne,
            int eksportowac_dokumenty_nie_starsze_jak_x_dni,            
            int eksportowac_dokumenty_zaksiegowane,
            int eksportowac_dokumenty_zablokowane,
            int czy_w_pierwszy_tydzien,
            int czy_w_drugi_tydzien,
            int czy_w_trzeci_tydzien,
            int czy_w_czwarty_tydzien,
            int czy_w_ostatni_tydzien,
            int czy_exportowac_kupy   )
        {
            // As in ZapiszZadanie, the connection is disposed when the block ends. ExecuteNonQuery
            // below needs it to already be open when it arrives from CreateConnection.
            using (SqlConnection connection = CommonDatabaseConnectionConfiguration.Instance.CreateConnection())
            {
                SqlCommand scriptCommand = new SqlCommand();

                scriptCommand.Connection = connection;
                scriptCommand.CommandText = ScriptNames.BR_ModyfikujZadanie;
                scriptCommand.CommandType = CommandType.StoredProcedure;

                // The key goes first in the list only for readability, since binding is by name.
                SqlParameter id_zadaniaParam = new SqlParameter();
                id_zadaniaParam.ParameterName = "@ID_ZADANIA";
                id_zadaniaParam.SqlDbType = SqlDbType.Int;
                // Which task changes depends only on this id. A null id is not sent, so the
                // procedure uses its default or fails.
                id_zadaniaParam.Value = scheduleItemID;

                SqlParameter nazwa_zadaniaParam = new SqlParameter();
                nazwa_zadaniaParam.ParameterName = "@NAZWA_ZADANIA";
                nazwa_zadaniaParam.SqlDbType = SqlDbType.VarChar;
                nazwa_zadaniaParam.Value = nazwa_zadania;

                SqlParameter id_firmy_sftpParam = new SqlParameter();
                id_firmy_sftpParam.ParameterName = "@ID_FIRMY_SFTP";
                id_firmy_sftpParam.SqlDbType = SqlDbType.Int;
                id_firmy_sftpParam.Value = sftpFirmID;
                
                SqlParameter id_rodzaju_harmonogramuParam = new SqlParameter();
                id_rodzaju_harmonogramuParam.ParameterName = "@ID_RODZAJU_HARMONOGRAMU";
                id_rodzaju_harmonogramuParam.SqlDbType = SqlDbType.Int;
                id_rodzaju_harmonogramuParam.Value = id_rodzaju_harmonogramu;

                SqlParameter data_uruchomienia_jeden_razParam = new SqlParameter();
                data_uruchomienia_jeden_razParam.ParameterName = "@DATA_URUCHOMIENIA_JEDEN_RAZ";
                data_uruchomienia_jeden_razParam.SqlDbType = SqlDbType.DateTime;
                data_uruchomienia_jeden_razParam.Value = data_uruchomienia_jeden_raz;

                SqlParameter czas_uruchomienia_jeden_razParam = new SqlParameter();
                czas_uruchomienia_jeden_razParam.ParameterName = "@CZAS_URUCHOMIENIA_JEDEN_RAZ";
                czas_uruchomienia_jeden_razParam.SqlDbType = SqlDbType.DateTime;
                czas_uruchomienia_jeden_razParam.Value = czas_uruchomienia_jeden_raz;

                SqlParameter id_czestotliwosci_harmonogramuParam = new SqlParameter();
                id_czestotliwosci_harmonogramuParam.ParameterName = "@ID_CZESTOTLIWOSCI_HARMONOGRAMU";
                id_czestotliwosci_harmonogramuParam.SqlDbType = SqlDbType.Int;
                id_czestotliwosci_harmonogramuParam.Value = id_czestotliwosci_harmonogramu;

                SqlParameter wykonaj_co_tyle_dniParam = new SqlParameter();
                wykonaj_co_tyle_dniParam.ParameterName = "@WYKONAJ_CO_TYLE_DNI";
                wykonaj_co_tyle_dniParam.SqlDbType = SqlDbType.Int;
                wykonaj_co_tyle_dniParam.Value = wykonaj_co_tyle_dni;

                SqlParameter id_czestotliwosci_dziennej_harmonogramuParam = new SqlParameter();
                id_czestotliwosci_dziennej_harmonogramuParam.ParameterName = "@ID_CZESTOTLIWOSCI_DZIENNEJ_HARMONOGRAMU";
                id_czestotliwosci_dziennej_harmonogramuParam.SqlDbType = SqlDbType.Int;
                id_czestotliwosci_dziennej_harmonogramuParam.Value = id_czestotliwosci_dziennej_harmonogramu;

                SqlParameter czas_uruchomienia_godzinaParam = new SqlParameter();
                czas_uruchomienia_godzinaParam.ParameterName = "@CZAS_URUCHOMIENIA_GODZINA";
                czas_uruchomienia_godzinaParam.SqlDbType = SqlDbType.DateTime;
                czas_uruchomienia_godzinaParam.Value = czas_uruchomienia_godzina;

                SqlParameter wykonaj_co_tyle_godzinParam = new SqlParameter();
                wykonaj_co_tyle_godzinParam.ParameterName = "@WYKONAJ_CO_TYLE_GODZIN";
                wykonaj_co_tyle_godzinParam.SqlDbType = SqlDbType.Int;
                wykonaj_co_tyle_godzinParam.Value = wykonaj_co_tyle_godzin;

                SqlParameter start_godzinaParam = new SqlParameter();
                start_godzinaParam.ParameterName = "@START_GODZINA";
                start_godzinaParam.SqlDbType = SqlDbType.DateTime;
                start_godzinaParam.Value = start_godzina;

                SqlParameter stop_godzinaParam = new SqlParameter();
                stop_godzinaParam.ParameterName = "@STOP_GODZINA";
                stop_godzinaParam.SqlDbType = SqlDbType.DateTime;
                stop_godzinaParam.Value = stop_godzina;

                SqlParameter wykonaj_co_tyle_tygodniParam = new SqlParameter();
                wykonaj_co_tyle_tygodniParam.ParameterName = "@WYKONAJ_CO_TYLE_TYGODNI";
                wykonaj_co_tyle_tygodniParam.SqlDbType = SqlDbType.Int;
                wykonaj_co_tyle_tygodniParam.Value = wykonaj_co_tyle_tygodni;

                SqlParameter uruchom_w_poniedzialekParam = new SqlParameter();
                uruchom_w_poniedzialekParam.ParameterName = "@URUCHOM_W_PONIEDZIALEK";
                uruchom_w_poniedzialekParam.SqlDbType = SqlDbType.Int;
                uruchom_w_poniedzialekParam.Value = uruchom_w_poniedzialek;

                SqlParameter uruchom_w_wtorekParam = new SqlParameter();
                uruchom_w_wtorekParam.ParameterName = "@URUCHOM_W_WTOREK";
                uruchom_w_wtorekParam.SqlDbType = SqlDbType.Int;
                uruchom_w_wtorekParam.Value = uruchom_w_wtorek;

                SqlParameter uruchom_w_srodeParam = new SqlParameter();
                uruchom_w_srodeParam.ParameterName = "@URUCHOM_W_SRODE";
                uruchom_w_srodeParam.SqlDbType = SqlDbType.Int;
                uruchom_w_srodeParam.Value = uruchom_w_srode;

                SqlParameter uruchom_w_czwartekParam = new SqlParameter();
                uruchom_w_czwartekParam.ParameterName = "@URUCHOM_W_CZWARTEK";
                uruchom_w_czwartekParam.SqlDbType = SqlDbType.Int;
                uruchom_w_czwartekParam.Value = uruchom_w_czwartek;

                SqlParameter uruchom_w_piatekParam = new SqlParameter();
                uruchom_w_piatekParam.ParameterName = "@URUCHOM_W_PIATEK";
                uruchom_w_piatekParam.SqlDbType = SqlDbType.Int;
                uruchom_w_piatekParam.Value = uruchom_w_piatek;

                SqlParameter uruchom_w_sobeteParam = new SqlParameter();
                uruchom_w_sobeteParam.ParameterName = "@URUCHOM_W_SOBOTE";
                uruchom_w_sobeteParam.SqlDbType = SqlDbType.Int;
                uruchom_w_sobeteParam.Value = uruchom_w_sobote;

                SqlParameter uruchom_w_niedzieleParam = new SqlParameter();
                uruchom_w_niedzieleParam.ParameterName = "@URUCHOM_W_NIEDZIELE";
                uruchom_w_niedzieleParam.SqlDbType = SqlDbType.Int;
                uruchom_w_niedzieleParam.Value = uruchom_w_niedziele;

                SqlParameter wykonaj_co_tyle_miesiecyParam = new SqlParameter();
                wykonaj_co_tyle_miesiecyParam.ParameterName = "@WYKONAJ_CO_TYLE_MIESIECY";
                wykonaj_co_tyle_miesiecyParam.SqlDbType = SqlDbType.Int;
                wykonaj_co_tyle_miesiecyParam.Value = wykonaj_co_tyle_miesiecy;

                SqlParameter numer_dnia_w_miesiacuParam = new SqlParameter();
                numer_dnia_w_miesiacuParam.ParameterName = "@NUMER_DNIA_W_MIESIACU";
                numer_dnia_w_miesiacuParam.SqlDbType = SqlDbType.Int;
                numer_dnia_w_miesiacuParam.Value = numer_dnia_w_miesiacu;

                SqlParameter okres_aktywnosci_poczatekParam = new SqlParameter();
                okres_aktywnosci_poczatekParam.ParameterName = "@OKRES_AKTYWNOSCI_POCZATEK";
                okres_aktywnosci_poczatekParam.SqlDbType = SqlDbType.DateTime;
                okres_aktywnosci_poczatekParam.Value = okres_aktywnosci_poczatek;

                SqlParameter okres_aktywnosci_koniecParam = new SqlParameter();
                okres_aktywnosci_koniecParam.ParameterName = "@OKRES_AKTYWNOSCI_KONIEC";
                okres_aktywnosci_koniecParam.SqlDbType = SqlDbType.DateTime;
                okres_aktywnosci_koniecParam.Value = okres_aktywnosci_koniec;

                SqlParameter zadanie_aktywneParam = new SqlParameter();
                zadanie_aktywneParam.ParameterName = "@ZADANIE_AKTYWNE";
                zadanie_aktywneParam.SqlDbType = SqlDbType.Bit;
                zadanie_aktywneParam.Value = zadanie_aktywne;

                SqlParameter eksportowac_dokumenty_nie_starsze_jak_x_dniParam = new SqlParameter();
                eksportowac_dokumenty_nie_starsze_jak_x_dniParam.ParameterName = "@EKSPORTOWAC_DOKUMENTY_NIE_STARSZE_JAK_X_DNI";
                eksportowac_dokumenty_nie_starsze_jak_x_dniParam.SqlDbType = SqlDbType.Int;
                eksportowac_dokumenty_nie_starsze_jak_x_dniParam.Value = eksportowac_dokumenty_nie_starsze_jak_x_dni;

                SqlParameter eksportowac_dokumenty_zaksiegowaneParam = new SqlParameter();
                eksportowac_dokumenty_zaksiegowaneParam.ParameterName = "@EKSPORTOWAC_DOKUMENTY_ZAKSIEGOWANE";
                eksportowac_dokumenty_zaksiegowaneParam.SqlDbType = SqlDbType.Int;
                eksportowac_dokumenty_zaksiegowaneParam.Value = eksportowac_dokumenty_zaksiegowane;

                SqlParameter eksportowac_dokumenty_zablokowaneParam = new SqlParameter();
                eksportowac_dokumenty_zablokowaneParam.ParameterName = "@EKSPORTOWAC_DOKUMENTY_ZABLOKOWANE";
                eksportowac_dokumenty_zablokowaneParam.SqlDbType = SqlDbType.Int;
                eksportowac_dokumenty_zablokowaneParam.Value = eksportowac_dokumenty_zablokowane;

                SqlParameter czy_w_pierwszy_tydzienParam = new SqlParameter();
                czy_w_pierwszy_tydzienParam.ParameterName = "@CZY_W_PIERWSZY_TYDZIEN";
                czy_w_pierwszy_tydzienParam.SqlDbType = SqlDbType.Int;
                czy_w_pierwszy_tydzienParam.Value = czy_w_pierwszy_tydzien;

                SqlParameter czy_w_drugi_tydzienParam = new SqlParameter();
                czy_w_drugi_tydzienParam.ParameterName = "@CZY_W_DRUGI_TYDZIEN";
                czy_w_drugi_tydzienParam.SqlDbType = SqlDbType.Int;
                czy_w_drugi_tydzienParam.Value = czy_w_drugi_tydzien;

                SqlParameter czy_w_trzeci_tydzienParam = new SqlParameter();
                czy_w_trzeci_tydzienParam.ParameterName = "@CZY_W_TRZECI_TYDZIEN";
                czy_w_trzeci_tydzienParam.SqlDbType = SqlDbType.Int;
                czy_w_trzeci_tydzienParam.Value = czy_w_trzeci_tydzien;

                SqlParameter czy_w_czwarty_tydzienParam = new SqlParameter();
                czy_w_czwarty_tydzienParam.ParameterName = "@CZY_W_CZWARTY_TYDZIEN";
                czy_w_czwarty_tydzienParam.SqlDbType = SqlDbType.Int;
                czy_w_czwarty_tydzienParam.Value = czy_w_czwarty_tydzien;

                SqlParameter czy_w_ostatni_tydzienParam = new SqlParameter();
                czy_w_ostatni_tydzienParam.ParameterName = "@CZY_W_OSTATNI_TYDZIEN";
                czy_w_ostatni_tydzienParam.SqlDbType = SqlDbType.Int;
                czy_w_ostatni_tydzienParam.Value = czy_w_ostatni_tydzien;


                SqlParameter czy_exportowac_kupyParam = new SqlParameter();
                czy_exportowac_kupyParam.ParameterName = "@CZY_EXPORTOWAC_KUPY";
                czy_exportowac_kupyParam.SqlDbType = SqlDbType.Int;
                czy_exportowac_kupyParam.Value = czy_exportowac_kupy;

                // Apart from @ID_ZADANIA, these are the same 34 parameters with the same names and
                // types as in ZapiszZadanie. A field added to the task has to go into both
                // methods, or inserts and updates will send different column sets.
                scriptCommand.Parameters.Add(id_zadaniaParam);
                scriptCommand.Parameters.Add(nazwa_zadaniaParam);
                scriptCommand.Parameters.Add(id_firmy_sftpParam);
                scriptCommand.Parameters.Add(id_rodzaju_harmonogramuParam);
                scriptCommand.Parameters.Add(data_uruchomienia_jeden_razParam);
                scriptCommand.Parameters.Add(czas_uruchomienia_jeden_razParam);
                scriptCommand.Parameters.Add(id_czestotliwosci_harmonogramuParam);
                scriptCommand.Parameters.Add(wykonaj_co_tyle_dniParam);
                scriptCommand.Parameters.Add(id_czestotliwosci_dziennej_harmonogramuParam);
                scriptCommand.Parameters.Add(czas_uruchomienia_godzinaParam);
                scriptCommand.Parameters.Add(wykonaj_co_tyle_godzinParam);
                scriptCommand.Parameters.Add(start_godzinaParam);
                scriptCommand.Parameters.Add(stop_godzinaParam);
                scriptCommand.Parameters.Add(wykonaj_co_tyle_tygodniParam);
                scriptCommand.Parameters.Add(uruchom_w_poniedzialekParam);
                scriptCommand.Parameters.Add(uruchom_w_wtorekParam);
                scriptCommand.Parameters.Add(uruchom_w_srodeParam);
                scriptCommand.Parameters.Add(uruchom_w_czwartekParam);
                scriptCommand.Parameters.Add(uruchom_w_piatekParam);
                scriptCommand.Parameters.Add(uruchom_w_sobeteParam);
                scriptCommand.Parameters.Add(uruchom_w_niedzieleParam);
                scriptCommand.Parameters.Add(wykonaj_co_tyle_miesiecyParam);
                scriptCommand.Parameters.Add(numer_dnia_w_miesiacuParam);
                scriptCommand.Parameters.Add(okres_aktywnosci_poczatekParam);
                scriptCommand.Parameters.Add(okres_aktywnosci_koniecParam);
                scriptCommand.Parameters.Add(zadanie_aktywneParam);
                scriptCommand.Parameters.Add(eksportowac_dokumenty_nie_starsze_jak_x_dniParam);
                scriptCommand.Parameters.Add(eksportowac_dokumenty_zaksiegowaneParam);
                scriptCommand.Parameters.Add(eksportowac_dokumenty_zablokowaneParam);
                scriptCommand.Parameters.Add(czy_w_pierwszy_tydzienParam);
                scriptCommand.Parameters.Add(czy_w_drugi_tydzienParam);
                scriptCommand.Parameters.Add(czy_w_trzeci_tydzienParam);
                scriptCommand.Parameters.Add(czy_w_czwarty_tydzienParam);
                scriptCommand.Parameters.Add(czy_w_ostatni_tydzienParam);
                scriptCommand.Parameters.Add(czy_exportowac_kupyParam);

                // Any SqlException propagates to the caller. This method has no try/catch, unlike
                // UsunZadanie.
                scriptCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Lists the tasks of one SFTP firm.
        /// </summary>
        public DataTable PobierzZadania(int? sftpFirmID)
        {
            return GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzZadania,
                command =>
                {
                    AddParameter(command, "@ID_FIRMY_SFTP", SqlDbType.Int, sftpFirmID);
                },
                "Błąd pobrania zadań harmonogramu");
        }

        /// <summary>
        /// Returns true only when the delete procedure ran without throwing. On an exception the
        /// result comes from HandleScriptException: the method returns false if that handler
        /// returns.
        /// </summary>
        public bool UsunZadanie(int? scheduleItemID)
        {
            // Starts false, so an exception anywhere below, once HandleScriptException returns,
            // leaves the result false.
            bool successful = false;

            try
            {
                // From its use here, DoActionOnConfigurationSqlConnection passes a connection for
                // the configuration into the lambda. DoSpuActionOnSqlCommand prepares a
                // stored-procedure command for the named procedure on that connection and passes
                // it to the inner lambda.
                DoActionOnConfigurationSqlConnection(
                    CommonDatabaseConnectionConfiguration.Instance,
                    connection =>
                        {
                            DoSpuActionOnSqlCommand(
                                ScriptNames.BR_UsunZadanie,
                                connection,
                                command =>
                                    {
                                        AddParameter(command, "@ID_ZADANIA", SqlDbType.Int, scheduleItemID);
                                        
                                        // This is the base class helper ExecuteNonQuery(command),
                                        // not SqlCommand.ExecuteNonQuery. Any affected-row count
                                        // it returns is ignored.
                                        ExecuteNonQuery(command);
                                        // Set inside the callback, after execution, so a throw
                                        // from ExecuteNonQuery leaves it false.
                                        successful = true;
                                    });
                        });
            }
            catch (Exception ex)
            {
                // The catch covers the whole chain, including getting the connection and preparing
                // the command, not only the execution of the procedure.
                HandleScriptException(ex, "Błąd usunięcia zadania harmonogramu");
            }

            // Success is judged only by the absence of an exception. A procedure that finds no
            // task with this id and raises no error still produces true.
            return successful;
        }

        /// <summary>
        /// The id is a decimal? but is bound as Int. SqlClient converts it when the command runs,
        /// so fractional or out-of-range values do not arrive unchanged.
        /// </summary>
        public DataTable PobierzTypyDokumentuFinansowego(string serverName, string dataBaseName, decimal? id_firmy)
        {
            // Runs on the server and database the caller names, so the firm id must be valid in
            // that database, not in the common one.
            return GetDataTableBySpu(serverName, dataBaseName, ScriptNames.BR_PobierzTypyDokumentuFinansowego,
                command =>
                {
                    AddParameter(command, "@ID_FIRMY", SqlDbType.Int, id_firmy);
                },
                "Błąd pobrania typów dokumentów finansowych");
        }

        /// <summary>
        /// Marks the documents identified by the three signature strings for automatic booking in
        /// the given database. Each string is passed as one VarChar value; any list format inside
        /// it is defined by the procedure.
        /// </summary>
        public void DokumentyDoAutoKsiegowania(string serverName, string dataBaseName, decimal? id_firmy, string sygnatury_dok_mag, string sygantury_dok_handl, string sygnatury_dok_fin)
        {
            // The connection configuration is built from the two names every time this method
            // runs. Nothing here reuses a configuration between calls.
            using (SqlConnection connection = CreateConnectionConfiguration(serverName, dataBaseName).CreateConnection())
            {
                SqlCommand scriptCommand = new SqlCommand();

                scriptCommand.Connection = connection;
                scriptCommand.CommandText = ScriptNames.RM_DokumentyDoAutoKsiegowania;
                scriptCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter id_firmyParam = new SqlParameter();
                id_firmyParam.ParameterName = "@ID_FIRMY";
                id_firmyParam.SqlDbType = SqlDbType.Int;
                id_firmyParam.Value = id_firmy;

                SqlParameter id_uzytkownikaParam = new SqlParameter();
                id_uzytkownikaParam.ParameterName = "@id_uzytkownika";
                id_uzytkownikaParam.SqlDbType = SqlDbType.Int;
                // A fixed user id. ParametryExprotuXML sends the same number, there typed as
                // Decimal.
                id_uzytkownikaParam.Value = 3000000;

                SqlParameter sygnatury_dok_magParam = new SqlParameter();
                sygnatury_dok_magParam.ParameterName = "@sygnatury_dok_mag";
                sygnatury_dok_magParam.SqlDbType = SqlDbType.VarChar;
                // Like the other nullable values, a null signature string is not sent, which
                // leaves the procedure's default or an error.
                sygnatury_dok_magParam.Value = sygnatury_dok_mag;

                SqlParameter sygantury_dok_handParam = new SqlParameter();
                // The parameter name keeps the procedure's own spelling, and it must match it.
                sygantury_dok_handParam.ParameterName = "@sygantury_dok_handl";
                sygantury_dok_handParam.SqlDbType = SqlDbType.VarChar;
                sygantury_dok_handParam.Value = sygantury_dok_handl;

                SqlParameter sygnatury_dok_finParam = new SqlParameter();
                sygnatury_dok_finParam.ParameterName = "@sygnatury_dok_fin";
                sygnatury_dok_finParam.SqlDbType = SqlDbType.VarChar;
                sygnatury_dok_finParam.Value = sygnatury_dok_fin;

                // Five parameters are bound by name. The user id is the only one not taken from
                // the method's arguments.
                scriptCommand.Parameters.Add(id_firmyParam);
                scriptCommand.Parameters.Add(id_uzytkownikaParam);
                scriptCommand.Parameters.Add(sygnatury_dok_magParam);
                scriptCommand.Parameters.Add(sygantury_dok_handParam);
                scriptCommand.Parameters.Add(sygnatury_dok_finParam);

                // Any result set is ignored, and there is no try/catch, so a SqlException reaches
                // the caller. A successful return does not say how many documents were marked.
                scriptCommand.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Reads a firm's export parameters from the named database as XML from an output parameter
        /// and returns them parsed into a new XmlDocument. Any failure, from the call or from
        /// parsing, is thrown to the caller.
        /// </summary>
        public XmlDocument ParametryExprotuXML(string serverName, string dataBaseName, decimal? id_firmy)
        {
            XmlDocument result;
            using (SqlConnection connection = CreateConnectionConfiguration(serverName, dataBaseName).CreateConnection())
            {
                SqlCommand scriptCommand = new SqlCommand();

                scriptCommand.Connection = connection;
                scriptCommand.CommandText = ScriptNames.BR_ParametryExprotuXML;
                scriptCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter id_firmyParam = new SqlParameter();
                id_firmyParam.ParameterName = "@id_firmy";
                // Decimal here, while the other methods bind the same firm id as Int. The type
                // must match what this procedure declares.
                id_firmyParam.SqlDbType = SqlDbType.Decimal;
                // Precision and Scale are left unset, so SqlClient takes them from the decimal
                // value being sent. A null id is not sent at all.
                id_firmyParam.Value = id_firmy;

                SqlParameter id_uzytkownikaParam = new SqlParameter();
                id_uzytkownikaParam.ParameterName = "@id_uzytkownika";
                id_uzytkownikaParam.SqlDbType = SqlDbType.Decimal;
                // The int literal is boxed as an Int32 and converted to Decimal by SqlClient when
                // the command runs, because SqlDbType is set explicitly.
                id_uzytkownikaParam.Value = 3000000;

                SqlParameter xmlParametr = new SqlParameter();
                xmlParametr.ParameterName = "@xml_parametry";
                xmlParametr.SqlDbType = SqlDbType.Xml;
                xmlParametr.Direction = ParameterDirection.Output;
                // Size -1 lets the Xml output carry a value of any length instead of a truncated
                // one.
                xmlParametr.Size = -1;

                scriptCommand.Parameters.Add(id_firmyParam);
                scriptCommand.Parameters.Add(id_uzytkownikaParam);
                scriptCommand.Parameters.Add(xmlParametr);

                // Output parameter values are filled in only after the command completes. Any rows
                // the procedure also selects are discarded, and only @xml_parametry is read.
                scriptCommand.ExecuteNonQuery();

                result = new XmlDocument();
                // The output is read only after ExecuteNonQuery returns. If the procedure leaves
                // it null, or sets text that is not well-formed XML, LoadXml throws.
                result.LoadXml(xmlParametr.Value.ToString());
            }
            // A new document is returned on each call, so changes made by one caller do not affect
            // another.
            return result;
        }


        /// <summary>
        /// Lists the financial document types assigned to a task.
        /// </summary>
        public DataTable PobierzListeTypowDokumentowFinansowychTransferowanych(int? scheduleItemID)
        {
            // Reads the task's assigned financial types from the common database, using the same
            // @ID_ZADANIA name as the other task procedures.
            return GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzListeTypowDokumentowFinansowychTransferowanych,
                 command =>
                 {
                     AddParameter(command, "@ID_ZADANIA", SqlDbType.Int, scheduleItemID);
                 },
                "Błąd pobrania typów dokumentów finansowych");
        }

        /// <summary>
        /// Records one financial document type for a task with the given transfer status;
        /// SaveDokument passes 1 to add and 0 to remove. An empty Sygnatura skips the call and
        /// returns false. A null Sygnatura is not equal to "", so it is sent. A null dokument
        /// throws NullReferenceException before the try.
        /// </summary>
        public bool ZapiszTypDokumentuFinansowegoTransferowanego(Dokument dokument, int? scheduleItemID, int statusTransferu)
        {
            bool successful = false;
            if (dokument.Sygnatura != "")
            {
                try
                {
                    DoActionOnConfigurationSqlConnection(
                        CommonDatabaseConnectionConfiguration.Instance,
                        connection =>
                        {
                            DoSpuActionOnSqlCommand(
                                ScriptNames.BR_ZapiszTypDokumentuFinansowegoTransferowanego,
                                connection,
                                command =>
                                {
                                    AddParameter(command, "@ID_ZADANIA", SqlDbType.Int, scheduleItemID);
                                    // Sygnatura and Nazwa are read when the callback runs inside
                                    // the try. An exception from reading either one is therefore
                                    // caught below, not thrown to the caller.
                                    AddParameter(command, "@SYGNATURA", SqlDbType.VarChar, dokument.Sygnatura);
                                    AddParameter(command, "@NAZWA", SqlDbType.VarChar, dokument.Nazwa);
                                    // The status is passed through unchanged. SaveDokument
                                    // supplies 1 or 0, but a direct caller can send any int.
                                    AddParameter(command, "@STATUS_TRANSFERU", SqlDbType.Int, statusTransferu);

                                    ExecuteNonQuery(command);
                                    // Set only after the procedure ran, so a failure leaves the
                                    // result false.
                                    successful = true;
                                });
                        });
                }
                catch (Exception ex)
                {
                    // If HandleScriptException returns, the exception stops here and the caller
                    // sees only false. SaveDokumenty then stops its loop at this item without
                    // learning the cause.
                    HandleScriptException(ex, "Błąd wstawiania typu dokumentu magazynowego");
                }

            }
            return successful;
        }

        /// <summary>
        /// Lists sales document types for a firm. The id is bound as Int, the same as for the
        /// financial types.
        /// </summary>
        public DataTable PobierzTypyDokumentuHandlowego(string serverName, string dataBaseName, decimal? id_firmy)
        {
            return GetDataTableBySpu(serverName, dataBaseName, ScriptNames.BR_PobierzTypyDokumentuHandlowego,
                command =>
                {
                    AddParameter(command, "@ID_FIRMY", SqlDbType.Int, id_firmy);
                },
                "Błąd pobrania typów dokumentów handlowego");
        }

        /// <summary>
        /// Returns the newest transaction id for a data source, read from a Decimal output
        /// parameter.
        /// </summary>
        public decimal PobierzNajnowszaTransakcjeDlaZrodlaDanych(string serverName, string dataBaseName, int? id_mk_zrdanych)
        {
            // The value is declared decimal, but it is filled through Convert.ToInt32 below, so
            // whatever this method returns is a whole number within the Int32 range.
            decimal result = 0;
            using (SqlConnection connection = CreateConnectionConfiguration(serverName, dataBaseName).CreateConnection())
            {
                SqlCommand scriptCommand = new SqlCommand();

                scriptCommand.Connection = connection;
                scriptCommand.CommandText = ScriptNames.BR_PobierzNajnowszaTransakcjeDlaZrodlaDanych;
                scriptCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter id_mk_zrdanychParam = new SqlParameter();
                id_mk_zrdanychParam.ParameterName = "@ID_MK_ZRDANYCH";
                id_mk_zrdanychParam.SqlDbType = SqlDbType.Int;
                // A null id is not sent, so the procedure's default applies, or the call fails if
                // the procedure declares none.
                id_mk_zrdanychParam.Value = id_mk_zrdanych;

                SqlParameter transactionNumber = new SqlParameter();
                transactionNumber.ParameterName = "@ID_TRANSAKCJI";
                transactionNumber.SqlDbType = SqlDbType.Decimal;
                transactionNumber.Direction = ParameterDirection.Output;
                // Size -1 on a Decimal output has no length meaning; precision and scale come from
                // the parameter's defaults.
                transactionNumber.Size = -1;

                scriptCommand.Parameters.Add(id_mk_zrdanychParam);
                scriptCommand.Parameters.Add(transactionNumber);

                // The output parameter is read only after this returns. A failure throws to the
                // caller, since there is no try/catch here.
                scriptCommand.ExecuteNonQuery();
                
                // Convert.ToInt32 rounds half to even, so 12.5 becomes 12 and 13.5 becomes 14. A
                // value outside the Int32 range throws OverflowException. A DBNull output, when
                // the procedure sets nothing, throws InvalidCastException.
                result = Convert.ToInt32(transactionNumber.Value);
            }
            // The initial 0 is never returned. Inside the using block, every path either assigns
            // the converted value or throws, including the DBNull case.
            return result;
        }

        /// <summary>
        /// Lists the sales document types assigned to a task.
        /// </summary>
        public DataTable PobierzListeTypowDokumentowHandlowychTransferowanych(int? scheduleItemID)
        {
            return GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzListeTypowDokumentowHandlowychTransferowanych,
                 command =>
                 {
                     AddParameter(command, "@ID_ZADANIA", SqlDbType.Int, scheduleItemID);
                 },
                "Błąd pobrania typów dokumentów handlowych");
        }

        /// <summary>
        /// Same contract as the financial variant, against the sales-types procedure.
        /// </summary>
        public bool ZapiszTypDokumentuHandlowegoTransferowanego(Dokument dokument, int? scheduleItemID, int statusTransferu)
        {
            bool successful = false;
            // Same guard as the financial variant: an empty Sygnatura returns false without a
            // database call, and a null dokument throws before the try.
            if (dokument.Sygnatura != "")
            {
                try
                {
                    DoActionOnConfigurationSqlConnection(
                        CommonDatabaseConnectionConfiguration.Instance,
                        connection =>
                        {
                            DoSpuActionOnSqlCommand(
                                ScriptNames.BR_ZapiszTypDokumentuHandlowegoTransferowanego,
                                connection,
                                command =>
                                {
                                    AddParameter(command, "@ID_ZADANIA", SqlDbType.Int, scheduleItemID);
                                    AddParameter(command, "@SYGNATURA", SqlDbType.VarChar, dokument.Sygnatura);
                                    AddParameter(command, "@NAZWA", SqlDbType.VarChar, dokument.Nazwa);
                                    AddParameter(command, "@STATUS_TRANSFERU", SqlDbType.Int, statusTransferu);

                                    ExecuteNonQuery(command);
                                    // Set only after the helper's execution, so a failure caught
                                    // below leaves false.
                                    successful = true;
                                });
                        });
                }
                catch (Exception ex)
                {
                    // As in the financial variant, a caught exception becomes false when
                    // HandleScriptException returns. This stops the list loop in SaveDokumenty.
                    HandleScriptException(ex, "Błąd wstawiania typu dokumentu magazynowego");
                }

            }
            return successful;
        }

        /// <summary>
        /// Lists warehouse document types for a firm in the given database.
        /// </summary>
        public DataTable PobierzTypyDokumentuMagazynowego(string serverName, string dataBaseName, decimal? id_firmy)
        {
            return GetDataTableBySpu(serverName, dataBaseName, ScriptNames.BR_PobierzTypyDokumentuMagazynowego,
                command =>
                {
                    // As in the other two catalogue reads, the decimal firm id is bound as Int and
                    // runs on the server and database the caller names.
                    AddParameter(command, "@ID_FIRMY", SqlDbType.Int, id_firmy);
                },
                "Błąd pobrania typów dokumentów magazynowego");
        }

        /// <summary>
        /// Lists the warehouse document types assigned to a task.
        /// </summary>
        public DataTable PobierzListeTypowDokumentowMagazynowychTransferowanych(int? scheduleItemID)
        {
            return GetDataTableBySpu(CommonDatabaseConnectionConfiguration.Instance, ScriptNames.BR_PobierzListeTypowDokumentowMagazynowychTransferowanych,
                 command =>
                 {
                     // Reads the task's assigned warehouse types from the common database, the
                     // counterpart of the sales and financial list reads above.
                     AddParameter(command, "@ID_ZADANIA", SqlDbType.Int, scheduleItemID);
                 },
                "Błąd pobrania typów dokumentów magazynowego");
        }

        /// <summary>
        /// Same contract as the financial variant, against the warehouse-types procedure.
        /// </summary>
        public bool ZapiszTypDokumentuMagazynowegoTransferowanego(Dokument dokument, int? scheduleItemID, int statusTransferu)
        {
            bool successful = false;
            if (dokument.Sygnatura != "")
            {
                try
                {
                    DoActionOnConfigurationSqlConnection(
                        CommonDatabaseConnectionConfiguration.Instance,
                        connection =>
                        {
                            DoSpuActionOnSqlCommand(
                                ScriptNames.BR_ZapiszTypDokumentuMagazynowegoTransferowanego,
                                connection,
                                command =>
                                {
                                    AddParameter(command, "@ID_ZADANIA", SqlDbType.Int, scheduleItemID);
                                    AddParameter(command, "@SYGNATURA", SqlDbType.VarChar, dokument.Sygnatura);
                                    AddParameter(command, "@NAZWA", SqlDbType.VarChar, dokument.Nazwa);
                                    AddParameter(command, "@STATUS_TRANSFERU", SqlDbType.Int, statusTransferu);

                                    ExecuteNonQuery(command);
                                    // Reached only when the helper did not throw, so true always
                                    // means the procedure ran.
                                    successful = true;
                                });
                        });
                }
                catch (Exception ex)
                {
                    HandleScriptException(ex, "Błąd wstawiania typu dokumentu magazynowego");
                }
            }
            return successful;
        }

        #region Dokumenty zakazone

        /// <summary>
        /// Applies the changes to a task's document-type assignment. Removals run first, and
        /// insertions run only if every removal succeeded. Returns false when the list or either of
        /// its item lists is null. Returns true without touching the database when both item lists
        /// are empty.
        /// </summary>
        public bool SaveDokumenty(DokumentList assignedDokumentList, int? scheduleItemID, RodzajTypowDokumentu rodzajTypowDokumentowPrezentowanych)
        {
            // Stays false when the list object or either item list is null, because the checks
            // below then skip every branch that sets it.
            bool successful = false;

            if (assignedDokumentList != null && assignedDokumentList.InsertedItems != null && assignedDokumentList.RemovedItems != null)
            {
                // Any() enumerates each list without changing it. Only the protected overload
                // removes items.
                if (assignedDokumentList.InsertedItems.Any() || assignedDokumentList.RemovedItems.Any())
                {
                    try
                    {
                        // This connection stays in scope for the whole removal and insertion pass.
                        // Each item is saved through a public ZapiszTyp... method, which gets its
                        // own connection through DoActionOnConfigurationSqlConnection, so items
                        // are not saved as one unit. Items saved before a later failure stay
                        // saved.
                        DoActionOnConfigurationSqlConnection(
                            CommonDatabaseConnectionConfiguration.Instance,
                            connection =>
                            {
                                // The && short-circuits, so a failed removal means no insertion is
                                // attempted. Each call empties its list as it goes, so items left
                                // in it afterwards were not saved.
                                successful = SaveDokumenty(connection, assignedDokumentList.RemovedItems, true, scheduleItemID, rodzajTypowDokumentowPrezentowanych)
                                    && SaveDokumenty(connection, assignedDokumentList.InsertedItems, false, scheduleItemID, rodzajTypowDokumentowPrezentowanych);
                            });
                    }
                    catch (Exception ex)
                    {
                        // This catch sees only exceptions that escape the per-item methods. Those
                        // methods catch their own errors and pass them to HandleScriptException,
                        // so an item failure normally shows up here as false, not as an exception.
                        HandleScriptException(ex, "Błąd zapisania firm on-line użytkownika on-line");
                    }
                }
                else
                {
                    // With zero insertions and zero removals, no connection is requested and the
                    // method returns true.
                    successful = true;
                }
            }

            return successful;
        }

        /// <summary>
        /// Saves items one by one and removes each saved item from the caller's list. The list is
        /// therefore changed in place. On the first failure it stops, and that item and the ones
        /// after it stay in the list. An empty list counts as success.
        /// </summary>
        protected bool SaveDokumenty(
            SqlConnection connection,
            List<Dokument> movedDokumenty,
            bool remove,
            int? scheduleItemID,
            RodzajTypowDokumentu rodzajTypowDokumentowPrezentowanych)
        {
            bool success = false;

            // The empty case is handled apart from the loop, because a loop that never ran would
            // leave success at its initial false.
            if (movedDokumenty.Any())
            {
                // The loop ends only when the list is empty or when a save fails. A failure must
                // break, because the failed item would otherwise be retried forever as the list's
                // first element.
                while (movedDokumenty.Any())
                {
                    // First() always succeeds here, since the loop condition has just checked that
                    // the list is not empty.
                    Dokument movedDokument = movedDokumenty.First();

                    // The remove flag is passed down, and SaveDokument turns it into status 0 for
                    // removal or 1 for insertion.
                    success = SaveDokument(connection, movedDokument, remove, scheduleItemID, rodzajTypowDokumentowPrezentowanych);

                    if (success)
                    {
                        // List.Remove drops the first equal element. If Dokument overrides Equals,
                        // a duplicate of this item could be removed instead, with the same outcome
                        // for the loop.
                        movedDokumenty.Remove(movedDokument);
                    }
                    else
                    {
                        // Worked case: for the list [A, B, C] where B fails, A is saved and
                        // removed, B fails, and the loop stops with the list [B, C] and false. The
                        // outer && then skips the insertions.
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

        /// <summary>
        /// Maps one document to the save call for its kind. Status 1 adds the type to the task and
        /// 0 removes it. A null document, an empty Sygnatura, or a kind other than DF, DH or DM
        /// returns false, and that stops the calling loop.
        /// </summary>
        protected bool SaveDokument(
            SqlConnection connection,
            Dokument dokument,
            bool remove,
            int? scheduleItemID,
            RodzajTypowDokumentu rodzajTypowDokumentowPrezentowanych)
        {
            bool success = false;

            if (dokument != null && dokument != null && dokument.Sygnatura != "")
            {
                // Defaults to 0, removal, and becomes 1 only for insertion. These are the only two
                // values this path sends as the transfer status.
                int status = 0;
                if (!remove)
                {
                    status = 1;
                }

                // The kind applies to the whole list, so every item of one call goes to the same
                // procedure.
                if (rodzajTypowDokumentowPrezentowanych == RodzajTypowDokumentu.DF)
                {
                    // Each branch returns the public method's result, which is also false when
                    // that method caught an exception and HandleScriptException returned.
                    success = ZapiszTypDokumentuFinansowegoTransferowanego(dokument, scheduleItemID, status);
                }
                else if (rodzajTypowDokumentowPrezentowanych == RodzajTypowDokumentu.DH)
                {
                    success = ZapiszTypDokumentuHandlowegoTransferowanego(dokument, scheduleItemID, status);
                }
                else if (rodzajTypowDokumentowPrezentowanych == RodzajTypowDokumentu.DM)
                {
                    success = ZapiszTypDokumentuMagazynowegoTransferowanego(dokument, scheduleItemID, status);
                }

            }

            // When the kind is not DF, DH or DM, no branch runs and false is returned for the
            // first item. The calling loop then stops, every item stays in its list, and nothing
            // is written.
            return success;
        }

        #endregion Dokumenty zakazone
    }
}
