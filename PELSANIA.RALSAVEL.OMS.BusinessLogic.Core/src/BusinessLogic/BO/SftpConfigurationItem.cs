/*
 * Maps one row of the SFTP firms table into a bindable object. It groups the server,
 * configuration, office and client firm IDs, the SFTP host, port, user and password, and the
 * street, zip code, place and e-mail address. There is only a DataRow constructor, so items come
 * from rows such as those SftpConfigurationItemsList gets from
 * FirmSFTPLogicScriptCaller.PobierzFirmySFTP. Each property is read by a column name from the
 * public SftpConfigurationItem_FieldNames, and every numeric property is nullable, so a column for
 * which the helper yields null leaves its property null.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    /// <summary>
    /// One SFTP firm: a client firm of a database on a server, its SFTP link and the office it
    /// exchanges data with; a row of the SFTP firms of a server.
    /// </summary>
    public class SftpConfigurationItem : IExtendedBindingListChild<SftpConfigurationItem>
    {
        #region Properties

        /// <summary>
        /// No constructor sets it, so it is null until assigned from outside.
        /// </summary>
        public ExtendedBindingList<SftpConfigurationItem> ParentList { get; set; }

        public Int32? ServerID { get; set; }

        public Int32? SftpFirmID { get; set; }

        public Int32? OfficeConfigurationID { get; set; }

        public String DatabaseName { get; set; }

        public Decimal? FirmID { get; set; }

        public String FirmName { get; set; }

        public String FirmNip { get; set; }

        public Int32? FirmBranchNumber { get; set; }

        public Int16? Prgkod { get; set; }

        public String SftpHostName { get; set; }

        /// <summary>
        /// Nullable here, while ZapiszFirmeSFTP takes the port as a plain int.
        /// </summary>
        public Int32? SftpPortNumber { get; set; }

        public String SftpUserName { get; set; }

        /// <summary>
        /// Encrypted form (BR_SzyfrujTekstProcedura).
        /// </summary>
        public String SftpPassword { get; set; }

        public Int32? MagikDatasourceID { get; set; }

        public String StreetAndNumber { get; set; }

        public String ZipCode { get; set; }

        public String Place { get; set; }

        public String EmailAddress { get; set; }

        #endregion

        #region Methods

        public SftpConfigurationItem(DataRow dataRow)
        {
            // All eighteen columns must be present in the row, or the DataRow indexer throws
            // ArgumentException and no item is created.
            ServerID = MsSqlHelper.Instance.GetNullableStructValue<Int32>(dataRow[SftpConfigurationItem_FieldNames.ID_SERWERA_BAZY_DANYCH]);
            SftpFirmID = MsSqlHelper.Instance.GetNullableStructValue<Int32>(dataRow[SftpConfigurationItem_FieldNames.ID_FIRMY_SFTP]);
            OfficeConfigurationID = MsSqlHelper.Instance.GetNullableStructValue<Int32>(dataRow[SftpConfigurationItem_FieldNames.ID_KONFIGURACJI_BIURA]);
            DatabaseName = MsSqlHelper.Instance.GetClassValue<String>(dataRow[SftpConfigurationItem_FieldNames.BAZA_DANYCH]);
            FirmID = MsSqlHelper.Instance.GetNullableStructValue<Decimal>(dataRow[SftpConfigurationItem_FieldNames.ID_FIRMY]);
            FirmName = MsSqlHelper.Instance.GetClassValue<String>(dataRow[SftpConfigurationItem_FieldNames.NAZWA_FIRMY]);
            FirmNip = MsSqlHelper.Instance.GetClassValue<String>(dataRow[SftpConfigurationItem_FieldNames.NIP]);
            FirmBranchNumber = MsSqlHelper.Instance.GetNullableStructValue<Int32>(dataRow[SftpConfigurationItem_FieldNames.NUMER_ODDZIALU]);
            Prgkod = MsSqlHelper.Instance.GetNullableStructValue<Int16>(dataRow[SftpConfigurationItem_FieldNames.PRGKOD]);
            SftpHostName = MsSqlHelper.Instance.GetClassValue<String>(dataRow[SftpConfigurationItem_FieldNames.SFTP_HOST]);
            SftpPortNumber = MsSqlHelper.Instance.GetNullableStructValue<Int32>(dataRow[SftpConfigurationItem_FieldNames.SFTP_PORT]);
            SftpUserName = MsSqlHelper.Instance.GetClassValue<String>(dataRow[SftpConfigurationItem_FieldNames.SFTP_UZYTKOWNIK]);
            SftpPassword = MsSqlHelper.Instance.GetClassValue<String>(dataRow[SftpConfigurationItem_FieldNames.SFTP_HASLO]);
            MagikDatasourceID = MsSqlHelper.Instance.GetNullableStructValue<Int32>(dataRow[SftpConfigurationItem_FieldNames.ID_MK_ZRDANYCH]);
            StreetAndNumber = MsSqlHelper.Instance.GetClassValue<String>(dataRow[SftpConfigurationItem_FieldNames.ULICA_NUMER]);
            ZipCode = MsSqlHelper.Instance.GetClassValue<String>(dataRow[SftpConfigurationItem_FieldNames.KOD_POCZTOWY]);
            Place = MsSqlHelper.Instance.GetClassValue<String>(dataRow[SftpConfigurationItem_FieldNames.MIEJSCOWOSC]);
            EmailAddress = MsSqlHelper.Instance.GetClassValue<String>(dataRow[SftpConfigurationItem_FieldNames.ADRES_EMAIL]);
        }

        #endregion

        /// <summary>
        /// Public, unlike the protected name classes of ServerItem and UserOnline, so code outside
        /// the class hierarchy can refer to these column names.
        /// </summary>
        public static class SftpConfigurationItem_FieldNames
        {
            public const String ID_SERWERA_BAZY_DANYCH = "ID_SERWERA_BAZY_DANYCH";
            public const String ID_FIRMY_SFTP = "ID_FIRMY_SFTP";
            public const String ID_KONFIGURACJI_BIURA = "ID_KONFIGURACJI_BIURA";
            public const String BAZA_DANYCH = "BAZA_DANYCH";
            public const String ID_FIRMY = "ID_FIRMY";
            public const String NAZWA_FIRMY = "NAZWA_FIRMY";
            public const String NIP = "NIP";
            public const String NUMER_ODDZIALU = "NUMER_ODDZIALU";
            public const String PRGKOD = "PRGKOD";
            public const String SFTP_HOST = "SFTP_HOST";
            public const String SFTP_PORT = "SFTP_PORT";
            public const String SFTP_UZYTKOWNIK = "SFTP_UZYTKOWNIK";
            public const String SFTP_HASLO = "SFTP_HASLO";
            public const String ID_MK_ZRDANYCH = "ID_MK_ZRDANYCH";
            public const String ULICA_NUMER = "ULICA_NUMER";
            public const String KOD_POCZTOWY = "KOD_POCZTOWY";
            public const String MIEJSCOWOSC = "MIEJSCOWOSC";
            public const String ADRES_EMAIL = "ADRES_EMAIL";
        }
    }
}
