/*
 * A grid browser for documents, built on a generic droppable browser. Callers set the connection
 * names, firm, schedule item and document-type settings through plain properties. The data-source
 * list factory passes these on, along with the grid. A second override adds two visible text
 * columns.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public class DokumentBrowserControl :
        GenericDroppableBrowserControl<DokumentList, Dokument>
    {
        private string serverName;
        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        private string databaseName;
        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }
        /// <summary>
        /// Passed to the list as the kind of document types to present.
        /// </summary>
        private PELSANIA.RALSAVEL.OMS.Common.Helpers.RodzajTypowDokumentu rodzajTypowDokumentowPrezentowanych;
        public PELSANIA.RALSAVEL.OMS.Common.Helpers.RodzajTypowDokumentu RodzajTypowDokumentowPrezentowanych
        {
            get { return rodzajTypowDokumentowPrezentowanych; }
            set { rodzajTypowDokumentowPrezentowanych = value; }
        }

        private decimal? firmID;
        public decimal? FirmID
        {
            get { return firmID; }
            set { firmID = value; }
        }

        /// <summary>
        /// The explicit null matches the default for an int?; it means no schedule item is given.
        /// </summary>
        private int? scheduleItemID = null;
        public int? ScheduleItemID
        {
            get { return scheduleItemID; }
            set { scheduleItemID = value; }
        }

        private ZrodloTypowDokumentow zrodloTypow;
        public ZrodloTypowDokumentow ZrodloTypow
        {
            get { return zrodloTypow; }
            set { zrodloTypow = value; }
        }

        /// <summary>
        /// Each property is read when this runs and is passed by value in this order: the grid,
        /// then the server, database, type kind, firm, schedule item and type source. A later
        /// property change does not reach a list that was already built.
        /// </summary>
        protected override DokumentList CreateDataSourceList()
        {
            return new DokumentList(
                    this.gridControl,
                    this.ServerName, this.DatabaseName,
                    RodzajTypowDokumentowPrezentowanych, FirmID, ScheduleItemID, ZrodloTypow);
        }

        /// <summary>
        /// The index++ steps give Sygnatura position 0 and Nazwa typu position 1. The Nazwa typu
        /// column binds to the field "Nazwa", not to a field named after its caption.
        /// </summary>
        protected override void InitializeColumns()
        {
            int index = 0;
            var sygnaturaColumn = new GridColumn { Caption = "Sygnatura", FieldName = "Sygnatura", Visible = true, VisibleIndex = index++ };
            var nazwaTypColumn = new GridColumn { Caption = "Nazwa typu", FieldName = "Nazwa", Visible = true, VisibleIndex = index++ };
            gridView.Columns.AddRange(
                new GridColumn[] { sygnaturaColumn, nazwaTypColumn });
        }
    }
}
