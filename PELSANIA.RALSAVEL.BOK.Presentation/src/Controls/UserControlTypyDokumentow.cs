/*
 * Two document-type grids, one for unassigned and one for assigned types, are bound with the same
 * connection and context values, and rows move between them through a buttons control or drag and
 * drop before the assigned list is saved. The caller sets ServerName, DatabaseName,
 * RodzajTypowDokumentowPrezentowanych, FirmID and ScheduleItemID, then calls one of the two
 * SetGridControlDataSource methods, and later DoSave or GetDokumentList. Each move handler hands
 * one grid's selected or filtered rows to the other grid's MoveItems, then recomputes which of the
 * four buttons are enabled. While the assigned list's initial contents are bound, its moved-item
 * tracking is paused.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using DevExpress.XtraLayout;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    /// <summary>
    /// Two-list picker: unassigned types on the left, assigned on the right, with the move buttons
    /// between them.
    /// </summary>
    public class UserControlTypyDokumentow : BaseUserControl
    {
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        /// <summary>
        /// Raises Assign, Unassign, AssignAll and UnassignAll, and exposes one enabled flag for
        /// each of those four buttons.
        /// </summary>
        private DragDropButtonsControl dragDropButtonsControl;
        /// <summary>
        /// Assigned grid, captioned "Przypisane" and placed on the right. DoSave and
        /// GetDokumentList read from it.
        /// </summary>
        private DokumentBrowserControl dokumentBrowserControlWybrane;
        /// <summary>
        /// Unassigned grid, captioned "Nieprzypisane" and placed on the left.
        /// </summary>
        private DokumentBrowserControl dokumentBrowserControlDoWyboru;
        private LayoutControlItem layoutControlItemDoWyboru;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem2;

        public string ServerName { get; set; }

        public string DatabaseName { get; set; }

        /// <summary>
        /// Read when a grid method copies it into both grids and again by DoSave at save time. A
        /// change after binding therefore affects the save but not the loaded grids.
        /// </summary>
        public RodzajTypowDokumentu RodzajTypowDokumentowPrezentowanych { get; set; }

        public decimal? FirmID { get; set; }

        /// <summary>
        /// DoSave reads this value directly when it runs, so it must still hold the right item at
        /// save time.
        /// </summary>
        public int? ScheduleItemID { get; set; }

        public UserControlTypyDokumentow()
            : base()
        {
            InitializeComponent();

            // Each of the four handlers moves rows and then refreshes the button state, so the
            // buttons always match the grids after a click.
            this.dragDropButtonsControl.Assign += dragDropButtonsControl_Assign;
            this.dragDropButtonsControl.Unassign += dragDropButtonsControl_Unassign;
            this.dragDropButtonsControl.AssignAll += dragDropButtonsControl_AssignAll;
            this.dragDropButtonsControl.UnassignAll += dragDropButtonsControl_UnassignAll;

            // Both grids get the same drag-drop setting, so rows can be dragged in either
            // direction.
            bool canUseDragDrop = true;
            this.dokumentBrowserControlDoWyboru.SetUpGridForDragDrop(canUseDragDrop);
            this.dokumentBrowserControlWybrane.SetUpGridForDragDrop(canUseDragDrop);

            // Both grids share one handler, so a selection change in either refreshes all four
            // buttons.
            this.dokumentBrowserControlDoWyboru.SelectionChangedChanged += dokumentBrowserControl_SelectionChangedChanged;
            this.dokumentBrowserControlWybrane.SelectionChangedChanged += dokumentBrowserControl_SelectionChangedChanged;

            // Sets the button state before any data is bound.
            this.EnsureDragDropButtonsControlButtonsEnabled();
        }

        /// <summary>
        /// Ignores the bool payload and re-reads the selection and filter state of both grids
        /// instead.
        /// </summary>
        private void dokumentBrowserControl_SelectionChangedChanged(object sender, OMS.Common.Events.GenericEventArgs<bool> e)
        {
            this.EnsureDragDropButtonsControlButtonsEnabled();
        }

        private void dragDropButtonsControl_Assign(object sender, System.EventArgs e)
        {
            // Hands the unassigned grid's selected rows to the assigned grid. The refresh follows
            // the move so the buttons reflect the state after the move.
            this.dokumentBrowserControlWybrane.MoveItems(this.dokumentBrowserControlDoWyboru.GetSelectedRowsData());
            this.EnsureDragDropButtonsControlButtonsEnabled();
        }

        private void dragDropButtonsControl_Unassign(object sender, System.EventArgs e)
        {
            // Mirror of Assign: selected rows of the assigned grid go to the unassigned grid.
            this.dokumentBrowserControlDoWyboru.MoveItems(this.dokumentBrowserControlWybrane.GetSelectedRowsData());
            this.EnsureDragDropButtonsControlButtonsEnabled();
        }

        private void dragDropButtonsControl_AssignAll(object sender, System.EventArgs e)
        {
            // Only rows passing the grid's current filter are moved, not every row in the source.
            this.dokumentBrowserControlWybrane.MoveItems(this.dokumentBrowserControlDoWyboru.GetFilteredData());
            this.EnsureDragDropButtonsControlButtonsEnabled();
        }

        private void dragDropButtonsControl_UnassignAll(object sender, System.EventArgs e)
        {
            // Mirror of AssignAll: every filtered row of the assigned grid goes back to the
            // unassigned grid.
            this.dokumentBrowserControlDoWyboru.MoveItems(this.dokumentBrowserControlWybrane.GetFilteredData());
            this.EnsureDragDropButtonsControlButtonsEnabled();
        }

        /// <summary>
        /// All four flags are computed here from current grid state, and it runs after every move
        /// and every selection change. Example: the unassigned grid shows 3 filtered rows with none
        /// selected, so Assign is disabled and Assign All is enabled.
        /// </summary>
        private void EnsureDragDropButtonsControlButtonsEnabled()
        {
            this.dragDropButtonsControl.OperationButtonAssignEnabled = this.dokumentBrowserControlDoWyboru.HasSelectedRows();
            this.dragDropButtonsControl.OperationButtonUnassignEnabled = this.dokumentBrowserControlWybrane.HasSelectedRows();

            // "All" buttons depend on filtered rows existing. Single-move buttons depend on a
            // selection.
            this.dragDropButtonsControl.OperationButtonAssignAllEnabled = this.dokumentBrowserControlDoWyboru.HasFilteredDataRows();
            this.dragDropButtonsControl.OperationButtonUnassignAllEnabled = this.dokumentBrowserControlWybrane.HasFilteredDataRows();
        }

        /// <summary>
        /// ServerName, DatabaseName, RodzajTypowDokumentowPrezentowanych, FirmID and ScheduleItemID
        /// are copied into both grids at call time, so set them before calling.
        /// </summary>
        public void SetGridControlDataSourceDlaNowejPozycji()
        {
            // The wait cursor covers the data loading and is reset to Default at the end of the
            // method.
            Cursor.Current = Cursors.WaitCursor;

            this.dokumentBrowserControlDoWyboru.ServerName = this.ServerName;
            this.dokumentBrowserControlDoWyboru.DatabaseName = this.DatabaseName;
            this.dokumentBrowserControlDoWyboru.RodzajTypowDokumentowPrezentowanych = this.RodzajTypowDokumentowPrezentowanych;
            this.dokumentBrowserControlDoWyboru.FirmID = this.FirmID;
            this.dokumentBrowserControlDoWyboru.ScheduleItemID = this.ScheduleItemID;
            // The two grids are given different type sources, one for the full list of types and
            // one for the initially assigned ones.
            this.dokumentBrowserControlDoWyboru.ZrodloTypow = ZrodloTypowDokumentow.PobierzWszystkieTypyDokumentuDokBezTypu;

            this.dokumentBrowserControlWybrane.ServerName = this.ServerName;
            this.dokumentBrowserControlWybrane.DatabaseName = this.DatabaseName;
            this.dokumentBrowserControlWybrane.RodzajTypowDokumentowPrezentowanych = this.RodzajTypowDokumentowPrezentowanych;
            this.dokumentBrowserControlWybrane.FirmID = this.FirmID;
            this.dokumentBrowserControlWybrane.ScheduleItemID = this.ScheduleItemID;
            this.dokumentBrowserControlWybrane.ZrodloTypow = ZrodloTypowDokumentow.PobierzTylkoPoczatkowyPrzypisaneTypyDokumentu;

            bool doWyboruUtworzona = false;
            // GetDataSource returns the list and reports through the out flag whether it was newly
            // created. Each flag is passed back unchanged into the matching
            // SetGridControlDataSource call. Both lists are fetched before either grid is bound.
            DokumentList dokumentyDoWyboru = dokumentBrowserControlDoWyboru.GetDataSource(out doWyboruUtworzona);

            bool przypisaneUtworzona = false;
            DokumentList dokumentyPrzypisane = dokumentBrowserControlWybrane.GetDataSource(out przypisaneUtworzona);

            // The unassigned grid is bound with all prepared items and nothing is pruned, unlike
            // the edit path.
            this.dokumentBrowserControlDoWyboru.SetGridControlDataSource(dokumentyDoWyboru.GetPreparedItems(), dokumentyDoWyboru, doWyboruUtworzona);

            // Tracking is switched off and the moved-item record cleared while the initial
            // assigned set is bound. It is turned back on only afterwards, so only the user's
            // later moves are recorded.
            dokumentyPrzypisane.TrackMovedItems = false;

            dokumentyPrzypisane.ClearMovedItems();

            // In the new-item path no prepared items are passed for the assigned grid, while the
            // edit path passes itemsPrzypisane.
            this.dokumentBrowserControlWybrane.SetGridControlDataSource(null, dokumentyPrzypisane, przypisaneUtworzona);

            dokumentyPrzypisane.TrackMovedItems = true;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Like the new-item path, but types already assigned are first taken out of the unassigned
        /// list so no type shows in both grids.
        /// </summary>
        public void SetGridControlDataSourceDlaModyfikacjiPozycji()
        {
            Cursor.Current = Cursors.WaitCursor;

            // Same property copy as in the new-item path. A grid property added to one method
            // needs adding to the other.
            this.dokumentBrowserControlDoWyboru.ServerName = this.ServerName;
            this.dokumentBrowserControlDoWyboru.DatabaseName = this.DatabaseName;
            this.dokumentBrowserControlDoWyboru.RodzajTypowDokumentowPrezentowanych = this.RodzajTypowDokumentowPrezentowanych;
            this.dokumentBrowserControlDoWyboru.FirmID = this.FirmID;
            this.dokumentBrowserControlDoWyboru.ScheduleItemID = this.ScheduleItemID;
            this.dokumentBrowserControlDoWyboru.ZrodloTypow = ZrodloTypowDokumentow.PobierzWszystkieTypyDokumentuDokBezTypu;

            this.dokumentBrowserControlWybrane.ServerName = this.ServerName;
            this.dokumentBrowserControlWybrane.DatabaseName = this.DatabaseName;
            this.dokumentBrowserControlWybrane.RodzajTypowDokumentowPrezentowanych = this.RodzajTypowDokumentowPrezentowanych;
            this.dokumentBrowserControlWybrane.FirmID = this.FirmID;
            this.dokumentBrowserControlWybrane.ScheduleItemID = this.ScheduleItemID;
            this.dokumentBrowserControlWybrane.ZrodloTypow = ZrodloTypowDokumentow.PobierzTylkoPoczatkowyPrzypisaneTypyDokumentu;

            bool doWyboruUtworzona = false;
            DokumentList dokumentyDoWyboru = dokumentBrowserControlDoWyboru.GetDataSource(out doWyboruUtworzona);

            bool przypisaneUtworzona = false;
            DokumentList dokumentyPrzypisane = dokumentBrowserControlWybrane.GetDataSource(out przypisaneUtworzona);

            // Both prepared lists are taken before binding so the unassigned items can be pruned
            // first. Example: assigned ["FV"] and unassigned ["fv ", "KP"] leave only "KP" on the
            // left.
            var itemsDoWyboru = dokumentyDoWyboru.GetPreparedItems();
            var itemsPrzypisane = dokumentyPrzypisane.GetPreparedItems();
            foreach (Dokument dok in itemsPrzypisane)
            {
                var dokument_sygnatura = dok.Sygnatura.Trim();
                // Types are matched by Sygnatura, trimmed and compared case-insensitively, so "ABC
                // " and "abc" count as the same type.
                var dokument = itemsDoWyboru.FirstOrDefault(x => dokument_sygnatura.Equals(x.Sygnatura.Trim(), System.StringComparison.InvariantCultureIgnoreCase));
                // Only the first match is removed for each assigned type, so a duplicate Sygnatura
                // in the unassigned list stays visible. The cast needs GetPreparedItems to return
                // a List<Dokument>.
                if (dokument != null)
                {
                    ((List<Dokument>)itemsDoWyboru).Remove(dokument);
                }
            }
            // Bound with the pruned list, so assigned types are absent from the left grid from the
            // start.
            this.dokumentBrowserControlDoWyboru.SetGridControlDataSource(itemsDoWyboru, dokumentyDoWyboru, doWyboruUtworzona);

            // Same order as in the new-item path: stop tracking, clear, bind, then resume
            // tracking.
            dokumentyPrzypisane.TrackMovedItems = false;

            dokumentyPrzypisane.ClearMovedItems();

            // Here the assigned grid gets its prepared items, where the new-item path passes null.
            this.dokumentBrowserControlWybrane.SetGridControlDataSource(itemsPrzypisane, dokumentyPrzypisane, przypisaneUtworzona);

            dokumentyPrzypisane.TrackMovedItems = true;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Saves the current contents of the assigned grid for ScheduleItemID and the presented
        /// type kind, and returns the result of SaveDokumenty.
        /// </summary>
        public bool DoSave() 
        {
            // Stays false unless SaveDokumenty returns true.
            bool saved = false;

            // Takes what the assigned grid holds now, including every move made since binding.
            DokumentList dokumentyPrzypisane = dokumentBrowserControlWybrane.GetCurrentDataSource();

            Cursor.Current = Cursors.WaitCursor;
            // The save goes through the shared Instance with the current ScheduleItemID and type
            // kind, and its bool result is returned as is.
            saved = ScheduleLogicScriptCaller.Instance.SaveDokumenty(dokumentyPrzypisane, this.ScheduleItemID, this.RodzajTypowDokumentowPrezentowanych);
            Cursor.Current = Cursors.Default;
            return saved;
        }

        /// <summary>
        /// Returns the assigned grid's current data source without saving it.
        /// </summary>
        public DokumentList GetDokumentList()
        {
            // Returns the same list DoSave would pass to SaveDokumenty, so callers can inspect it
            // before saving.
            return dokumentBrowserControlWybrane.GetCurrentDataSource();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not from a finalizer. The base
            // class still runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod wygenerowany przez Projektanta składników przednich

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and the Dispose check
        /// skips it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Lays out three columns in the 545 by 348 control: the unassigned grid item at x 0, 235
        /// wide, the button column at x 235, 79 wide, and the assigned grid item at x 314, 231
        /// wide, since 235 + 79 + 231 = 545. In the middle column, empty space of 97 above and 95
        /// below frames the 156-high buttons item, since 97 + 156 + 95 = 348.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.dragDropButtonsControl = new DragDropButtonsControl();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.dokumentBrowserControlWybrane = new PELSANIA.RALSAVEL.BOK.Presentation.Controls.DokumentBrowserControl();
            this.dokumentBrowserControlDoWyboru = new PELSANIA.RALSAVEL.BOK.Presentation.Controls.DokumentBrowserControl();
            this.layoutControlItemDoWyboru = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDoWyboru)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();

            this.layoutControl.Controls.Add(this.dragDropButtonsControl);
            this.layoutControl.Controls.Add(this.dokumentBrowserControlWybrane);
            this.layoutControl.Controls.Add(this.dokumentBrowserControlDoWyboru);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(2450, 49, 250, 350);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new Size(545, 348);
            this.layoutControl.TabIndex = 0;
            // 
            // dragDropButtonsControl
            // 
            this.dragDropButtonsControl.Location = new Point(237, 99);
            this.dragDropButtonsControl.MaximumSize = new Size(75, 152);
            this.dragDropButtonsControl.MinimumSize = new Size(75, 152);
            this.dragDropButtonsControl.Name = "dragDropButtonsControl";
            this.dragDropButtonsControl.Size = new Size(75, 152);
            this.dragDropButtonsControl.TabIndex = 6;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "Typy dokumentów";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItemDoWyboru,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.emptySpaceItem2});
            this.layoutControlGroup.Location = new Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new Size(545, 348);
            this.layoutControlGroup.Text = "Typy dokumentów";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.dragDropButtonsControl;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new Point(235, 97);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(79, 156);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new Point(235, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(79, 97);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new Point(235, 253);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new Size(79, 95);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // dokumentBrowserControlWybrane
            // 
            this.dokumentBrowserControlWybrane.DatabaseName = null;
            this.dokumentBrowserControlWybrane.FirmID = null;
            this.dokumentBrowserControlWybrane.GroupControlText = "Przypisane";
            this.dokumentBrowserControlWybrane.Location = new Point(316, 2);
            this.dokumentBrowserControlWybrane.Name = "dokumentBrowserControlWybrane";
            this.dokumentBrowserControlWybrane.RodzajTypowDokumentowPrezentowanych = PELSANIA.RALSAVEL.OMS.Common.Helpers.RodzajTypowDokumentu.Autogenerowane;
            this.dokumentBrowserControlWybrane.ScheduleItemID = null;
            this.dokumentBrowserControlWybrane.ServerName = null;
            this.dokumentBrowserControlWybrane.Size = new Size(227, 344);
            this.dokumentBrowserControlWybrane.SubtitleLabelControlText = "";
            this.dokumentBrowserControlWybrane.TabIndex = 5;
            // 
            // dokumentBrowserControlDoWyboru
            // 
            this.dokumentBrowserControlDoWyboru.DatabaseName = null;
            this.dokumentBrowserControlDoWyboru.FirmID = null;
            this.dokumentBrowserControlDoWyboru.GroupControlText = "Nieprzypisane";
            this.dokumentBrowserControlDoWyboru.Location = new Point(2, 2);
            this.dokumentBrowserControlDoWyboru.Name = "dokumentBrowserControlDoWyboru";
            this.dokumentBrowserControlDoWyboru.RodzajTypowDokumentowPrezentowanych = PELSANIA.RALSAVEL.OMS.Common.Helpers.RodzajTypowDokumentu.Autogenerowane;
            this.dokumentBrowserControlDoWyboru.ScheduleItemID = null;
            this.dokumentBrowserControlDoWyboru.ServerName = null;
            this.dokumentBrowserControlDoWyboru.Size = new Size(231, 344);
            this.dokumentBrowserControlDoWyboru.SubtitleLabelControlText = "";
            this.dokumentBrowserControlDoWyboru.TabIndex = 4;
            // 
            // layoutControlItemDoWyboru
            // 
            this.layoutControlItemDoWyboru.Control = this.dokumentBrowserControlDoWyboru;
            this.layoutControlItemDoWyboru.CustomizationFormText = "Nieprzypisane";
            this.layoutControlItemDoWyboru.Location = new Point(0, 0);
            this.layoutControlItemDoWyboru.Name = "layoutControlItemDoWyboru";
            this.layoutControlItemDoWyboru.Size = new Size(235, 348);
            this.layoutControlItemDoWyboru.Text = "Nieprzypisane";
            this.layoutControlItemDoWyboru.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemDoWyboru.TextSize = new Size(0, 0);
            this.layoutControlItemDoWyboru.TextToControlDistance = 0;
            this.layoutControlItemDoWyboru.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.dokumentBrowserControlWybrane;
            this.layoutControlItem1.CustomizationFormText = "Przypisane";
            this.layoutControlItem1.Location = new Point(314, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(231, 348);
            this.layoutControlItem1.Text = "Przypisane";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;

            this.Controls.Add(this.layoutControl);
            this.Name = "UserControlTypyDokumentow";
            this.Size = new Size(545, 348);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDoWyboru)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
