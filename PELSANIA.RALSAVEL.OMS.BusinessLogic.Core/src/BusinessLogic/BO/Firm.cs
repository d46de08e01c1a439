/*
 * Holds one firm with a selection flag for choosing firms to import. The Fakir, Kaper and Mag
 * flags are derived from the nullable type bytes, so they never need separate storage. The copy
 * constructor copies everything except Selected, so a copy starts unselected.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    /// <summary>
    /// A firm of a client (RALSAVEL) database, a row of BR_PobierzFirmyDlaFirmOnline.
    /// </summary>
    public class Firm : ISelectable
    {
        #region Properties

        public bool Selected { get; set; }

        public Decimal? FirmID { get; set; }

        public String Name { get; set; }

        public String Nip { get; set; }

        /// <summary>
        /// Type numbers of the firm in the FaKir, Kaper and Mag programs (0 or null: not kept there).
        /// </summary>
        public Byte? FakirByte { get; set; }

        public Byte? KaperByte { get; set; }

        public Byte? MagByte { get; set; }

        /// <summary>
        /// GetValueOrDefault treats null as 0. For example, FakirByte null or 0 gives false, and 3
        /// gives true.
        /// </summary>
        public bool Fakir { get { return FakirByte.GetValueOrDefault() != 0; } }

        public bool Kaper { get { return KaperByte.GetValueOrDefault() != 0; } }

        public bool Mag { get { return MagByte.GetValueOrDefault() != 0; } }

        #endregion

        #region Methods

        public Firm()
        {
        }

        /// <summary>
        /// Selected is not copied and keeps its default of false.
        /// </summary>
        public Firm(Firm sourceFirm)
        {
            FirmID = sourceFirm.FirmID;
            Name = sourceFirm.Name;
            Nip = sourceFirm.Nip;
            FakirByte = sourceFirm.FakirByte;
            KaperByte = sourceFirm.KaperByte;
            MagByte = sourceFirm.MagByte;
        }

        public Firm(DataRow dataRow)
        {
            // The ID column is read as a nullable decimal; the three program columns are read as
            // nullable bytes.
            FirmID = MsSqlHelper.Instance.GetNullableStructValue<Decimal>(dataRow[Firm_FieldNames.ID_FIRMY]);
            Name = MsSqlHelper.Instance.GetClassValue<String>(dataRow[Firm_FieldNames.NAZWA]);
            Nip = MsSqlHelper.Instance.GetClassValue<String>(dataRow[Firm_FieldNames.NIP]);
            FakirByte = MsSqlHelper.Instance.GetNullableStructValue<Byte>(dataRow[Firm_FieldNames.FAKIR]);
            KaperByte = MsSqlHelper.Instance.GetNullableStructValue<Byte>(dataRow[Firm_FieldNames.KAPER]);
            MagByte = MsSqlHelper.Instance.GetNullableStructValue<Byte>(dataRow[Firm_FieldNames.MAG]);
        }

        #endregion

        /// <summary>
        /// Protected, so only Firm and its derived types use these column names.
        /// </summary>
        protected static class Firm_FieldNames
        {
            public const String ID_FIRMY = "ID_FIRMY";
            public const String NAZWA = "NAZWA";
            public const String NIP = "NIP";
            public const String FAKIR = "FAKIR";
            public const String KAPER = "KAPER";
            public const String MAG = "MAG";
        }
    }
}
