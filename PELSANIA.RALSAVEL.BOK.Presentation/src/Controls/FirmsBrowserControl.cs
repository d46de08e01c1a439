/*
 * Two DevExpress grid controls that list firms inside a captioned group box, with a subtitle label
 * and a thin line above the grid. FirmsBrowserControl builds a fixed column set at design time and
 * keeps one FirmsList bound through its BindingSource. The first fill creates and binds that list;
 * later fills merge into the same list instance. FirmsOnlineBrowserControl gets its list and grid
 * from its generic base, builds its columns in code, and can add a selection column and two detail
 * levels under each master row when asked. In both controls, key presses go to the selection
 * helper first and then to the base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using FirmMsg = PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO.Firm;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public class FirmsBrowserControl : BaseUserControl
    {
        /// <summary>
        /// Created in the constructor, and every key press is offered to it before the base class
        /// handles it.
        /// </summary>
        private DXGridWithSelectableColumnHelper gridWithSelectableColumnHelper;

        private GridControl gridControl;
        private GridView gridView;
        private BindingSource bindingSource;
        private GridColumn gridColumnFirmID;
        private GridColumn gridColumnName;
        private GridColumn gridColumnNip;
        private GridColumn gridColumnFakir;
        private GridColumn gridColumnKaper;
        private GridColumn gridColumnMag;
        private GroupControl groupControl;
        private PanelControl panelControlLine;
        private LabelControl subtitleLabelControl;

        private IContainer components = null;

        public FirmsBrowserControl()
        {
            InitializeComponent();

            // This must run after InitializeComponent, because gridView is still null before that
            // call; the helper gets the view, the "Selected" field name and its caption.
            this.gridWithSelectableColumnHelper = new DXGridWithSelectableColumnHelper(this.gridView, "Selected", "Zaznaczona");

            // The designer code leaves this column visible at index 0, and this line hides it at
            // run time; the column stays in the view's Columns collection.
            this.gridColumnFirmID.Visible = false;
        }

        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            // If the helper reports the key as handled, the base handler is skipped.
            return (this.gridWithSelectableColumnHelper.HandleOnKeyDown(e)) || base.HandleOnKeyDown(e);
        }

        #region Inner controls properties

        /// <summary>
        /// These default values match the texts set in InitializeComponent, so the designer
        /// serializes a value only when it differs from them.
        /// </summary>
        [DefaultValue("Firmy do zaimportowania")]
        [Category("Inner controls properties")]
        public string GroupControlText
        {
            get { return this.groupControl.Text; }
            set { this.groupControl.Text = value; }
        }

        [DefaultValue(null)]
        [Category("Inner controls properties")]
        public Image GroupControlCaptionImage
        {
            get { return this.groupControl.CaptionImage; }
            set { this.groupControl.CaptionImage = value; }
        }

        [DefaultValue("TODO: Ustalić opis pod tytułem")]
        [Category("Inner controls properties")]
        public string SubtitleLabelControlText
        {
            get { return this.subtitleLabelControl.Text; }
            set { this.subtitleLabelControl.Text = value; }
        }

        #endregion

        #region Data

        /// <summary>
        /// Gets the current or a new list, lets that list prepare its items from the given
        /// connection configuration, and then fills the list through the three-argument overload.
        /// </summary>
        public void RefreshDataSource(IDatabaseConnectionConfiguration connectionConfiguration)
        {
            bool dataSourceCreatedNow;
            FirmsList dataSource = GetDataSource(out dataSourceCreatedNow);

            SetGridControlDataSource(dataSource.GetPreparedItems(connectionConfiguration), dataSource, dataSourceCreatedNow);
        }

        /// <summary>
        /// Same path as RefreshDataSource, except the caller supplies the already prepared items.
        /// </summary>
        public void SetGridControlDataSource(IEnumerable<FirmMsg> preparedItems)
        {
            bool dataSourceCreatedNow;
            FirmsList dataSource = GetDataSource(out dataSourceCreatedNow);

            this.SetGridControlDataSource(preparedItems, dataSource, dataSourceCreatedNow);
        }
        /// <summary>
        /// The created flag selects the mode: a new list is filled plainly and then bound, while an
        /// existing list gets the items merged in and all of them marked as loaded. For example,
        /// the first call sees a null source, so created is true, both flags are false, and the
        /// list is bound. A second call finds the bound FirmsList, so created is false, both flags
        /// are true, and nothing is rebound.
        /// </summary>
        public void SetGridControlDataSource(IEnumerable<FirmMsg> preparedItems, FirmsList itemsList, bool created)
        {
            itemsList.FillFromPreparedItems(preparedItems, overwriteByMergingProperties: !created, considerAllItemsAsLoaded: !created);

            if (created)
            {
                this.bindingSource.DataSource = itemsList;
            }
        }

        /// <summary>
        /// Returns null if nothing is bound or the bound object is not a FirmsList.
        /// </summary>
        public FirmsList GetCurrentDataSource()
        {
            return this.bindingSource.DataSource as FirmsList;
        }

        /// <summary>
        /// A newly created list is not bound here, so callers must pass created on to
        /// SetGridControlDataSource, which binds the list only when created is true.
        /// </summary>
        public FirmsList GetDataSource(out bool created)
        {
            FirmsList currentDataSource = this.GetCurrentDataSource();
            created = currentDataSource == null;

            if (created)
            {
                currentDataSource = new FirmsList(this.gridControl);
            }

            return currentDataSource;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The group box fills this control, the subtitle label and the 2-pixel line panel are
        /// docked to the top, and the grid fills the rest of the area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.gridControl = new GridControl();
            this.bindingSource = new BindingSource(this.components);
            this.gridView = new GridView();
            this.gridColumnFirmID = new GridColumn();
            this.gridColumnName = new GridColumn();
            this.gridColumnNip = new GridColumn();
            this.gridColumnFakir = new GridColumn();
            this.gridColumnKaper = new GridColumn();
            this.gridColumnMag = new GridColumn();
            this.groupControl = new GroupControl();
            this.panelControlLine = new PanelControl();
            this.subtitleLabelControl = new LabelControl();
            ((ISupportInitialize)(this.gridControl)).BeginInit();
            ((ISupportInitialize)(this.bindingSource)).BeginInit();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            ((ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((ISupportInitialize)(this.panelControlLine)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new Point(2, 49);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new Size(296, 249);
            this.gridControl.TabIndex = 2;
            this.gridControl.ViewCollection.AddRange(new BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new GridColumn[] {
            this.gridColumnFirmID,
            this.gridColumnName,
            this.gridColumnNip,
            this.gridColumnFakir,
            this.gridColumnKaper,
            this.gridColumnMag});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            // 
            // gridColumnFirmID
            // 
            this.gridColumnFirmID.Caption = "ID firmy";
            this.gridColumnFirmID.FieldName = "FirmID";
            this.gridColumnFirmID.Name = "gridColumnFirmID";
            this.gridColumnFirmID.Visible = true;
            this.gridColumnFirmID.VisibleIndex = 0;
            this.gridColumnFirmID.Width = 40;
            // 
            // gridColumnName
            // 
            this.gridColumnName.Caption = "Firma";
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 1;
            this.gridColumnName.Width = 40;
            // 
            // gridColumnNip
            // 
            this.gridColumnNip.Caption = "NIP";
            this.gridColumnNip.FieldName = "Nip";
            this.gridColumnNip.Name = "gridColumnNip";
            this.gridColumnNip.Visible = true;
            this.gridColumnNip.VisibleIndex = 2;
            this.gridColumnNip.Width = 40;
            // 
            // gridColumnFakir
            // 
            this.gridColumnFakir.Caption = "FaKir";
            this.gridColumnFakir.FieldName = "Fakir";
            this.gridColumnFakir.Name = "gridColumnFakir";
            this.gridColumnFakir.Visible = true;
            this.gridColumnFakir.VisibleIndex = 3;
            this.gridColumnFakir.Width = 40;
            // 
            // gridColumnKaper
            // 
            this.gridColumnKaper.Caption = "KaPeR";
            this.gridColumnKaper.FieldName = "Kaper";
            this.gridColumnKaper.Name = "gridColumnKaper";
            this.gridColumnKaper.Visible = true;
            this.gridColumnKaper.VisibleIndex = 4;
            this.gridColumnKaper.Width = 40;
            // 
            // gridColumnMag
            // 
            this.gridColumnMag.Caption = "Mag";
            this.gridColumnMag.FieldName = "Mag";
            this.gridColumnMag.Name = "gridColumnMag";
            this.gridColumnMag.Visible = true;
            this.gridColumnMag.VisibleIndex = 5;
            this.gridColumnMag.Width = 42;
            // 
            // groupControl
            // 
            this.groupControl.CaptionImage = PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.firmy_online_16x16;
            this.groupControl.Controls.Add(this.gridControl);
            this.groupControl.Controls.Add(this.panelControlLine);
            this.groupControl.Controls.Add(this.subtitleLabelControl);
            this.groupControl.Dock = DockStyle.Fill;
            this.groupControl.Location = new Point(0, 0);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new Size(300, 300);
            this.groupControl.TabIndex = 0;
            this.groupControl.Text = "Firmy do zaimportowania";
            // 
            // panelControlLine
            // 
            this.panelControlLine.Dock = DockStyle.Top;
            this.panelControlLine.Location = new Point(2, 47);
            this.panelControlLine.Name = "panelControlLine";
            this.panelControlLine.Size = new Size(296, 2);
            this.panelControlLine.TabIndex = 1;
            // 
            // subtitleLabelControl
            // 
            this.subtitleLabelControl.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.subtitleLabelControl.Dock = DockStyle.Top;
            this.subtitleLabelControl.Location = new Point(2, 24);
            this.subtitleLabelControl.Name = "subtitleLabelControl";
            this.subtitleLabelControl.Padding = new Padding(5);
            this.subtitleLabelControl.Size = new Size(296, 23);
            this.subtitleLabelControl.TabIndex = 0;
            this.subtitleLabelControl.Text = "TODO: Ustalić opis pod tytułem";
            // 
            // FirmsBrowserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Name = "FirmsBrowserControl";
            this.Size = new Size(300, 300);
            ((ISupportInitialize)(this.gridControl)).EndInit();
            ((ISupportInitialize)(this.bindingSource)).EndInit();
            ((ISupportInitialize)(this.gridView)).EndInit();
            ((ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControlLine)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// The list and the grid come from the generic base class; this class supplies the list type,
    /// the column set, the caption and the optional detail levels.
    /// </summary>
    public class FirmsOnlineBrowserControl : GenericDroppableBrowserControl<FirmsOnlineList, FirmOnline>
    {
        /// <summary>
        /// Stays null until EnsureAddSelectedColumn is called, so HandleOnKeyDown checks it before
        /// use.
        /// </summary>
        private DXGridWithSelectableColumnHelper gridWithSelectableColumnHelper;

        /// <summary>
        /// The list is tied to the inherited grid control, in the same way FirmsBrowserControl ties
        /// its list to its own grid.
        /// </summary>
        protected override FirmsOnlineList CreateDataSourceList()
        {
            return new FirmsOnlineList(this.gridControl);
        }

        protected override void InitializeColumns()
        {
            InitializeColumns(this.gridView);
        }

        /// <summary>
        /// The method is static and takes the view as a parameter, so other grids can reuse this
        /// column set. Each column gets the next visible index, 0 through 7, before all eight are
        /// added in that order.
        /// </summary>
        public static void InitializeColumns(GridView gridView)
        {
            int visibleIndex = 0;
            GridColumn firmOnlineIDGridColumn = new GridColumn();
            firmOnlineIDGridColumn.Caption = "ID firmy on-line";
            firmOnlineIDGridColumn.FieldName = "FirmOnlineID";
            firmOnlineIDGridColumn.Visible = true;
            firmOnlineIDGridColumn.VisibleIndex = visibleIndex++;
            GridColumn serverNameGridColumn = new GridColumn();
            serverNameGridColumn.Caption = "Serwer";
            serverNameGridColumn.FieldName = "ServerName";
            serverNameGridColumn.Visible = true;
            serverNameGridColumn.VisibleIndex = visibleIndex++;
            GridColumn databaseNameGridColumn = new GridColumn();
            databaseNameGridColumn.Caption = "Baza danych";
            databaseNameGridColumn.FieldName = "DatabaseName";
            databaseNameGridColumn.Visible = true;
            databaseNameGridColumn.VisibleIndex = visibleIndex++;
            GridColumn firmIDGridColumn = new GridColumn();
            firmIDGridColumn.Caption = "ID firmy";
            firmIDGridColumn.FieldName = "FirmID";
            firmIDGridColumn.Visible = true;
            firmIDGridColumn.VisibleIndex = visibleIndex++;
            GridColumn nameGridColumn = new GridColumn();
            nameGridColumn.Caption = "Firma";
            nameGridColumn.FieldName = "Name";
            nameGridColumn.Visible = true;
            nameGridColumn.VisibleIndex = visibleIndex++;
            GridColumn fakirGridColumn = new GridColumn();
            fakirGridColumn.Caption = "FaKir";
            fakirGridColumn.FieldName = "Fakir";
            fakirGridColumn.Visible = true;
            fakirGridColumn.VisibleIndex = visibleIndex++;
            GridColumn kaperGridColumn = new GridColumn();
            kaperGridColumn.Caption = "KaPeR";
            kaperGridColumn.FieldName = "Kaper";
            kaperGridColumn.Visible = true;
            kaperGridColumn.VisibleIndex = visibleIndex++;
            GridColumn magGridColumn = new GridColumn();
            magGridColumn.Caption = "Mag";
            magGridColumn.FieldName = "Mag";
            magGridColumn.Visible = true;
            magGridColumn.VisibleIndex = visibleIndex++;
            gridView.Columns.AddRange(new GridColumn[8]
            {
        firmOnlineIDGridColumn,
        serverNameGridColumn,
        databaseNameGridColumn,
        firmIDGridColumn,
        nameGridColumn,
        fakirGridColumn,
        kaperGridColumn,
        magGridColumn
            });
            // Both ID columns are hidden only after being added, so they stay bindable. Six
            // columns are left on screen: Serwer, Baza danych, Firma, FaKir, KaPeR and Mag.
            firmOnlineIDGridColumn.Visible = false;
            firmIDGridColumn.Visible = false;
        }

        /// <summary>
        /// The caption and image replace the defaults through the public properties.
        /// </summary>
        public FirmsOnlineBrowserControl()
        {
            this.GroupControlCaptionImage = PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.firmy_online_16x16;
            this.GroupControlText = "Firmy on-line";
        }

        /// <summary>
        /// Repeated calls keep the first helper, so the view never gets a second selection helper.
        /// </summary>
        public void EnsureAddSelectedColumn()
        {
            if (this.gridWithSelectableColumnHelper != null)
                return;
            this.gridWithSelectableColumnHelper = new DXGridWithSelectableColumnHelper(this.gridView, "Selected", "Zaznaczona");
        }

        /// <summary>
        /// The guard on an empty LevelTree makes later calls do nothing, so the two detail levels
        /// are added at most once. Each level's RelationName must equal the relation name exposed
        /// by the FirmOnline data.
        /// </summary>
        public void EnsureMasterView()
        {
            // Dodawanie widoków szczegółów
            if (this.gridControl.LevelTree.Nodes.Count == 0)
            {
                // Konfiguracja SFTP firmy on-line

                var firmOnlineSftpConfigurationsDetailView = new GridView();
                // Each detail view is configured between BeginInit and EndInit, and it is
                // registered in the grid's level tree and view collection before it is linked back
                // to the grid.
                firmOnlineSftpConfigurationsDetailView.BeginInit();

                var firmOnlineSftpConfigurationsDetailViewLevelNode = new GridLevelNode
                {
                    LevelTemplate = firmOnlineSftpConfigurationsDetailView,
                    RelationName = "SftpConfigurationItems" // musi odpowiadać nazwie relacji na wszystkich warstwach 
                };

                this.gridControl.LevelTree.Nodes.AddRange(new GridLevelNode[] { firmOnlineSftpConfigurationsDetailViewLevelNode });
                this.gridControl.ViewCollection.AddRange(new BaseView[] { firmOnlineSftpConfigurationsDetailView });

                firmOnlineSftpConfigurationsDetailView.GridControl = this.gridControl;

                // The SFTP detail view reuses the column set from SFTPListPreviewControl.
                SFTPListPreviewControl.InitializeColumns(firmOnlineSftpConfigurationsDetailView);
                firmOnlineSftpConfigurationsDetailView.SetStandardGridViewProperties();

                firmOnlineSftpConfigurationsDetailView.EndInit();

                // Konfiguracja usera online

                var firmOnlineUsersOnlineDetailView = new GridView();
                firmOnlineUsersOnlineDetailView.BeginInit();

                var firmOnlineUsersOnlineDetailViewLevelNode = new GridLevelNode
                {
                    LevelTemplate = firmOnlineUsersOnlineDetailView,
                    RelationName = "UsersOnline" // musi odpowiadać nazwie relacji na wszystkich warstwach 
                };
                this.gridControl.LevelTree.Nodes.AddRange(new GridLevelNode[] { firmOnlineUsersOnlineDetailViewLevelNode });
                this.gridControl.ViewCollection.AddRange(new BaseView[] { firmOnlineUsersOnlineDetailView });

                firmOnlineUsersOnlineDetailView.GridControl = this.gridControl;

                firmOnlineUsersOnlineDetailView.SetStandardGridViewProperties();
                // The users detail view reuses the column set from UsersOnlineBrowserControl.
                UsersOnlineBrowserControl.InitializeColumns(firmOnlineUsersOnlineDetailView);

                firmOnlineUsersOnlineDetailView.EndInit();

                // Removing the handler before adding it keeps a single subscription on the master
                // view.
                this.gridView.MasterRowGetRelationDisplayCaption -= this.gridView_MasterRowGetRelationDisplayCaption;
                this.gridView.MasterRowGetRelationDisplayCaption += this.gridView_MasterRowGetRelationDisplayCaption;
            }
        }

        /// <summary>
        /// Passes the event to a helper typed on FirmOnline, which supplies the caption shown for
        /// each relation tab.
        /// </summary>
        private void gridView_MasterRowGetRelationDisplayCaption(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventArgs e)
        {
            (sender as GridView).HandleMasterRowGetRelationDisplayCaption<FirmOnline>(e);
        }

        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            // Without a helper, keys go straight to the base handler.
            return (this.gridWithSelectableColumnHelper != null && this.gridWithSelectableColumnHelper.HandleOnKeyDown(e)) || base.HandleOnKeyDown(e);
        }
    }
}
