/*
 * Maps one portal user row into a bindable object and calls FirmAndUserOnlineLogicScriptCaller for
 * the user's firm links and for deletion. The DataRow constructor fills five columns.
 * GetAssignedFirmOnlineIDs queries the assigned firm IDs anew on every call, and
 * GetAssignedFirmOnlineIDsCount builds on it, so neither method caches its result.
 * GetUserOnlineAssignedFirmsOnlineList builds a fresh FirmsOnlineList each time.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    /// <summary>
    /// A user of the client portal, a row of BR_PobierzUzytkownikowOnline.
    /// </summary>
    public class UserOnline : IExtendedBindingListChild<UserOnline>
    {
        #region Properties

        public ExtendedBindingList<UserOnline> ParentList { get; set; }

        /// <summary>
        /// Null for a user not saved yet, in which case GetAssignedFirmOnlineIDs skips the query.
        /// </summary>
        public Int32? UserOnlineID { get; set; }

        public String EmailAddress { get; set; }

        public String Name { get; set; }

        /// <summary>
        /// 1 for a shareholder, 0 otherwise.
        /// </summary>
        public Int32 Udzialowiec { get; set; }

        /// <summary>
        /// NIP or PESEL.
        /// </summary>
        public String Nip { get; set; }

        #endregion

        #region Methods

        public UserOnline()
        {
        }

        public UserOnline(DataRow dataRow)
        {
            UserOnlineID = MsSqlHelper.Instance.GetNullableStructValue<Int32>(dataRow[UserOnline_FieldNames.ID_UZYTKOWNIKA_ONLINE]);
            EmailAddress = MsSqlHelper.Instance.GetClassValue<String>(dataRow[UserOnline_FieldNames.ADRES_EMAIL]);
            Name = MsSqlHelper.Instance.GetClassValue<String>(dataRow[UserOnline_FieldNames.NAZWA]);
            Nip = MsSqlHelper.Instance.GetClassValue<String>(dataRow[UserOnline_FieldNames.NIP]);
            // DBNull becomes 0. Any other value goes through Convert.ToInt32, so a bit column read
            // as true gives 1 and false gives 0.
            Udzialowiec = dataRow[UserOnline_FieldNames.UDZIALOWIEC] is DBNull ? 0 : Convert.ToInt32(dataRow[UserOnline_FieldNames.UDZIALOWIEC]);
        }

        /// <summary>
        /// IDs of the firms online the user may access (none for a user not saved yet).
        /// </summary>
        public HashSet<int> GetAssignedFirmOnlineIDs()
        {
            var ids = new HashSet<int>();
            // The query runs only when the user has an ID. A null table from either branch leaves
            // the set empty.
            DataTable dataTable = UserOnlineID.HasValue ? FirmAndUserOnlineLogicScriptCaller.Instance.SelectUserOnlineFirmOnlineIDs(UserOnlineID) : null;
            if (dataTable != null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // The HashSet drops repeated IDs, so two rows with the same firm count once.
                    ids.Add(Convert.ToInt32(row[FirmOnlineIDFieldName]));
                }
            }
            return ids;
        }

        public int GetAssignedFirmOnlineIDsCount()
        {
            // Runs the full query and builds the whole set just to count it.
            return GetAssignedFirmOnlineIDs().Count;
        }

        public FirmsOnlineList GetUserOnlineAssignedFirmsOnlineList()
        {
            IEnumerable<FirmOnline> assignedFirmsOnline;
            var list = new FirmsOnlineList();
            // The prepared items for this user must be fetched first, because they are then passed
            // to FillFromPreparedItems.
            list.GetPreparedItems(this, out assignedFirmsOnline, false);
            list.FillFromPreparedItems(assignedFirmsOnline, true, false);
            return list;
        }

        public bool DeleteUserOnline()
        {
            // Passes the whole object to the script caller and returns its result unchanged.
            return FirmAndUserOnlineLogicScriptCaller.Instance.DeleteUserOnline(this);
        }

        #endregion

        /// <summary>
        /// Column of the table returned by SelectUserOnlineFirmOnlineIDs that holds each firm ID.
        /// </summary>
        private const String FirmOnlineIDFieldName = "ID_FIRMY_ONLINE";

        protected static class UserOnline_FieldNames
        {
            public const String ID_UZYTKOWNIKA_ONLINE = "ID_UZYTKOWNIKA_ONLINE";
            public const String ADRES_EMAIL = "ADRES_EMAIL";
            public const String NAZWA = "NAZWA";
            public const String NIP = "NIP";
            public const String UDZIALOWIEC = "UDZIALOWIEC";
        }
    }
}
