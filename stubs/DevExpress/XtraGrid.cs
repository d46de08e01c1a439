// Stand-in for the DevExpress grid (DevExpress.XtraGrid and its sub-namespaces) used by Presentation.Core
// and BOK.Presentation; written from their callers, on a Windows Forms DataGridView.
// Row handles are the indexes of the rows in the data source's list (no grouping, no sorting, no filtering).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Imitates the DevExpress grid types on top of a Windows Forms DataGridView. GridControl hosts
    /// one DataGridView and a tab strip, and its MainView must be a ColumnView to show anything.
    /// That view reads the data source into a list in SetList, builds the DataGridView columns from
    /// its shown columns in OnLayoutChanged, and fills every row in RefreshData. The syncing flag
    /// keeps the view's own writes to the DataGridView from coming back as user focus, selection or
    /// edits. ShowDetails copies the relation rows of the focused row into read-only tabs.
    /// </summary>
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public class GridLevelNodeCollection : List<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { base.AddRange(nodes); }
    }

    /// <summary>A detail level: the rows of the relation (a list property of the master row) shown by the template view.</summary>
    public class GridLevelNode
    {
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelTree : GridLevelNode { }

    public class ViewRepositoryCollection : List<BaseView>
    {
        public void AddRange(BaseView[] views) { base.AddRange(views); }
    }

    /// <summary>The grid control: shows its <see cref="MainView"/> over <see cref="DataSource"/> in a DataGridView,
    /// and the detail levels of the focused row in tabs below it.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        private object dataSource;
        private BaseView mainView;
        internal readonly DataGridView Grid = new DataGridView();
        internal readonly TabControl DetailTabs = new TabControl { Dock = DockStyle.Bottom, Height = 120, Visible = false };

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToResizeRows = false;
            Grid.RowHeadersVisible = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.MultiSelect = false;
            Grid.AutoGenerateColumns = false;
            Grid.BackgroundColor = SystemColors.Window;
            Controls.Add(Grid);
            Controls.Add(DetailTabs);
            Grid.DragEnter += (s, e) => OnDragEnter(e);
            Grid.DragOver += (s, e) => OnDragOver(e);
            Grid.DragDrop += (s, e) => OnDragDrop(e);
            Grid.DragLeave += (s, e) => OnDragLeave(e);
            Grid.MouseDown += (s, e) => OnMouseDown(e);
            Grid.MouseUp += (s, e) => OnMouseUp(e);
            Grid.MouseMove += (s, e) => OnMouseMove(e);
            Grid.KeyDown += (s, e) => OnKeyDown(e);
            Grid.DoubleClick += (s, e) => OnDoubleClick(e);
        }

        public override bool AllowDrop { get => base.AllowDrop; set { base.AllowDrop = value; Grid.AllowDrop = value; } }

        /// <summary>A BindingSource, a list or a DataTable/DataView.</summary>
        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; (mainView as ColumnView)?.SetList(); }
        }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (mainView == value) return;
                (mainView as ColumnView)?.Detach();
                mainView = value;
                if (value != null) { value.GridControl = this; (value as ColumnView)?.Attach(); }
            }
        }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        /// <summary>
        /// Stored but never read in this stub, so only LevelTree nodes get detail tabs whatever its
        /// value; in DevExpress a false value also makes detail views for data-source relations
        /// that have no predefined level.
        /// </summary>
        public bool ShowOnlyPredefinedDetails { get; set; }
        public void BeginInit() { }
        public void EndInit() { (mainView as ColumnView)?.SetList(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowShowHide { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A column of a view: shows the value of the row's field <see cref="FieldName"/>.</summary>
    public class GridColumn : Component
    {
        private string caption, fieldName = "";
        private int visibleIndex = -1, width = 75;
        internal ColumnView view;

        public string Name { get; set; }
        public string Caption { get => caption ?? fieldName; set { caption = value; Changed(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public int Width { get => width; set { width = value; Changed(); } }
        public int MinWidth { get; set; }
        public string ToolTip { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        public ColumnSortMode SortMode { get; set; }

        /// <summary>Position among the shown columns; -1 when hidden.</summary>
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value < 0 ? -1 : value; Changed(); } }

        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (value == Visible) return;
                VisibleIndex = value ? (view?.Columns.Where(c => c.Visible).Select(c => c.visibleIndex + 1).DefaultIfEmpty(0).Max() ?? 0) : -1;
            }
        }

        private void Changed() { view?.LayoutChanged(); }
        public override string ToString() => Caption;
    }

    /// <summary>The columns of a view, by index or by field name.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        protected override void InsertItem(int index, GridColumn item) { item.view = view; base.InsertItem(index, item); view.LayoutChanged(); }
        protected override void RemoveItem(int index) { this[index].view = null; base.RemoveItem(index); view.LayoutChanged(); }
        protected override void ClearItems() { foreach (var c in this) c.view = null; base.ClearItems(); view.LayoutChanged(); }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    /// <summary>What is drawn for a column header.</summary>
    public class GridColumnInfoArgs : ObjectInfoArgs
    {
        public AppearanceObject Appearance { get; set; } = new AppearanceObject();
        public List<object> InnerElements { get; } = new List<object>();
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting, MenuColumnGroup, MenuColumnUnGroup,
        MenuColumnColumnCustomization, MenuColumnBestFit, MenuColumnBestFitAllColumns, MenuColumnRemoveColumn,
        MenuColumnFilter, MenuColumnClearFilter, MenuColumnAutoFilterRowShow, MenuColumnAutoFilterRowHide, MenuColumnGroupBox
    }

    /// <summary>Texts of the grid; the caption is made from the id ("MenuColumnBestFit" gives "Best Fit").</summary>
    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; } = new GridLocalizer();
        public virtual string GetLocalizedString(GridStringId id) => Regex.Replace(id.ToString().Replace("MenuColumn", ""), "(?<=[a-z])(?=[A-Z])", " ");
    }
}

