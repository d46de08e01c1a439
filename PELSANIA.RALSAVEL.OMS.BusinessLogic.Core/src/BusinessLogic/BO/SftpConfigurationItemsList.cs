/*
 * Loads the SFTP firms of one server into a bindable list. GetPreparedItems passes ServerID to
 * FirmSFTPLogicScriptCaller.PobierzFirmySFTP and gives the table to the base class, which builds
 * each item through CreateItemFromDataRow.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;

    /// <summary>
    /// The SFTP firms of one database server (ServerID set before loading).
    /// </summary>
    public class SftpConfigurationItemsList : ChildLimitedExtendedBindingList<SftpConfigurationItem>
    {
        public Int32? ServerID { get; set; }

        public SftpConfigurationItemsList()
        {
        }

        public SftpConfigurationItemsList(ISynchronizeInvoke controlForBindingListChangedEvent)
            : base(controlForBindingListChangedEvent)
        {
        }

        protected override SftpConfigurationItem CreateItemFromDataRow(DataRow dataRow)
        {
            return new SftpConfigurationItem(dataRow);
        }

        /// <summary>
        /// Nothing for a list without a server.
        /// </summary>
        public override IEnumerable<SftpConfigurationItem> GetPreparedItems()
        {
            // The HasValue check comes before the call, so a list without a server never reaches
            // the database.
            return ServerID.HasValue ? GetPreparedItemsFromDataTable(FirmSFTPLogicScriptCaller.Instance.PobierzFirmySFTP(ServerID)) : null;
        }
    }
}
