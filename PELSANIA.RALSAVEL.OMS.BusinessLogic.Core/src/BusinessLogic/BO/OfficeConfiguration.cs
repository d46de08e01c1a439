/*
 * Holds the office data of an SFTP configuration. It can be created three ways: empty, read from a
 * row, or copied from another instance under a chosen ID. The copy keeps every other field, which
 * lets a configuration be saved as new by passing a null ID. The row constructor indexes all nine
 * columns in OfficeConfiguration_FieldNames directly, so a result missing any of them throws.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    /// <summary>
    /// The office (biuro) side of an SFTP configuration: its branch, name, NIP, address and the
    /// additional information for the client portal.
    /// </summary>
    public class OfficeConfiguration
    {
        #region Properties

        /// <summary>
        /// Null for an office configuration that has no ID yet, as the copy constructor gives it
        /// when passed null.
        /// </summary>
        public Int32? OfficeConfigurationID { get; set; }

        /// <summary>
        /// Nullable, so a row without a branch number loads as null rather than 0.
        /// </summary>
        public Int32? OfficeBranchNumber { get; set; }

        public String Name { get; set; }

        public String Nip { get; set; }

        public String StreetAndNumber { get; set; }

        public String ZipCode { get; set; }

        public String Place { get; set; }

        public String EmailAddress { get; set; }

        /// <summary>
        /// Read from INFORMACJE_DODATKOWE and copied unchanged by the copy constructor.
        /// </summary>
        public String AdditionalInformation { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Leaves every field null, including the ID.
        /// </summary>
        public OfficeConfiguration()
        {
        }

        /// <summary>
        /// A copy of source under another ID (null: to be saved as new).
        /// </summary>
        public OfficeConfiguration(Int32? officeConfigurationID, OfficeConfiguration source)
        {
            // The ID comes from the argument, never from source. For example, new
            // OfficeConfiguration(null, existing) copies the branch, name, NIP, address, e-mail
            // and information with a null ID. source must not be null, because its fields are read
            // directly.
            OfficeConfigurationID = officeConfigurationID;
            OfficeBranchNumber = source.OfficeBranchNumber;
            Name = source.Name;
            Nip = source.Nip;
            StreetAndNumber = source.StreetAndNumber;
            ZipCode = source.ZipCode;
            Place = source.Place;
            EmailAddress = source.EmailAddress;
            AdditionalInformation = source.AdditionalInformation;
        }

        public OfficeConfiguration(DataRow dataRow)
        {
            // The DataRow indexer throws on a missing column name, so this constructor needs every
            // listed column, including the ID.
            OfficeConfigurationID = MsSqlHelper.Instance.GetNullableStructValue<Int32>(dataRow[OfficeConfiguration_FieldNames.ID_KONFIGURACJI_BIURA]);
            OfficeBranchNumber = MsSqlHelper.Instance.GetNullableStructValue<Int32>(dataRow[OfficeConfiguration_FieldNames.NUMER_ODDZIALU]);
            Name = MsSqlHelper.Instance.GetClassValue<String>(dataRow[OfficeConfiguration_FieldNames.NAZWA]);
            Nip = MsSqlHelper.Instance.GetClassValue<String>(dataRow[OfficeConfiguration_FieldNames.NIP]);
            StreetAndNumber = MsSqlHelper.Instance.GetClassValue<String>(dataRow[OfficeConfiguration_FieldNames.ULICA_NUMER]);
            ZipCode = MsSqlHelper.Instance.GetClassValue<String>(dataRow[OfficeConfiguration_FieldNames.KOD_POCZTOWY]);
            Place = MsSqlHelper.Instance.GetClassValue<String>(dataRow[OfficeConfiguration_FieldNames.MIEJSCOWOSC]);
            EmailAddress = MsSqlHelper.Instance.GetClassValue<String>(dataRow[OfficeConfiguration_FieldNames.ADRES_EMAIL]);
            AdditionalInformation = MsSqlHelper.Instance.GetClassValue<String>(dataRow[OfficeConfiguration_FieldNames.INFORMACJE_DODATKOWE]);
        }

        #endregion

        /// <summary>
        /// Public, so code that builds or reads these rows can use the same column names as the row
        /// constructor.
        /// </summary>
        public static class OfficeConfiguration_FieldNames
        {
            public const String ID_KONFIGURACJI_BIURA = "ID_KONFIGURACJI_BIURA";
            public const String NUMER_ODDZIALU = "NUMER_ODDZIALU";
            public const String NAZWA = "NAZWA";
            public const String NIP = "NIP";
            public const String ULICA_NUMER = "ULICA_NUMER";
            public const String KOD_POCZTOWY = "KOD_POCZTOWY";
            public const String MIEJSCOWOSC = "MIEJSCOWOSC";
            public const String ADRES_EMAIL = "ADRES_EMAIL";
            public const String INFORMACJE_DODATKOWE = "INFORMACJE_DODATKOWE";
        }
    }
}
