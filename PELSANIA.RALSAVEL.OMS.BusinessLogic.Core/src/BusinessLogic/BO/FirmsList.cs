namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    /// <summary>
    /// The firms of one client database, to be imported as firms online.
    /// </summary>
    public class FirmsList : ExtendedBindingList<Firm>
    {
        public FirmsList(ISynchronizeInvoke controlForBindingListChangedEvent)
            : base(controlForBindingListChangedEvent)
        {
        }

        protected override Firm CreateItemFromDataRow(DataRow dataRow)
        {
            return new Firm(dataRow);
        }

        /// <summary>
        /// The firms of every program in the given database; null when no database is given.
        /// </summary>
        public IEnumerable<Firm> GetPreparedItems(IDatabaseConnectionConfiguration connectionConfiguration)
        {
            return connectionConfiguration == null ? null :
                GetPreparedItemsFromDataTable(FirmAndUserOnlineLogicScriptCaller.Instance.SelectFirmsForFirmsOnline(connectionConfiguration, null));
        }

        public new void FillFromPreparedItems(IEnumerable<Firm> preparedItems, bool overwriteByMergingProperties, bool considerAllItemsAsLoaded)
        {
            base.FillFromPreparedItems(preparedItems, overwriteByMergingProperties, considerAllItemsAsLoaded);
        }
    }
}
