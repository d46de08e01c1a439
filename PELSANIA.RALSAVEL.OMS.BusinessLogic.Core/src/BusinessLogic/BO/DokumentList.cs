/*
 * Reads the document types of one kind for a firm or a schedule task. The constructor only stores
 * the filters. GetPreparedItems calls GetDataTable, which picks one of six
 * ScheduleLogicScriptCaller methods by rodzaj and zrodlo, and the base class turns each row into a
 * Dokument. The PobierzTylkoPoczatkowyPrzypisaneTypyDokumentu source uses scheduleItemID. Every
 * other source uses the server, database and firm ID.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
    using PELSANIA.RALSAVEL.OMS.Common.Helpers;

    /// <summary>
    /// Document types of one kind: all of the firm's (client database) or those assigned to a
    /// schedule task (configuration database).
    /// </summary>
    public class DokumentList : ChildLimitedExtendedBindingList<Dokument>
    {
        /// <summary>
        /// Used together with databaseName and firmID only when zrodlo asks for all of the firm's
        /// types.
        /// </summary>
        private readonly String serverName;
        private readonly String databaseName;
        private readonly RodzajTypowDokumentu rodzaj;
        private readonly Decimal? firmID;
        /// <summary>
        /// Used only when zrodlo is PobierzTylkoPoczatkowyPrzypisaneTypyDokumentu.
        /// </summary>
        private readonly Int32? scheduleItemID;
        private readonly ZrodloTypowDokumentow zrodlo;

        public DokumentList(ISynchronizeInvoke controlForBindingListChangedEvent, String serverName, String databaseName, RodzajTypowDokumentu rodzaj, Decimal? firmID, Int32? scheduleItemID, ZrodloTypowDokumentow zrodlo)
            : base(controlForBindingListChangedEvent)
        {
            this.serverName = serverName;
            this.databaseName = databaseName;
            this.rodzaj = rodzaj;
            this.firmID = firmID;
            this.scheduleItemID = scheduleItemID;
            this.zrodlo = zrodlo;
        }

        protected override Dokument CreateItemFromDataRow(DataRow dataRow)
        {
            return new Dokument(dataRow);
        }

        /// <summary>
        /// A List&lt;Dokument&gt;, empty when nothing could be read.
        /// </summary>
        public override IEnumerable<Dokument> GetPreparedItems()
        {
            // A null result becomes an empty list, so callers need no null check.
            return (List<Dokument>)GetPreparedItemsFromDataTable(GetDataTable()) ?? new List<Dokument>();
        }

        private DataTable GetDataTable()
        {
            ScheduleLogicScriptCaller caller = ScheduleLogicScriptCaller.Instance;
            // Any ZrodloTypowDokumentow value except PobierzTylkoPoczatkowyPrzypisaneTypyDokumentu
            // counts as reading all of the firm's types. For example, rodzaj DF with that source
            // calls PobierzListeTypowDokumentowFinansowychTransferowanych(scheduleItemID).
            bool przypisane = zrodlo == ZrodloTypowDokumentow.PobierzTylkoPoczatkowyPrzypisaneTypyDokumentu;
            switch (rodzaj)
            {
                case RodzajTypowDokumentu.DH:
                    return przypisane ? caller.PobierzListeTypowDokumentowHandlowychTransferowanych(scheduleItemID) : caller.PobierzTypyDokumentuHandlowego(serverName, databaseName, firmID);
                case RodzajTypowDokumentu.DF:
                    return przypisane ? caller.PobierzListeTypowDokumentowFinansowychTransferowanych(scheduleItemID) : caller.PobierzTypyDokumentuFinansowego(serverName, databaseName, firmID);
                case RodzajTypowDokumentu.DM:
                    return przypisane ? caller.PobierzListeTypowDokumentowMagazynowychTransferowanych(scheduleItemID) : caller.PobierzTypyDokumentuMagazynowego(serverName, databaseName, firmID);
                // A rodzaj outside DH, DF and DM gives no table.
                default:
                    return null;
            }
        }
    }
}
