namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;

    using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    /// <summary>
    /// Firms online of the configuration database (BR_PobierzFirmyOnline).
    /// </summary>
    public class FirmsOnlineList : ChildLimitedExtendedBindingList<FirmOnline>
    {
        public FirmsOnlineList()
        {
        }

        public FirmsOnlineList(ISynchronizeInvoke controlForBindingListChangedEvent)
            : base(controlForBindingListChangedEvent)
        {
        }

        protected override FirmOnline CreateItemFromDataRow(DataRow dataRow)
        {
            return new FirmOnline(dataRow);
        }

        public override IEnumerable<FirmOnline> GetPreparedItems()
        {
            return GetPreparedItemsFromDataTable(FirmAndUserOnlineLogicScriptCaller.Instance.SelectFirmsOnline(null));
        }

        /// <summary>
        /// Splits all firms online: returns those not assigned to the user and gives the assigned
        /// ones (by BR_PobierzIDFirmOnlineUzytkownikaOnline) in assignedFirmsOnline.
        /// </summary>
        public IEnumerable<FirmOnline> GetPreparedItems(UserOnline userOnline, out IEnumerable<FirmOnline> assignedFirmsOnline, bool userOnlineChanged)
        {
            IEnumerable<FirmOnline> firmsOnline = GetPreparedItems() ?? new List<FirmOnline>();
            HashSet<int> assignedIDs = userOnline == null ? new HashSet<int>() : userOnline.GetAssignedFirmOnlineIDs();
            assignedFirmsOnline = firmsOnline.Where(firmOnline => firmOnline.FirmOnlineID.HasValue && assignedIDs.Contains(firmOnline.FirmOnlineID.Value)).ToList();
            return firmsOnline.Except(assignedFirmsOnline).ToList();
        }
    }
}
