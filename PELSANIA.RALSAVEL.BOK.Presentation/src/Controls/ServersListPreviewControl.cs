/*
 * A WinForms user control that lists configured database servers in a DevExpress grid and offers
 * add, edit, delete and service management through buttons and shortcut keys. Callers fill or
 * refresh the grid with RefreshDataSource. Each refresh reuses the ServerItemsList already held by
 * the binding source, or creates and binds one the first time, and then sets which buttons are
 * enabled. Focus changes reach listeners through FocusedItemChanged, which is raised both by the
 * grid and around each refill. The add and edit handlers store a server ID in toFocusItemID before
 * refreshing, so the refilled list focuses that server again.
 */
using DevExpress.XtraGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public class ServersListPreviewControl : BaseUserControl
    {
        #region Events

        /// <summary>
        /// Carries the focused ServerItem or null; it fires when the user moves focus and at least
        /// twice during each refresh.
        /// </summary>
        public event EventHandler<OMS.Common.Events.GenericEventArgs<ServerItem>> FocusedItemChanged;

        protected void OnFocusedItemChanged(ServerItem focusedItem)
        {
            // Copying the delegate to a local before the null check means a listener that
            // unsubscribes between the check and the call cannot cause a null delegate to be
            // invoked.
            EventHandler<OMS.Common.Events.GenericEventArgs<ServerItem>> h = FocusedItemChanged;
            if (h != null) h(this, new OMS.Common.Events.GenericEventArgs<ServerItem>(focusedItem));
        }

        #endregion

        #region Constructors

        public ServersListPreviewControl()
        {
            // Must run first, because every later step in the constructor uses the controls it
            // creates.
            InitializeComponent();

            // The subtitle depends on the application kind: one kind writes data to the listed
            // server, the other reads data from it.
            subtitleLabelControl.Text = OMS.Common.BusinessLogic.ApplicationLaunching.ApplicationLauncher.Instance.IsMZBApplicationKind
                ? "Lista prezentuje połączenia z serwerem, do którego dane mają być zapisywane."
                : "Lista prezentuje połączenia z serwerem, z którego dane mają być pobierane.";

            gridView.SetStandardGridViewProperties();

            // The shortcuts set on these buttons are what HandleOnKeyDown hands each key to;
            // Ctrl+F2 and F2 differ only by the Control modifier.
            operationButtonManageService.SetProperties(new OMS.Presentation.Core.BusinessLogic.Common.MenuOperationItem() { ItemShortcutKey = Keys.Control | Keys.F2, OperationName = "U&sługa", OperationTip = "Zarządzaj usługą transferu", OperationHandler = operationButtonManageService_ButtonClick });

            operationButtonAdd.SetProperties(new OMS.Presentation.Core.BusinessLogic.Common.MenuOperationItem() { ItemShortcutKey = Keys.Insert, OperationName = "&Dodaj", OperationHandler = operationButtonAdd_ButtonClick });
            operationButtonEdit.SetProperties(new OMS.Presentation.Core.BusinessLogic.Common.MenuOperationItem() { ItemShortcutKey = Keys.F2, OperationName = "&Popraw", OperationHandler = operationButtonEdit_ButtonClick });
            operationButtonDelete.SetProperties(new OMS.Presentation.Core.BusinessLogic.Common.MenuOperationItem() { ItemShortcutKey = Keys.Delete, OperationName = "&Usuń", OperationHandler = operationButtonDelete_ButtonClick });

            // Columns are defined here, before RefreshDataSource binds any list, so bound data
            // meets an existing column layout.
            InitializeColumns();

            // Subscribed after the columns are set up, so setting up the grid does not raise the
            // event.
            this.gridView.FocusedRowChanged += gridView_FocusedRowChanged;
        }

        /// <summary>
        /// visibleIndex numbers the columns 0 to 3 in the order they are declared.
        /// </summary>
        private void InitializeColumns()
        {
            int visibleIndex = 0;

            // Each FieldName must match a ServerItem property name, because the grid reads cell
            // values by that name from the bound items.
            DevExpress.XtraGrid.Columns.GridColumn serverIDGridColumn = new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "ID serwera", FieldName = "ServerID", Visible = true, VisibleIndex = visibleIndex++ };
            DevExpress.XtraGrid.Columns.GridColumn serverNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "Serwer", ToolTip = "Nazwa serwera bazy danych", FieldName = "ServerName", Visible = true, VisibleIndex = visibleIndex++ };
            DevExpress.XtraGrid.Columns.GridColumn directionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "Kierunek transferu", ToolTip = "Nazwa kierunku transferu", FieldName = "DataTransferDirectionName", Visible = true, VisibleIndex = visibleIndex++ };
            DevExpress.XtraGrid.Columns.GridColumn activeTransferGridColumn = new DevExpress.XtraGrid.Columns.GridColumn() { Caption = "Transfer aktywny", FieldName = "ActiveTransfer", Visible = true, VisibleIndex = visibleIndex++ };

            // The array order matches the VisibleIndex values 0 to 3, so the displayed order and
            // the collection order agree.
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { serverIDGridColumn, serverNameGridColumn, directionGridColumn, activeTransferGridColumn });

            // The ID column is hidden only after it has been added, so it stays in the view but is
            // not displayed.
            serverIDGridColumn.Visible = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Server ID to focus after the next refresh; SetGridControlDataSource uses it once and
        /// then clears it, whether or not the row was found.
        /// </summary>
        private int? toFocusItemID = null;

        /// <summary>
        /// This can also fire when SetGridControlDataSource sets FocusedRowHandle, so listeners may
        /// receive the same item more than once during a refresh.
        /// </summary>
        void gridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Row handles that are not data rows give null here, so listeners must accept null.
            OnFocusedItemChanged(this.gridView.GetRow(e.FocusedRowHandle) as ServerItem);
        }

        /// <summary>
        /// Buttons are tried in order and the first one that handles the key stops the chain, so
        /// Ctrl+F2 for the service is checked before F2 for edit.
        /// </summary>
        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            return this.operationButtonManageService.HandleOnKeyDown(e)
                || this.operationButtonAdd.HandleOnKeyDown(e)
                || this.operationButtonEdit.HandleOnKeyDown(e)
                || this.operationButtonDelete.HandleOnKeyDown(e)

                || base.HandleOnKeyDown(e);
        }

        /// <summary>
        /// The dialog is modal and is disposed when it closes; the server list is not refreshed
        /// afterwards.
        /// </summary>
        private void operationButtonManageService_ButtonClick(object sender, EventArgs e)
        {
            using (WindowsServiceHelperForm form = new WindowsServiceHelperForm(BOServiceHelper.Instance))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// A null ServerID after the dialog closes means nothing was saved, so the list is neither
        /// refreshed nor refocused.
        /// </summary>
        private void operationButtonAdd_ButtonClick(object sender, EventArgs e)
        {
            using (ServerItemEditForm form = new ServerItemEditForm())
            {
                form.ShowDialog();
                // Assigning even a null here means a cancelled add leaves toFocusItemID null, so
                // no later refresh focuses an old ID.
                toFocusItemID = form.ServerID;

                if (toFocusItemID.HasValue) RefreshDataSource();
            }
        }

        private void operationButtonEdit_ButtonClick(object sender, EventArgs e)
        {
            ServerItem focusedItem = GetFocusedItem();

            // Items without a ServerID are skipped, since both the refocus after saving and the
            // edit itself need the ID.
            if (focusedItem != null && focusedItem.ServerID.HasValue)
            {
                // The try/finally gives the same disposal as the using block in the add handler,
                // even if filling the controls or showing the dialog throws.
                ServerItemEditForm form = new ServerItemEditForm();
                try
                {
                    form.FillControlsForEditAction(focusedItem);

                    // Only a confirmed edit refreshes the list, and focus returns to the edited
                    // server.
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        toFocusItemID = focusedItem.ServerID.Value;
                        RefreshDataSource();
                    }
                }
                finally
                {
                    if (form != null) form.Dispose();
                }
            }
        }

        private void operationButtonDelete_ButtonClick(object sender, EventArgs e)
        {
            ServerItem focusedItem = GetFocusedItem();

            if (focusedItem != null)
            {
                // Deletion needs an explicit Yes; any other answer leaves the configuration
                // unchanged.
                if (LogEx.Instance.ShowMessage(String.Format("Czy usunąć serwer bazy danych \"{0}\" z konfiguracji?", focusedItem.ServerName), "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The server is removed by its ID, then the list is refilled; no toFocusItemID
                    // is set, so focus lands wherever the grid leaves it after the refill.
                    OMS.BusinessLogic.Core.BusinessLogic.DataAccess.ServerLogicScriptCaller.Instance.UsunSerwerBazyDanych(focusedItem.ServerID.Value);
                    RefreshDataSource();
                }
            }
        }

        /// <summary>
        /// Reuses the bound list when there is one, then sets which buttons are available.
        /// </summary>
        public void RefreshDataSource()
        {
            bool created;
            // created tells SetGridControlDataSource whether this list still has to be bound to
            // the grid.
            ServerItemsList itemsList = GetDataSource(out created);

            SetGridControlDataSource(itemsList.GetPreparedItems(), itemsList, created);

            //Buttons
            {
                bool isServicesMachine = ParametersSettings.IsServicesMachine();
                // The service can be managed only on the services machine.
                operationButtonManageService.Enabled = isServicesMachine;

                // Adding stays enabled even when the list is empty, so the first server can always
                // be created.
                bool enableItemActions = true;
                operationButtonAdd.Enabled = enableItemActions;

                // Edit and delete need at least one row; adding is always allowed.
                enableItemActions = itemsList.Any();
                // Example: after the last server is deleted, itemsList.Any() is false and both
                // buttons turn off until a server is added.
                operationButtonEdit.Enabled = enableItemActions;
                operationButtonDelete.Enabled = enableItemActions;
            }
        }

        /// <summary>
        /// Listeners first get null so they drop the previous item while the list is refilled, then
        /// get the row that ends up focused.
        /// </summary>
        private void SetGridControlDataSource(IEnumerable<ServerItem> preparedItems, ServerItemsList itemsList, bool created)
        {
            // This goes out before the refill, so listeners never hold an item from the old
            // contents while the list changes underneath them.
            OnFocusedItemChanged(null);

            // The flags are the negation of created, so a first fill and later refills of the same
            // list are handled differently.
            itemsList.FillFromPreparedItems(preparedItems, !created, !created);

            // The list is bound only when first created; later refreshes refill the same instance,
            // so the grid keeps its binding.
            if (created) this.bindingSource.DataSource = itemsList;

            // Only set by the add and edit handlers; a plain refresh or a delete skips straight to
            // reporting the current focus.
            if (toFocusItemID.HasValue)
            {
                // Compares nullable IDs, so items without a ServerID never match.
                ServerItem toFocusItem = itemsList.FirstOrDefault(item => item.ServerID == toFocusItemID);

                if (toFocusItem != null)
                {
                    // Example: with the grid sorted by server name, the item at list index 0 may
                    // be shown in the third row, so its list index cannot be used as a row handle.
                    int itemIndex = itemsList.IndexOf(toFocusItem);
                    // The list index is converted to a row handle because the grid's row order can
                    // differ from the list order.
                    this.gridView.FocusedRowHandle = this.gridView.GetRowHandle(itemIndex);
                }

                // Cleared even when no row matched, such as a server that was removed in the
                // meantime, so a later refresh does not try to focus it again.
                toFocusItemID = null;
            }

            // The final event reports whichever row is focused after the refill, whether or not
            // the requested server was found.
            EnsureOnFocusedItemChanged();
        }

        private void EnsureOnFocusedItemChanged()
        {
            OnFocusedItemChanged(GetFocusedItem());
        }

        /// <summary>
        /// Returns null when no row is focused or the focused server has no ID yet.
        /// </summary>
        public int? GetFocusedItemID()
        {
            // Starts as null, so a missing focused row and a focused server without an ID give the
            // same result.
            int? result = default(int?);

            ServerItem focusedItem = GetFocusedItem();
            if (focusedItem != null) result = focusedItem.ServerID;

            return result;
        }

        public ServerItem GetFocusedItem()
        {
            // The as cast yields null both when nothing is focused and when the focused row is not
            // a ServerItem.
            return this.gridView.GetFocusedRow() as ServerItem;
        }

        private ServerItemsList GetCurrentDataSource()
        {
            // Null before the first RefreshDataSource, which GetDataSource treats as the signal to
            // create a list.
            return this.bindingSource.DataSource as ServerItemsList;
        }

        /// <summary>
        /// created is true when the binding source does not yet hold a ServerItemsList, and a new
        /// one is made for the grid.
        /// </summary>
        private ServerItemsList GetDataSource(out bool created)
        {
            ServerItemsList result = GetCurrentDataSource();

            created = result == null;
            // A list is created only here, and SetGridControlDataSource binds it, so later
            // refreshes find and reuse this same instance.
            if (created) result = new ServerItemsList(this.gridControl);

            return result;
        }
      
        #endregion

        #region VS generated

        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// components holds bindingSource, so disposing it releases the binding source; the base
        /// call disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a group control filling the area with the subtitle, a two-pixel
        /// separator line and the grid bound to bindingSource, plus a bottom panel whose four
        /// buttons are anchored to the right. The subtitle text set here is replaced in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonDelete = new OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonEdit = new OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonAdd = new OMS.Presentation.Core.Controls.OperationButton();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.panelControlLine = new DevExpress.XtraEditors.PanelControl();
            this.subtitleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.operationButtonManageService = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLine)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 49);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(596, 483);
            this.gridControl.TabIndex = 2;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.operationButtonManageService);
            this.panelControlBottom.Controls.Add(this.operationButtonDelete);
            this.panelControlBottom.Controls.Add(this.operationButtonEdit);
            this.panelControlBottom.Controls.Add(this.operationButtonAdd);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(0, 534);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(600, 66);
            this.panelControlBottom.TabIndex = 1;
            // 
            // operationButtonDelete
            // 
            this.operationButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonDelete.Location = new System.Drawing.Point(505, 6);
            this.operationButtonDelete.Name = "operationButtonDelete";
            this.operationButtonDelete.Size = new System.Drawing.Size(75, 38);
            this.operationButtonDelete.TabIndex = 3;
            // 
            // operationButtonEdit
            // 
            this.operationButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonEdit.Location = new System.Drawing.Point(424, 6);
            this.operationButtonEdit.Name = "operationButtonEdit";
            this.operationButtonEdit.Size = new System.Drawing.Size(75, 38);
            this.operationButtonEdit.TabIndex = 2;
            // 
            // operationButtonAdd
            // 
            this.operationButtonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonAdd.Location = new System.Drawing.Point(343, 6);
            this.operationButtonAdd.Name = "operationButtonAdd";
            this.operationButtonAdd.Size = new System.Drawing.Size(75, 38);
            this.operationButtonAdd.TabIndex = 1;
            // 
            // groupControl
            // 
            this.groupControl.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_bazy_danych_16x16;
            this.groupControl.Controls.Add(this.gridControl);
            this.groupControl.Controls.Add(this.panelControlLine);
            this.groupControl.Controls.Add(this.subtitleLabelControl);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(600, 534);
            this.groupControl.TabIndex = 0;
            this.groupControl.Text = "Serwery baz danych";
            // 
            // panelControlLine
            // 
            this.panelControlLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlLine.Location = new System.Drawing.Point(2, 47);
            this.panelControlLine.Name = "panelControlLine";
            this.panelControlLine.Size = new System.Drawing.Size(596, 2);
            this.panelControlLine.TabIndex = 1;
            // 
            // subtitleLabelControl
            // 
            this.subtitleLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.subtitleLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.subtitleLabelControl.Location = new System.Drawing.Point(2, 24);
            this.subtitleLabelControl.Name = "subtitleLabelControl";
            this.subtitleLabelControl.Padding = new System.Windows.Forms.Padding(5);
            this.subtitleLabelControl.Size = new System.Drawing.Size(596, 23);
            this.subtitleLabelControl.TabIndex = 0;
            this.subtitleLabelControl.Text = "TODO: Ustalić opis pod tytułem";
            // 
            // operationButtonManageService
            // 
            this.operationButtonManageService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonManageService.Location = new System.Drawing.Point(262, 6);
            this.operationButtonManageService.Name = "operationButtonManageService";
            this.operationButtonManageService.Size = new System.Drawing.Size(75, 38);
            this.operationButtonManageService.TabIndex = 0;
            // 
            // ServersListPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Controls.Add(this.panelControlBottom);
            this.Name = "ServersListPreviewControl";
            this.Size = new System.Drawing.Size(600, 600);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLine)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.PanelControl panelControlLine;
        private DevExpress.XtraEditors.LabelControl subtitleLabelControl;
        private OMS.Presentation.Core.Controls.OperationButton operationButtonDelete;
        private OMS.Presentation.Core.Controls.OperationButton operationButtonEdit;
        private OMS.Presentation.Core.Controls.OperationButton operationButtonAdd;
        /// <summary>
        /// Sits between the grid and the ServerItemsList; its DataSource is the only place the
        /// control keeps the current list.
        /// </summary>
        private BindingSource bindingSource;
        private OMS.Presentation.Core.Controls.OperationButton operationButtonManageService;
    }
}
