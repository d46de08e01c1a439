/*
 * Turns one diagnostics row into typed values: the constructor reads each column through
 * MsSqlHelper, turns the three database versions into decimals with ToDecimal and turns the status
 * into a byte. Every column named in FieldNames must be in the row except ID_DIAGNOSTYKI, which is
 * read only when present. DBNull versions and a DBNull status become 0, so the same class can load
 * rows from either procedure.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    /// <summary>
    /// Versions of one online database and whether it needs an update, a row of
    /// BR_PobierzDaneDoDiagnostyki (client database) or BR_PobierzDiagnostykaBazOnline (stored).
    /// </summary>
    public class DiagnosticsOnlineDataBase : IExtendedBindingListChild<DiagnosticsOnlineDataBase>
    {
        #region Properties

        public ExtendedBindingList<DiagnosticsOnlineDataBase> ParentList { get; set; }

        /// <summary>
        /// Null when the row's table has no ID_DIAGNOSTYKI column.
        /// </summary>
        public Int32? DiagnostykaID { get; set; }

        public String SerwerName { get; set; }

        public String DataBaseName { get; set; }

        public String KaperPrgWer { get; set; }

        /// <summary>
        /// 0 when the column holds DBNull, so a missing version reads the same as version 0.
        /// </summary>
        public Decimal KaperDbWer { get; set; }

        public String FakirPrgWer { get; set; }

        public Decimal FakirDbWer { get; set; }

        public String MzbPrgWer { get; set; }

        public Decimal MzbDbWer { get; set; }

        /// <summary>
        /// 0 up to date, 1 needs an update, 2 updated, 100 being updated.
        /// </summary>
        public Byte Diagnostyka { get; set; }

        public String DiagnostykaInfo { get; set; }

        #endregion

        #region Methods

        public DiagnosticsOnlineDataBase(DataRow dataRow)
        {
            MsSqlHelper helper = MsSqlHelper.Instance;
            // Checking the column first lets rows from a result without ID_DIAGNOSTYKI load; the
            // DataRow indexer would throw on a missing column name.
            DiagnostykaID = dataRow.Table.Columns.Contains(FieldNames.ID_DIAGNOSTYKI) ? helper.GetNullableStructValue<Int32>(dataRow[FieldNames.ID_DIAGNOSTYKI]) : null;
            SerwerName = helper.GetClassValue<String>(dataRow[FieldNames.NAZWA_SERWERA]);
            DataBaseName = helper.GetClassValue<String>(dataRow[FieldNames.NAZWA_BAZY]);
            KaperPrgWer = helper.GetClassValue<String>(dataRow[FieldNames.KAPER_PRGWER]);
            KaperDbWer = ToDecimal(dataRow[FieldNames.KAPER_DBWER]);
            FakirPrgWer = helper.GetClassValue<String>(dataRow[FieldNames.FAKIR_PRGWER]);
            FakirDbWer = ToDecimal(dataRow[FieldNames.FAKIR_DBWER]);
            MzbPrgWer = helper.GetClassValue<String>(dataRow[FieldNames.MZB_PRGWER]);
            MzbDbWer = ToDecimal(dataRow[FieldNames.MZB_DBWER]);
            // DBNull maps to 0, the up-to-date state. Convert.ToByte throws OverflowException for
            // values outside 0–255; for example, 256 fails instead of wrapping.
            Diagnostyka = dataRow[FieldNames.DIAGNOSTYKA] is DBNull ? (Byte)0 : Convert.ToByte(dataRow[FieldNames.DIAGNOSTYKA]);
            DiagnostykaInfo = helper.GetClassValue<String>(dataRow[FieldNames.DIAGNOSTYKA_INFO]);
        }

        /// <summary>
        /// Shared by the three DbWer columns: DBNull gives 0m, and any other value goes through
        /// Convert.ToDecimal, so 3 or 3.5 keep their values.
        /// </summary>
        private static Decimal ToDecimal(object value)
        {
            return value is DBNull ? 0m : Convert.ToDecimal(value);
        }

        #endregion

        /// <summary>
        /// The column names the constructor indexes. Renaming a result column breaks loading unless
        /// the name here changes too.
        /// </summary>
        public static class FieldNames
        {
            public const String ID_DIAGNOSTYKI = "ID_DIAGNOSTYKI";
            public const String NAZWA_SERWERA = "NAZWA_SERWERA";
            public const String NAZWA_BAZY = "NAZWA_BAZY";
            public const String KAPER_PRGWER = "KAPER_PRGWER";
            public const String KAPER_DBWER = "KAPER_DBWER";
            public const String FAKIR_PRGWER = "FAKIR_PRGWER";
            public const String FAKIR_DBWER = "FAKIR_DBWER";
            public const String MZB_PRGWER = "MZB_PRGWER";
            public const String MZB_DBWER = "MZB_DBWER";
            public const String DIAGNOSTYKA = "DIAGNOSTYKA";
            public const String DIAGNOSTYKA_INFO = "DIAGNOSTYKA_INFO";
        }
    }
}
