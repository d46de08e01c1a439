namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    /// <summary>
    /// A document type (signature and name) transferred by a schedule task.
    /// </summary>
    public class Dokument : IExtendedBindingListChild<Dokument>
    {
        public ExtendedBindingList<Dokument> ParentList { get; set; }

        public String Sygnatura { get; set; }

        public String Nazwa { get; set; }

        public Dokument()
        {
        }

        /// <summary>
        /// Columns Sygnatura and Nazwa.
        /// </summary>
        public Dokument(DataRow dataRow)
        {
            Sygnatura = MsSqlHelper.Instance.GetClassValue<String>(dataRow["Sygnatura"]) ?? String.Empty;
            Nazwa = MsSqlHelper.Instance.GetClassValue<String>(dataRow["Nazwa"]);
        }
    }
}
