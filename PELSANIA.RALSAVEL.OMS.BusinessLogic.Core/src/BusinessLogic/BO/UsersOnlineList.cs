/*
 * Loads all portal users into a bindable list. GetPreparedItems takes the table from
 * FirmAndUserOnlineLogicScriptCaller.SelectUsersOnline, and the base class turns each row into a
 * UserOnline through CreateItemFromDataRow.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;

    /// <summary>
    /// Users of the client portal (BR_PobierzUzytkownikowOnline).
    /// </summary>
    public class UsersOnlineList : ChildLimitedExtendedBindingList<UserOnline>
    {
        public UsersOnlineList()
        {
        }

        public UsersOnlineList(ISynchronizeInvoke controlForBindingListChangedEvent)
            : base(controlForBindingListChangedEvent)
        {
        }

        protected override UserOnline CreateItemFromDataRow(DataRow dataRow)
        {
            return new UserOnline(dataRow);
        }

        public override IEnumerable<UserOnline> GetPreparedItems()
        {
            // No parameter is passed, so each load reads every user the query returns.
            return GetPreparedItemsFromDataTable(FirmAndUserOnlineLogicScriptCaller.Instance.SelectUsersOnline());
        }
    }
}