namespace DevExpress.XtraGrid.Menu
{
    using DevExpress.Utils.Menu;

    /// <summary>The popup menu of a grid view (filled by the PopupMenuShowing handlers).</summary>
    public class GridViewMenu : DXPopupMenu
    {
        internal GridViewMenu() { }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>A view of a grid control.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        protected int updateCount;
        public string Name { get; set; }
        public GridControl GridControl { get => gridControl; set => gridControl = value; }
        public void BeginInit() { updateCount++; }
        public void EndInit() { EndUpdate(); }
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) updateCount--; if (updateCount == 0) RefreshData(); }
        public virtual void RefreshData() { }
        internal void LayoutChanged() { OnLayoutChanged(); }
        protected virtual void OnLayoutChanged() { }
    }

    /// <summary>A view with columns over the rows of the grid control's data source.</summary>
    public class ColumnView : BaseView
    {
        private IList list = new object[0];
        private IBindingList observed;
        private PropertyDescriptorCollection props = PropertyDescriptorCollection.Empty;
        private int focused = GridControl.InvalidRowHandle;
        private readonly SortedSet<int> selected = new SortedSet<int>();
        private bool syncing, fromGrid;
        private List<GridColumn> shown = new List<GridColumn>();

        public ColumnView() { Columns = new GridColumnCollection(this); }
        /// <summary>Holds row updates back until EndSort (this grid keeps rows in list order, so only the refresh waits).</summary>
        public void BeginSort() { BeginUpdate(); }
        public void EndSort() { EndUpdate(); }

        public GridColumnCollection Columns { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler SelectionChanged;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;

        #region data
        /// <summary>Takes the list of the grid control's data source (and follows its changes).</summary>
        internal void SetList()
        {
            if (observed != null) observed.ListChanged -= List_ListChanged;
            var ds = GridControl?.MainView == this ? GridControl.DataSource : null;
            list = DevExpress.Data.DataSourceReader.GetList(ds) ?? new object[0];
            props = DevExpress.Data.DataSourceReader.GetFields(ds);
            observed = list as IBindingList;
            if (observed != null) observed.ListChanged += List_ListChanged;
            if (Columns.Count == 0) PopulateColumns();
            OnLayoutChanged();
        }

        /// <summary>Makes one shown column per field of the data source (when the view has none).</summary>
        private void PopulateColumns()
        {
            int i = 0;
            foreach (PropertyDescriptor p in props)
                if (!typeof(IList).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(string) || p.PropertyType == typeof(byte[]))
                    Columns.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = i++ });
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (GridControl != null && GridControl.InvokeRequired) { GridControl.BeginInvoke((Action)(() => List_ListChanged(sender, e))); return; }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged || (e.ListChangedType == ListChangedType.Reset && props.Count == 0))
            {
                SetList();
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < list.Count && updateCount == 0) ShowRow(e.NewIndex);
            else RefreshData();
        }

        private PropertyDescriptor Prop(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return null;
            var p = props.Find(fieldName, true);
            if (p == null && list.Count > 0 && list[0] != null) p = TypeDescriptor.GetProperties(list[0]).Find(fieldName, true);
            return p;
        }

        public int RowCount => list.Count;
        public int DataRowCount => list.Count;
        private bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < list.Count;
        public bool IsGroupRow(int rowHandle) => rowHandle < 0 && rowHandle != GridControl.InvalidRowHandle;
        public object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) ? list[rowHandle] : null;
        public object GetFocusedRow() => GetRow(focused);
        public DataRow GetFocusedDataRow() => (GetFocusedRow() as DataRowView)?.Row;
        public int GetRowHandle(int dataSourceIndex) => IsValidRowHandle(dataSourceIndex) ? dataSourceIndex : GridControl.InvalidRowHandle;

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var row = GetRow(rowHandle);
            var v = row == null ? null : Prop(fieldName)?.GetValue(row);
            // A DBNull field value comes back as null in this stub, whereas DevExpress returns
            // DBNull.Value for a null cell of a DataTable source.
            return v == DBNull.Value ? null : v;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetRowCellValue(rowHandle, column.FieldName);

        /// <summary>Writes a value into the row's field and shows it.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var row = GetRow(rowHandle);
            var p = column == null ? null : Prop(column.FieldName);
            if (row == null || p == null || p.IsReadOnly) return;
            var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            object v = value == null || value == DBNull.Value ? (row is DataRowView ? DBNull.Value : null) : (t.IsInstanceOfType(value) ? value : Convert.ChangeType(value, t, CultureInfo.InvariantCulture));
            p.SetValue(row, v);
            (row as IEditableObject)?.EndEdit();
            ShowRow(rowHandle);
        }

        /// <summary>The first row from startRowHandle whose column holds the value; InvalidRowHandle when none.</summary>
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int i = Math.Max(0, startRowHandle); i < list.Count; i++)
            {
                var v = GetRowCellValue(i, column);
                if (Equals(v, value) || (v != null && value != null && Convert.ToString(v, CultureInfo.InvariantCulture) == Convert.ToString(value, CultureInfo.InvariantCulture))) return i;
            }
            return GridControl.InvalidRowHandle;
        }
        #endregion

        #region focus and selection
        /// <summary>The focused row; setting it (from code or by the user) raises <see cref="FocusedRowChanged"/>.</summary>
        public int FocusedRowHandle
        {
            get => focused;
            set
            {
                int v = IsValidRowHandle(value) ? value : (list.Count == 0 ? GridControl.InvalidRowHandle : focused);
                if (v == focused) return;
                int prev = focused;
                focused = v;
                if (!OptionsSelection.MultiSelect || !fromGrid) { selected.Clear(); if (IsValidRowHandle(v)) selected.Add(v); }
                ShowFocus();
                OnFocusedRowChanged(prev, v);
            }
        }

        protected virtual void OnFocusedRowChanged(int prev, int current)
        {
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, current));
            (this as GridView)?.ShowDetails();
        }

        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect) return IsValidRowHandle(focused) ? new[] { focused } : new int[0];
            return selected.Where(IsValidRowHandle).ToArray();
        }

        public void BeginSelection() { syncing = true; }
        public void EndSelection() { syncing = false; SelectionDone(); }

        private void SelectionDone()
        {
            if (syncing) return;
            ShowFocus();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void MakeRowVisible(int rowHandle)
        {
            var g = Grid;
            if (g == null || !IsValidRowHandle(rowHandle) || rowHandle >= g.Rows.Count) return;
            try { if (!g.Rows[rowHandle].Displayed) g.FirstDisplayedScrollingRowIndex = rowHandle; } catch (InvalidOperationException) { }
        }
        #endregion

        #region display
        internal DataGridView Grid => GridControl?.MainView == this ? GridControl.Grid : null;

        internal void Attach()
        {
            var g = Grid;
            if (g == null) return;
            g.CurrentCellChanged += Grid_CurrentCellChanged;
            g.SelectionChanged += Grid_SelectionChanged;
            g.CellFormatting += Grid_CellFormatting;
            g.CellValueChanged += Grid_CellValueChanged;
            g.CurrentCellDirtyStateChanged += Grid_CommitTick;
            g.CellContentClick += Grid_CommitTick;
            g.CellPainting += Grid_CellPainting;
            g.MouseDown += Grid_MouseDown;
            g.MouseUp += Grid_MouseUp;
            g.MouseMove += Grid_MouseMove;
            g.DataError += (s, e) => e.ThrowException = false;
            SetList();
        }

        internal void Detach()
        {
            var g = Grid;
            if (g == null) return;
            g.CurrentCellChanged -= Grid_CurrentCellChanged;
            g.SelectionChanged -= Grid_SelectionChanged;
            g.CellFormatting -= Grid_CellFormatting;
            g.CellValueChanged -= Grid_CellValueChanged;
            g.CurrentCellDirtyStateChanged -= Grid_CommitTick;
            g.CellContentClick -= Grid_CommitTick;
            g.CellPainting -= Grid_CellPainting;
            g.MouseDown -= Grid_MouseDown;
            g.MouseUp -= Grid_MouseUp;
            g.MouseMove -= Grid_MouseMove;
        }

        /// <summary>The shown columns in their order.</summary>
        protected internal virtual List<GridColumn> GetShownColumns() =>
            Columns.Where(c => c.Visible).Select((c, i) => new { c, i }).OrderBy(x => x.c.VisibleIndex).ThenBy(x => x.i).Select(x => x.c).ToList();

        protected override void OnLayoutChanged()
        {
            var g = Grid;
            if (g == null || updateCount > 0) return;
            shown = GetShownColumns();
            bool editable = OptionsBehavior.Editable;
            syncing = true;
            try
            {
                g.Columns.Clear();
                foreach (var c in shown)
                {
                    var p = Prop(c.FieldName);
                    var type = p == null ? typeof(object) : Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    DataGridViewColumn dc = type == typeof(bool) || c.ColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn()
                        : typeof(Image).IsAssignableFrom(type) ? new DataGridViewImageColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    dc.HeaderText = c.Caption;
                    dc.Width = Math.Max(c.Width, 20);
                    if (c.OptionsColumn.FixedWidth) dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    dc.Tag = c;
                    // Clicking a header never sorts here, so SortMode and OptionsColumn.AllowSort
                    // have no effect; in DevExpress a header click sorts by the column unless
                    // sorting is turned off.
                    dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dc.ToolTipText = c.ToolTip;
                    dc.ReadOnly = !(editable && c.OptionsColumn.AllowEdit) || p == null || p.IsReadOnly;
                    if (c.AppearanceHeader.TextOptions.HAlignment == HorzAlignment.Center) dc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    g.Columns.Add(dc);
                }
                g.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                g.ReadOnly = !editable;
                g.MultiSelect = OptionsSelection.MultiSelect;
            }
            finally { syncing = false; }
            RefreshData();
        }

        /// <summary>Reads every row again, keeps the focused row where it can and raises FocusedRowChanged when it moved.</summary>
        public override void RefreshData()
        {
            if (updateCount > 0) return;
            var g = Grid;
            if (g != null && g.Columns.Count != GetShownColumns().Count) { OnLayoutChanged(); return; }
            if (g != null)
            {
                syncing = true;
                try
                {
                    if (g.IsCurrentCellInEditMode) g.EndEdit();
                    g.Rows.Clear();
                    for (int i = 0; i < list.Count; i++) g.Rows.Add(RowValues(i));
                }
                finally { syncing = false; }
            }
            selected.RemoveWhere(h => !IsValidRowHandle(h));
            int prev = focused;
            focused = list.Count == 0 ? GridControl.InvalidRowHandle : (focused < 0 ? 0 : Math.Min(focused, list.Count - 1));
            if (!OptionsSelection.MultiSelect || selected.Count == 0) { selected.Clear(); if (IsValidRowHandle(focused)) selected.Add(focused); }
            ShowFocus();
            if (prev != focused) OnFocusedRowChanged(prev, focused);
            else (this as GridView)?.ShowDetails();
        }

        private object[] RowValues(int rowHandle) => shown.Select(c => GetRowCellValue(rowHandle, c)).ToArray();

        private void ShowRow(int rowHandle)
        {
            var g = Grid;
            if (g == null || rowHandle >= g.Rows.Count || g.Columns.Count != shown.Count) { RefreshData(); return; }
            syncing = true;
            try
            {
                var values = RowValues(rowHandle);
                for (int i = 0; i < values.Length; i++) g.Rows[rowHandle].Cells[i].Value = values[i];
            }
            finally { syncing = false; }
        }

        private void ShowFocus()
        {
            var g = Grid;
            if (g == null || syncing) return;
            syncing = true;
            try
            {
                if (IsValidRowHandle(focused) && focused < g.Rows.Count && g.Columns.Count > 0)
                {
                    if (g.CurrentCell == null || g.CurrentCell.RowIndex != focused) g.CurrentCell = g.Rows[focused].Cells[Math.Max(0, g.CurrentCell?.ColumnIndex ?? 0)];
                    if (!fromGrid) foreach (DataGridViewRow r in g.Rows) r.Selected = selected.Contains(r.Index) || r.Index == focused;
                }
                else g.ClearSelection();
            }
            catch (InvalidOperationException) { }
            finally { syncing = false; }
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing || Grid.CurrentCell == null) return;
            fromGrid = true;
            try { FocusedRowHandle = Grid.CurrentCell.RowIndex; } finally { fromGrid = false; }
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            selected.Clear();
            foreach (DataGridViewRow r in Grid.SelectedRows) selected.Add(r.Index);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A tick reaches the row at once (Mono's check box cell marks no dirty state; its content click is the tick).</summary>
        private void Grid_CommitTick(object sender, EventArgs e)
        {
            if (Grid.CurrentCell is DataGridViewCheckBoxCell) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (syncing || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            SetRowCellValue(e.RowIndex, shown[e.ColumnIndex], Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex >= shown.Count || !(Grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)) return;
            e.Value = FormatValue(shown[e.ColumnIndex], e.Value);
            e.FormattingApplied = true;
        }

        /// <summary>The text of a cell: the image-combo item's description, or the value in the column's display format.</summary>
        internal static string FormatValue(GridColumn column, object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (column.ColumnEdit is RepositoryItemImageComboBox ic)
            {
                var item = ic.Items.Find(i => Equals(i.Value, value) || Convert.ToString(i.Value, CultureInfo.InvariantCulture) == Convert.ToString(value, CultureInfo.InvariantCulture));
                if (item != null && !string.IsNullOrEmpty(item.Description)) return item.Description;
                if (item != null && ImageOf(ic, item) != null) return "";
            }
            if (value is IFormattable f && !string.IsNullOrEmpty(column.DisplayFormat.FormatString))
            {
                var fs = column.DisplayFormat.FormatString;
                return fs.Contains("{") ? string.Format(CultureInfo.CurrentCulture, fs, value) : f.ToString(fs, CultureInfo.CurrentCulture);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private static Image ImageOf(RepositoryItemImageComboBox ic, ImageComboBoxItem item)
        {
            var images = ic.LargeImages;
            if (images is ImageList il && item.ImageIndex >= 0 && item.ImageIndex < il.Images.Count) return il.Images[item.ImageIndex];
            return (images as ImageCollection)?.Images[item.ImageIndex];
        }

        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.ColumnIndex >= shown.Count) return;
            var column = shown[e.ColumnIndex];
            if (e.RowIndex < 0)
            {
                if (this is GridView gv) e.Handled = gv.DrawHeader(column, e.Graphics, e.CellBounds);
                return;
            }
            if (column.ColumnEdit is RepositoryItemImageComboBox ic)
            {
                var value = GetRowCellValue(e.RowIndex, column);
                var item = ic.Items.Find(i => Convert.ToString(i.Value, CultureInfo.InvariantCulture) == Convert.ToString(value, CultureInfo.InvariantCulture));
                var image = item == null ? null : ImageOf(ic, item);
                if (image == null) return;
                e.PaintBackground(e.CellBounds, true);
                int s = Math.Min(image.Height, e.CellBounds.Height - 2);
                e.Graphics.DrawImage(image, new Rectangle(e.CellBounds.X + (e.CellBounds.Width - s) / 2, e.CellBounds.Y + (e.CellBounds.Height - s) / 2, s, s));
                e.Handled = true;
            }
        }

        private void Grid_MouseDown(object sender, MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        private void Grid_MouseUp(object sender, MouseEventArgs e) { (this as GridView)?.ShowPopupMenu(e); }
        private void Grid_MouseMove(object sender, MouseEventArgs e) { MouseMove?.Invoke(this, e); }

        internal GridColumn ShownColumn(int index) => index >= 0 && index < shown.Count ? shown[index] : null;
        internal int ShownIndex(GridColumn column) => shown.IndexOf(column);
        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Drawing;
    using DevExpress.XtraGrid.Menu;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMenuType { User, Summary, Column, Group, Row, AutoFilter }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    public class GridViewPrintAppearances
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
    }

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public GridColumnInfoArgs Info { get; internal set; }
        public ObjectPainter Painter { get; internal set; }
        public bool Handled { get; set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo) { MenuType = menuType; Menu = menu; HitInfo = hitInfo; }
        public GridMenuType MenuType { get; }
        public GridViewMenu Menu { get; }
        public GridHitInfo HitInfo { get; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class MasterRowGetRelationNameEventArgs : EventArgs
    {
        internal MasterRowGetRelationNameEventArgs(int rowHandle, string relationName) { RowHandle = rowHandle; RelationName = relationName; }
        public int RowHandle { get; }
        public string RelationName { get; set; }
    }

    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);

    /// <summary>A table view: columns, header menu, header painting and master–detail tabs.</summary>
    public class GridView : ColumnView
    {
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public BorderStyles BorderStyle { get; set; }

        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationDisplayCaption;

        /// <summary>What is under a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            var info = new GridHitInfo { RowHandle = GridControl.InvalidRowHandle };
            var g = Grid;
            if (g == null) return info;
            var h = g.HitTest(pt.X, pt.Y);
            info.Column = ShownColumn(h.ColumnIndex);
            info.InColumn = h.Type == DataGridViewHitTestType.ColumnHeader;
            info.InRow = h.Type == DataGridViewHitTestType.Cell || h.Type == DataGridViewHitTestType.RowHeader;
            if (info.InRow) info.RowHandle = h.RowIndex;
            return info;
        }

        public void InvalidateColumnHeader(GridColumn column)
        {
            var g = Grid;
            int i = column == null ? -1 : ShownIndex(column);
            if (g == null) return;
            if (i >= 0) g.InvalidateCell(i, -1); else g.Invalidate();
        }


        internal bool DrawHeader(GridColumn column, Graphics graphics, Rectangle bounds)
        {
            if (CustomDrawColumnHeader == null) return false;
            var cache = new GraphicsCache(graphics);
            var e = new ColumnHeaderCustomDrawEventArgs
            {
                Column = column, Graphics = graphics, Bounds = bounds, Painter = new ObjectPainter(),
                Info = new GridColumnInfoArgs { Bounds = bounds, Cache = cache }
            };
            e.Info.InnerElements.Add(column.Caption);
            CustomDrawColumnHeader(this, e);
            return e.Handled;
        }

        internal void ShowPopupMenu(MouseEventArgs me)
        {
            if (me.Button != MouseButtons.Right || Grid == null) return;
            var hit = CalcHitInfo(me.Location);
            var type = hit.InColumn ? GridMenuType.Column : hit.InRow ? GridMenuType.Row : GridMenuType.User;
            // The menu starts empty in this stub, so handlers see only what they add themselves;
            // DevExpress fills a column header menu with its standard items, such as sorting,
            // grouping and best fit, before it raises PopupMenuShowing.
            var e = new PopupMenuShowingEventArgs(type, new GridViewMenu(), hit);
            PopupMenuShowing?.Invoke(this, e);
            e.Menu.ShowPopup(Grid, me.Location);
        }

        /// <summary>Shows, for the focused row, one tab per detail level with the rows of its relation.</summary>
        internal void ShowDetails()
        {
            var gc = GridControl;
            if (gc == null || gc.MainView != this) return;
            var nodes = gc.LevelTree.Nodes;
            var row = GetFocusedRow();
            gc.DetailTabs.Visible = nodes.Count > 0 && OptionsDetail.EnableMasterViewMode && row != null;
            if (!gc.DetailTabs.Visible) return;
            gc.DetailTabs.SuspendLayout();
            gc.DetailTabs.TabPages.Clear();
            for (int i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                var args = new MasterRowGetRelationNameEventArgs(FocusedRowHandle, node.RelationName);
                MasterRowGetRelationDisplayCaption?.Invoke(this, args);
                var rows = RelationRows(row, node.RelationName);
                var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false, BackgroundColor = SystemColors.Window };
                var template = node.LevelTemplate as ColumnView;
                var columns = template?.GetShownColumns() ?? new List<GridColumn>();
                foreach (var c in columns) grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = c.Caption, Width = Math.Max(c.Width, 20), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
                foreach (var r in rows)
                    grid.Rows.Add(columns.Select(c => (object)FormatValue(c, r == null ? null : TypeDescriptor.GetProperties(r).Find(c.FieldName, true)?.GetValue(r))).ToArray());
                var page = new TabPage(args.RelationName ?? "");
                page.Controls.Add(grid);
                gc.DetailTabs.TabPages.Add(page);
            }
            gc.DetailTabs.ResumeLayout();
        }

        private static IEnumerable RelationRows(object row, string relationName)
        {
            if (row is DataRowView drv && drv.DataView.Table.ChildRelations.Contains(relationName)) return drv.CreateChildView(relationName);
            var v = TypeDescriptor.GetProperties(row).Find(relationName ?? "", true)?.GetValue(row);
            return v is string ? new object[0] : (v as IEnumerable) ?? new object[0];
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What is under a point of a grid view.</summary>
    public class GridHitInfo
    {
        public bool InColumn { get; internal set; }
        public bool InRow { get; internal set; }
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class OptionsBand
    {
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    public class GridBandColumnCollection : List<BandedGridColumn>
    {
        internal GridBand band;
        public new void Add(BandedGridColumn column) { base.Add(column); band?.View?.LayoutChanged(); }
    }

    /// <summary>A band: a header over a group of columns, which are shown in the band's order.</summary>
    public class GridBand
    {
        public GridBand() { Columns = new GridBandColumnCollection { band = this }; }
        public string Caption { get; set; }
        public string Name { get; set; }
        public int Width { get; set; }
        public GridBandColumnCollection Columns { get; }
        public OptionsBand OptionsBand { get; } = new OptionsBand();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        internal BandedGridView View { get; set; }
        public override string ToString() => Caption;
    }

    public class GridBandCollection : List<GridBand>
    {
        internal BandedGridView view;
        public void AddRange(GridBand[] bands) { foreach (var b in bands) b.View = view; base.AddRange(bands); view?.LayoutChanged(); }
    }

    public class BandedGridColumn : GridColumn { }

    /// <summary>A grid view whose columns are grouped in bands.</summary>
    public class BandedGridView : GridView
    {
        public BandedGridView() { Bands = new GridBandCollection { view = this }; }
        public GridBandCollection Bands { get; }

        /// <summary>
        /// Bands here only set which columns show and in what order, and no band header row is
        /// drawn, so band captions, widths and band appearance have no effect; DevExpress draws a
        /// band header above each group of columns.
        /// </summary>
        protected internal override List<GridColumn> GetShownColumns() =>
            Bands.Count == 0 ? base.GetShownColumns() : Bands.SelectMany(b => b.Columns).Where(c => c.Visible && Columns.Contains(c)).Cast<GridColumn>().ToList();
    }
}
