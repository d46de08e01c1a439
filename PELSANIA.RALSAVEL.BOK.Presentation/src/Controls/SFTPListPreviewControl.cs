/*
 * Shows connection configurations in a DevExpress grid bound through a BindingSource, with Add,
 * Edit and Delete buttons that open an edit form or call a delete script. The host calls the
 * public RefreshDataSource with a context; this stores the context, then reuses or creates the
 * item list, refills it and binds it on first creation. It also restores focus to a remembered ID
 * and raises FocusedItemChanged. Button handlers set that remembered ID before refreshing, so the
 * added or edited row ends up focused.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Events;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public class SFTPListPreviewControl : BaseUserControl
    {
        /// <summary>
        /// Assigned only by the public RefreshDataSource(context). While it is null or lacks a
        /// ServerID, Add does nothing and the list's ServerID is set to null.
        /// </summary>
        private MainControlsContext context;

        /// <summary>
        /// Each refresh raises this twice: first with null, then with the focused item, which is
        /// null when the grid is empty.
        /// </summary>
        public event EventHandler<GenericEventArgs<SftpConfigurationItem>> FocusedItemChanged;

        protected void OnFocusedItemChanged(SftpConfigurationItem focusedItem)
        {
            // Copying to a local first means a handler removed between the check and the call
            // cannot leave a null delegate to invoke.
            EventHandler<GenericEventArgs<SftpConfigurationItem>> handler = FocusedItemChanged;

            if (handler != null)
            {
                handler(this, new GenericEventArgs<SftpConfigurationItem>(focusedItem));
            }
        }

        public SFTPListPreviewControl()
        {
            InitializeComponent();

            // Columns are added in code; each FieldName is matched to a property name on the bound
            // items.
            InitializeColumns(gridView);
            subtitleLabelControl.Text = "Lista prezentuje pobrane konfiguracje połączeń z serwerem wymiany danych pomiędzy klientem a biurem.";

            gridView.SetStandardGridViewProperties();

            // Each button carries its shortcut key and click handler; HandleOnKeyDown hands keys
            // to the buttons.
            operationButtonAdd.SetProperties(
                new MenuOperationItem
                {
                    ItemShortcutKey = Keys.Insert,
                    OperationName = "&Dodaj",
                    OperationHandler = operationButtonAdd_ButtonClick,
                });

            operationButtonEdit.SetProperties(
                new MenuOperationItem
                {
                    ItemShortcutKey = Keys.F2,
                    OperationName = "&Popraw",
                    OperationHandler = operationButtonEdit_ButtonClick
                });

            operationButtonDelete.SetProperties(
                new MenuOperationItem
                {
                    ItemShortcutKey = Keys.Delete,
                    OperationName = "&Usuń",
                    OperationHandler = operationButtonDelete_ButtonClick
                });

            gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(gridView_FocusedRowChanged);
        }

        /// <summary>
        /// Static, so any GridView can get the same column set. Because of i++, VisibleIndex runs 0
        /// to 3 in declaration order: database, firm, NIP, branch number.
        /// </summary>
        public static void InitializeColumns(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            int i = 0;

            var columnDatabaseName = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Caption = "Baza danych",
                ToolTip = "Nazwa bazy danych",
                FieldName = "DatabaseName",
                Visible = true,
                VisibleIndex = i++,
            };

            var columnFirmName = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Caption = "Firma",
                ToolTip = "Nazwa firmy",
                FieldName = "FirmName",
                Visible = true,
                VisibleIndex = i++,
            };

            var columnFirmNip = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Caption = "NIP",
                ToolTip = "NIP firmy",
                FieldName = "FirmNip",
                Visible = true,
                VisibleIndex = i++,
            };

            var columnFirmBranchNumber = new DevExpress.XtraGrid.Columns.GridColumn()
            {
                Caption = "Numer oddziału",
                ToolTip = "Numer oddziału firmy",
                FieldName = "FirmBranchNumber",
                Visible = true,
                VisibleIndex = i++,
            };

            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                columnDatabaseName,
                columnFirmName,
                columnFirmNip,
                columnFirmBranchNumber
            });
        }

        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The as cast yields null when the focused row is not a SftpConfigurationItem, so
            // listeners may receive null.
            OnFocusedItemChanged(gridView.GetRow(e.FocusedRowHandle) as SftpConfigurationItem);
        }

        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            // Short-circuit order: the first button that accepts the key stops the chain; the base
            // class sees the key only if no button took it.
            return (operationButtonAdd.HandleOnKeyDown(e) || operationButtonEdit.HandleOnKeyDown(e) || operationButtonDelete.HandleOnKeyDown(e) ||
                    base.HandleOnKeyDown(e));
        }

        private void operationButtonAdd_ButtonClick(object sender, EventArgs e)
        {
            // A null firm ID passed to the form marks a new entry.
            if ((context != null) && context.ServerID.HasValue)
            {
                using (var form = new Forms.FirmSFTPEditForm(context.ServerID, context.ServerName, null, context.DataTransferDirectionName))
                {
                    form.ShowDialog();

                    // This ignores the dialog result: a refresh happens only when the form reports
                    // an ID, and the refresh then focuses that row.
                    toFocusItemID = form.SftpFirmID;

                    if (toFocusItemID.HasValue)
                    {
                        RefreshDataSource();
                    }
                }
            }
        }

        private void operationButtonEdit_ButtonClick(object sender, EventArgs e)
        {
            var item = GetFocusedItem();

            // Edit needs a focused item with both a server ID and a firm ID; otherwise it shows an
            // information message.
            if (!((item != null) && item.ServerID.HasValue && item.SftpFirmID.HasValue))
            {
                LogEx.Instance.ShowMessage("Nie wybrano konfiguracji połączenia.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            using (var form = new Forms.FirmSFTPEditForm(context.ServerID, context.ServerName, item.SftpFirmID, context.DataTransferDirectionName))
            {
                form.FillControlsForEditAction(item);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Refresh only on OK, and keep focus on the same configuration after the list
                    // is rebuilt.
                    toFocusItemID = item.SftpFirmID;
                    RefreshDataSource();
                }
            }
        }

        private void operationButtonDelete_ButtonClick(object sender, EventArgs e)
        {
            var item = GetFocusedItem();

            // Delete runs only for an item with a firm ID and after the user answers Yes. No focus
            // target is set, so focus goes wherever the grid puts it.
            if ((item != null) && item.SftpFirmID.HasValue && (LogEx.Instance.ShowMessage(string.Format("Czy usunąć wybraną konfigurację połączenia firmy \"{0}\" z serwerem wymiany danych?", item.FirmName), "Pytanie",
                                                                                           MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                FirmSFTPLogicScriptCaller.Instance.UsunSerwerSFTP(item.SftpFirmID.Value);
                RefreshDataSource();
            }
        }

        /// <summary>
        /// Entry point for the host; the stored context is also used by later Add and Edit actions.
        /// </summary>
        public void RefreshDataSource(MainControlsContext context)
        {
            this.context = context;

            RefreshDataSource();
        }

        private void RefreshDataSource()
        {
            bool created;
            var itemsList = GetDataSource(out created);

            // ServerID is assigned before GetPreparedItems is called on the same list.
            itemsList.ServerID = (context != null) ? context.ServerID : default(int?);

            SetGridControlDataSource(itemsList.GetPreparedItems(), itemsList, created);

            // Edit and Delete are enabled only when the list has items; Add's state is left
            // unchanged.
            bool enabled = ((itemsList != null) && itemsList.Any());

            operationButtonEdit.Enabled = enabled;
            operationButtonDelete.Enabled = enabled;
        }

        /// <summary>
        /// One-shot focus target: set by Add or Edit, then consumed and cleared by
        /// SetGridControlDataSource.
        /// </summary>
        private int? toFocusItemID = null;

        private void SetGridControlDataSource(IEnumerable<SftpConfigurationItem> preparedItems, SftpConfigurationItemsList itemsList, bool created)
        {
            // The null notification comes first, so listeners drop the previous item before the
            // list contents change.
            OnFocusedItemChanged(null);
            // The flags are true for a reused list and false for a freshly created one.
            itemsList.FillFromPreparedItems(preparedItems, !created, !created);

            // Binding happens only once, so later refreshes refill the same bound list in place.
            if (created)
            {
                bindingSource.DataSource = itemsList;
            }

            if (toFocusItemID.HasValue)
            {
                // Matches by firm ID. The list index is converted with GetRowHandle because
                // sorting or grouping can make the row handle differ from the index.
                var item = itemsList.FirstOrDefault(x => x.SftpFirmID == toFocusItemID);

                if (item != null)
                {
                    int index = itemsList.IndexOf(item);
                    gridView.FocusedRowHandle = gridView.GetRowHandle(index);
                }

                // Cleared even when no row matched, so a stale ID cannot take effect on a later
                // refresh.
                toFocusItemID = null;
            }

            EnsureOnFocusedItemChanged();
        }

        private void EnsureOnFocusedItemChanged()
        {
            OnFocusedItemChanged(GetFocusedItem());
        }

        /// <summary>
        /// Returns null when nothing is focused or when the focused item has no firm ID.
        /// </summary>
        public int? GetFocusedItemID()
        {
            int? result = null;

            var item = GetFocusedItem();

            if (item != null)
            {
                result = item.SftpFirmID;
            }

            return result;
        }

        public SftpConfigurationItem GetFocusedItem()
        {
            return gridView.GetFocusedRow() as SftpConfigurationItem;
        }

        private SftpConfigurationItemsList GetCurrentDataSource()
        {
            return bindingSource.DataSource as SftpConfigurationItemsList;
        }

        /// <summary>
        /// Reuses the list already bound to bindingSource; on the first call it creates a new list
        /// tied to gridControl and sets created so the caller binds it.
        /// </summary>
        private SftpConfigurationItemsList GetDataSource(out bool created)
        {
            var itemsList = GetCurrentDataSource();
            created = (itemsList == null);

            if (created)
            {
                itemsList = new SftpConfigurationItemsList(gridControl);
            }

            return itemsList;
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns components registered with it, including bindingSource, and
                // disposes them here.
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonDelete = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonEdit = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonAdd = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.panelControlLine = new DevExpress.XtraEditors.PanelControl();
            this.subtitleLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.Controls.Add(this.operationButtonDelete);
            this.panelControlBottom.Controls.Add(this.operationButtonEdit);
            this.panelControlBottom.Controls.Add(this.operationButtonAdd);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(0, 534);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(600, 66);
            this.panelControlBottom.TabIndex = 1;
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // operationButtonDelete
            // 
            this.operationButtonDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.operationButtonDelete.Location = new System.Drawing.Point(505, 6);
            this.operationButtonDelete.Name = "operationButtonDelete";
            this.operationButtonDelete.Size = new System.Drawing.Size(75, 38);
            this.operationButtonDelete.TabIndex = 2;
            // 
            // operationButtonEdit
            // 
            this.operationButtonEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.operationButtonEdit.Location = new System.Drawing.Point(424, 6);
            this.operationButtonEdit.Name = "operationButtonEdit";
            this.operationButtonEdit.Size = new System.Drawing.Size(75, 38);
            this.operationButtonEdit.TabIndex = 1;
            // 
            // operationButtonAdd
            // 
            this.operationButtonAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.operationButtonAdd.Location = new System.Drawing.Point(343, 6);
            this.operationButtonAdd.Name = "operationButtonAdd";
            this.operationButtonAdd.Size = new System.Drawing.Size(75, 38);
            this.operationButtonAdd.TabIndex = 0;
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
            // groupControl
            // 
            this.groupControl.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_polaczenia_SFTP_16x16;
            this.groupControl.Controls.Add(this.gridControl);
            this.groupControl.Controls.Add(this.panelControlLine);
            this.groupControl.Controls.Add(this.subtitleLabelControl);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(600, 534);
            this.groupControl.TabIndex = 0;
            this.groupControl.Text = "Konfiguracje połączeń";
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
            // SFTPListPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Controls.Add(this.panelControlBottom);
            this.Name = "SFTPListPreviewControl";
            this.Size = new System.Drawing.Size(600, 600);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private OperationButton operationButtonAdd;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private OperationButton operationButtonDelete;
        private OperationButton operationButtonEdit;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.PanelControl panelControlLine;
        private DevExpress.XtraEditors.LabelControl subtitleLabelControl;
        private System.Windows.Forms.BindingSource bindingSource;
    }
}
