/*
 * FirmOnline extends Firm with the location of a firm's online database: an optional online ID, a
 * server name and a database name. It also carries binding lists of SFTP configuration items and
 * online users, and a reference to the list that holds it. It can be built empty, copied from an
 * existing Firm plus the three values, or read from a DataRow that holds both Firm's columns and
 * the three columns named below.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    public class FirmOnline : Firm, IExtendedBindingListChild<FirmOnline>
    {
        #region Fields

        private ExtendedBindingList<FirmOnline> parentList;

        /// <summary>
        /// No constructor sets this or usersOnline, so both stay null until assigned through their
        /// properties.
        /// </summary>
        private NamedBindingList<SftpConfigurationItem> sftpConfigurationItems;

        private NamedBindingList<UserOnline> usersOnline;

        private Int32? firmOnlineID;

        private String serverName;

        private String databaseName;

        #endregion

        #region Properties

        public ExtendedBindingList<FirmOnline> ParentList { get => parentList; set => parentList = value; }

        public NamedBindingList<SftpConfigurationItem> SftpConfigurationItems { get => sftpConfigurationItems; set => sftpConfigurationItems = value; }

        public NamedBindingList<UserOnline> UsersOnline { get => usersOnline; set => usersOnline = value; }

        public Int32? FirmOnlineID { get => firmOnlineID; set => firmOnlineID = value; }

        public String ServerName { get => serverName; set => serverName = value; }

        public String DatabaseName { get=> databaseName; set => databaseName = value; }

        #endregion

        #region Methods

        public FirmOnline()
            : base()
        {
        }

        /// <summary>
        /// Firm's copy constructor brings over the base data; only the three online fields come
        /// from the arguments.
        /// </summary>
        public FirmOnline(Firm sourceFirm, Int32? firmOnlineID, String serverName, String databaseName)
            : base(sourceFirm)
        {
            FirmOnlineID = firmOnlineID;
            ServerName = serverName;
            DatabaseName = databaseName;
        }
        
        /// <summary>
        /// The base constructor reads Firm's own columns first. The row must also contain the three
        /// columns below, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public FirmOnline(DataRow dataRow)
            : base (dataRow)
        {
            FirmOnlineID = MsSqlHelper.Instance.GetNullableStructValue<Int32>(dataRow[FirmOnline_FieldNames.ID_FIRMY_ONLINE]);
            ServerName = MsSqlHelper.Instance.GetClassValue<String>(dataRow[FirmOnline_FieldNames.NAZWA_SERWERA]);
            DatabaseName = MsSqlHelper.Instance.GetClassValue<String>(dataRow[FirmOnline_FieldNames.NAZWA_BAZY]);
        }

        #endregion

        /// <summary>
        /// Protected, so derived types can read the same columns by name.
        /// </summary>
        protected static class FirmOnline_FieldNames
        {
            public const String ID_FIRMY_ONLINE = "ID_FIRMY_ONLINE";
            
            public const String NAZWA_SERWERA = "NAZWA_SERWERA";

            public const String NAZWA_BAZY = "NAZWA_BAZY";
        }
    }
}
