namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    /// <summary>
    /// One task taken by the service agent, the row of BR_RozpocznijRealizacjeKolejnegoZadania:
    /// the confirmation to record, the schedule task, its SFTP firm with the SFTP link (password in
    /// clear) and the client database.
    /// </summary>
    public class SFTPServiceAgentTask
    {
        #region Properties

        public Int32? TaskConfirmationID { get; private set; }

        public Int32? ScheduleItemID { get; private set; }

        public Int32? SftpFirmID { get; private set; }

        /// <summary>
        /// 1 Wysyłka, 2 Odbiór (EnumDataTransferDirection).
        /// </summary>
        public Int32? DataTransferDirectionID { get; private set; }

        /// <summary>
        /// Host of the SFTP address "host[/path]".
        /// </summary>
        public String SftpAddressHost { get; private set; }

        /// <summary>
        /// Path of the SFTP address ("/path", empty without one), appended to the remote home folder.
        /// </summary>
        public String SftpAddressPath { get; private set; }

        public Int32? SftpPort { get; private set; }

        public String SftpUserName { get; private set; }

        public String SftpPassword { get; private set; }

        /// <summary>
        /// Local exchange folder of the SFTP firm, ending with a directory separator.
        /// </summary>
        public String SFTPDataExchangeDirectoryPath { get; private set; }

        public String OfficeNip { get; private set; }

        public String FirmNip { get; private set; }

        public String ServerName { get; private set; }

        public String DatabaseName { get; private set; }

        public Decimal? FirmID { get; private set; }

        public Int32? MagikDatasourceID { get; private set; }

        public Int16 Prgkod { get; private set; }

        public bool CzyTransferowacZapisyKUP { get; private set; }

        /// <summary>
        /// Date from which purchase and sales register entries are exported (today without one).
        /// </summary>
        public DateTime DataDlaKUP { get; private set; }

        /// <summary>
        /// Why the task failed; set while it runs.
        /// </summary>
        public String ErrorMessage { get; set; }

        #endregion

        #region Methods

        public SFTPServiceAgentTask(DataRow dataRow)
        {
            MsSqlHelper helper = MsSqlHelper.Instance;
            TaskConfirmationID = helper.GetNullableStructValue<Int32>(Value(dataRow, FieldNames.ID_POTWIERDZENIA_REALIZACJI_ZADANIA));
            ScheduleItemID = helper.GetNullableStructValue<Int32>(Value(dataRow, FieldNames.ID_ZADANIA));
            SftpFirmID = helper.GetNullableStructValue<Int32>(Value(dataRow, FieldNames.ID_FIRMY_SFTP));
            Int32? serverID = helper.GetNullableStructValue<Int32>(Value(dataRow, FieldNames.ID_SERWERA_BAZY_DANYCH));
            DataTransferDirectionID = helper.GetNullableStructValue<Int32>(Value(dataRow, FieldNames.ID_KIERUNKU_TRANSFERU_DANYCH));
            string sftpAddress = helper.GetClassValue<String>(Value(dataRow, FieldNames.SFTP_HOST)) ?? String.Empty;
            int pathIndex = sftpAddress.IndexOf('/');
            SftpAddressHost = pathIndex < 0 ? sftpAddress : sftpAddress.Substring(0, pathIndex);
            SftpAddressPath = pathIndex < 0 ? String.Empty : sftpAddress.Substring(pathIndex);
            SftpPort = helper.GetNullableStructValue<Int32>(Value(dataRow, FieldNames.SFTP_PORT));
            SftpUserName = helper.GetClassValue<String>(Value(dataRow, FieldNames.SFTP_UZYTKOWNIK));
            SftpPassword = helper.GetClassValue<String>(Value(dataRow, FieldNames.SFTP_HASLO));
            OfficeNip = helper.GetClassValue<String>(Value(dataRow, FieldNames.NIP_BIURA));
            FirmNip = helper.GetClassValue<String>(Value(dataRow, FieldNames.NIP));
            ServerName = helper.GetClassValue<String>(Value(dataRow, FieldNames.SERWER_BAZY_DANYCH));
            DatabaseName = helper.GetClassValue<String>(Value(dataRow, FieldNames.BAZA_DANYCH));
            FirmID = helper.GetNullableStructValue<Decimal>(Value(dataRow, FieldNames.ID_FIRMY));
            MagikDatasourceID = helper.GetNullableStructValue<Int32>(Value(dataRow, FieldNames.ID_MK_ZRDANYCH));
            Prgkod = helper.GetNullableStructValue<Int16>(Value(dataRow, FieldNames.PRGKOD)) ?? 0;
            object kupy = Value(dataRow, FieldNames.CZY_EXPORTOWAC_KUPY);
            CzyTransferowacZapisyKUP = kupy != null && kupy != DBNull.Value && Convert.ToInt32(kupy) != 0;
            DataDlaKUP = helper.GetNullableStructValue<DateTime>(Value(dataRow, FieldNames.DATA_DLA_KUP)) ?? DateTime.Today;
            SFTPDataExchangeDirectoryPath = ParametersSettings.GetSFTPDataExchangeDirectoryPathForSFTPFirm(serverID, SftpFirmID);
        }

        /// <summary>
        /// The value of a column, null when the row has no such column.
        /// </summary>
        private static object Value(DataRow dataRow, string columnName)
        {
            return dataRow.Table.Columns.Contains(columnName) ? dataRow[columnName] : null;
        }

        #endregion

        /// <summary>
        /// Columns of the row of BR_RozpocznijRealizacjeKolejnegoZadania.
        /// </summary>
        public static class FieldNames
        {
            public const String ID_POTWIERDZENIA_REALIZACJI_ZADANIA = "ID_POTWIERDZENIA_REALIZACJI_ZADANIA";
            public const String ID_ZADANIA = "ID_ZADANIA";
            public const String ID_FIRMY_SFTP = "ID_FIRMY_SFTP";
            public const String ID_SERWERA_BAZY_DANYCH = "ID_SERWERA_BAZY_DANYCH";
            public const String ID_KIERUNKU_TRANSFERU_DANYCH = "ID_KIERUNKU_TRANSFERU_DANYCH";
            public const String SFTP_HOST = "SFTP_HOST";
            public const String SFTP_PORT = "SFTP_PORT";
            public const String SFTP_UZYTKOWNIK = "SFTP_UZYTKOWNIK";
            /// <summary>The SFTP password in clear (the procedure decrypts it).</summary>
            public const String SFTP_HASLO = "SFTP_HASLO";
            public const String NIP_BIURA = "NIP_BIURA";
            public const String NIP = "NIP";
            public const String SERWER_BAZY_DANYCH = "SERWER_BAZY_DANYCH";
            public const String BAZA_DANYCH = "BAZA_DANYCH";
            public const String ID_FIRMY = "ID_FIRMY";
            public const String ID_MK_ZRDANYCH = "ID_MK_ZRDANYCH";
            public const String PRGKOD = "PRGKOD";
            public const String CZY_EXPORTOWAC_KUPY = "CZY_EXPORTOWAC_KUPY";
            public const String DATA_DLA_KUP = "DATA_DLA_KUP";
        }
    }
}
