/*
 * Loads the server rows into a bindable list. GetPreparedItems gets the table from
 * ServerLogicScriptCaller.Instance and hands it to the base class, which turns each row into an
 * item through CreateItemFromDataRow.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;

    /// <summary>
    /// The database servers of the configuration database (BR_PobierzSerweryBazDanych).
    /// </summary>
    public class ServerItemsList : ChildLimitedExtendedBindingList<ServerItem>
    {
        public ServerItemsList()
        {
        }

        /// <summary>
        /// The ISynchronizeInvoke is passed unchanged to the base class for its list-changed event.
        /// </summary>
        public ServerItemsList(ISynchronizeInvoke controlForBindingListChangedEvent)
            : base(controlForBindingListChangedEvent)
        {
        }

        protected override ServerItem CreateItemFromDataRow(DataRow dataRow)
        {
            // Every row goes through the ServerItem DataRow constructor, so that constructor's
            // column rules apply to each row loaded here.
            return new ServerItem(dataRow);
        }

        /// <summary>
        /// Null when the servers could not be read.
        /// </summary>
        public override IEnumerable<ServerItem> GetPreparedItems()
        {
            return GetPreparedItemsFromDataTable(ServerLogicScriptCaller.Instance.PobierzSerweryBazDanych());
        }
    }
}
