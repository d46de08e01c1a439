/*
 * Loads the stored online-database diagnostics: GetPreparedItems asks
 * FirmAndUserOnlineLogicScriptCaller.SelectDiagnostic for a table, and the base class turns each
 * row into a DiagnosticsOnlineDataBase through CreateItemFromDataRow.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;

    /// <summary>
    /// The stored diagnostics of the online databases (BR_PobierzDiagnostykaBazOnline).
    /// </summary>
    public class DiagnosticsOnlineDataBasesList : ChildLimitedExtendedBindingList<DiagnosticsOnlineDataBase>
    {
        public DiagnosticsOnlineDataBasesList(ISynchronizeInvoke controlForBindingListChangedEvent)
            : base(controlForBindingListChangedEvent)
        {
        }

        protected override DiagnosticsOnlineDataBase CreateItemFromDataRow(DataRow dataRow)
        {
            // Throws when the row lacks any column the item's constructor indexes directly; only
            // ID_DIAGNOSTYKI may be absent.
            return new DiagnosticsOnlineDataBase(dataRow);
        }

        public override IEnumerable<DiagnosticsOnlineDataBase> GetPreparedItems()
        {
            return GetPreparedItemsFromDataTable(FirmAndUserOnlineLogicScriptCaller.Instance.SelectDiagnostic());
        }
    }
}
