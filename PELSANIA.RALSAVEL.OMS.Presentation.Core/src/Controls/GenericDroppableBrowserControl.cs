/*
 * Binds a lazily created item list to a multi-select grid and lets selections move between two
 * such controls, either through the owner's buttons or by dragging. A subclass supplies the list
 * factory and the columns. The first call that needs data creates the list, fills it and only then
 * binds it to bindingSource. Selection changes and list changes both raise
 * SelectionChangedChanged. A drag starts in the source's MouseMove carrying a DragDropData, and
 * the target's DragDrop moves those items into its own list through MoveItems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.Events;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    /// <summary>
    /// Lista pozycji w siatce (nagłówek grupy, podtytuł, siatka) powiązana z listą <typeparamref name="TList" />,
    /// z której zaznaczone pozycje można przenosić do innej takiej listy przyciskami właściciela lub
    /// przeciągając je myszą (<see cref="SetUpGridForDragDrop" />).
    /// </summary>
    /// <typeparam name="TList">Typ listy pozycji.</typeparam>
    /// <typeparam name="TItem">Typ pozycji.</typeparam>
    public abstract class GenericDroppableBrowserControl<TList, TItem> : BaseUserControl
        where TList : ChildLimitedExtendedBindingList<TItem>
        where TItem : IExtendedBindingListChild<TItem>
    {
        #region Nested types

        /// <summary>
        /// Dane przeciągania: kontrolka źródłowa i przeciągane pozycje.
        /// </summary>
        private class DragDropData
        {
            /// <summary>
            /// Compared by reference in DragOver and DragDrop, so a control never accepts its own
            /// drag.
            /// </summary>
            public GenericDroppableBrowserControl<TList, TItem> Source;
            /// <summary>
            /// The selection as it was when the drag started; it is not read again at drop time.
            /// </summary>
            public List<TItem> Items;
        }

        #endregion

        #region Fields

        protected GridControl gridControl;
        protected GridView gridView;
        private BindingSource bindingSource;
        private GroupControl groupControl;
        private PanelControl panelControlLine;
        private LabelControl subtitleLabelControl;
        private IContainer components = null;

        /// <summary>
        /// Off by default. Both starting and accepting a drag check it, so dragging needs a call to
        /// SetUpGridForDragDrop(true).
        /// </summary>
        private bool canUseDragDrop = false;
        /// <summary>
        /// The point where the left button went down on a row; null means no drag is pending.
        /// </summary>
        private Point? dragStartPoint = null;

        #endregion

        #region Events

        /// <summary>
        /// Zmiana zaznaczenia lub zawartości listy; wartość mówi, czy są zaznaczone wiersze.
        /// </summary>
        public event EventHandler<GenericEventArgs<bool>> SelectionChangedChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Inicjalizuje kontrolkę i kolumny siatki (<see cref="InitializeColumns" />).
        /// </summary>
        protected GenericDroppableBrowserControl()
        {
            // Creates the inner controls that the setup and event wiring below rely on.
            InitializeComponent();

            gridView.SetStandardGridViewProperties();
            // Set after the standard properties so that multi-select holds, since dragging and the
            // move buttons act on several rows.
            gridView.OptionsSelection.MultiSelect = true;
            // Runs inside this base constructor, before any subclass constructor body, so columns
            // must not depend on state the subclass sets there.
            InitializeColumns();

            gridView.SelectionChanged += (sender, e) => OnSelectionChangedChanged();
            // List changes also raise the event, because filling or moving rows can change
            // HasSelectedRows without any selection event.
            bindingSource.ListChanged += (sender, e) => OnSelectionChangedChanged();
            gridView.MouseDown += gridView_MouseDown;
            gridView.MouseMove += gridView_MouseMove;
            gridControl.DragOver += gridControl_DragOver;
            gridControl.DragDrop += gridControl_DragDrop;
        }

        #endregion

        #region Abstract methods

        /// <summary>
        /// Tworzy nową (pustą) listę pozycji dla siatki.
        /// </summary>
        protected abstract TList CreateDataSourceList();

        /// <summary>
        /// Dodaje kolumny do <see cref="gridView" />.
        /// </summary>
        protected abstract void InitializeColumns();

        #endregion

        #region Inner controls properties

        [DefaultValue("Lista")]
        [Category("Inner controls properties")]
        public string GroupControlText
        {
            get { return groupControl.Text; }
            set { groupControl.Text = value; }
        }

        [DefaultValue(null)]
        [Category("Inner controls properties")]
        public Image GroupControlCaptionImage
        {
            get { return groupControl.CaptionImage; }
            set { groupControl.CaptionImage = value; }
        }

        [DefaultValue("")]
        [Category("Inner controls properties")]
        public string SubtitleLabelControlText
        {
            get { return subtitleLabelControl.Text; }
            set { subtitleLabelControl.Text = value; }
        }

        #endregion

        #region Data

        /// <summary>
        /// Wczytuje pozycje listy (<c>GetPreparedItems()</c>) do siatki.
        /// </summary>
        public void RefreshDataSource()
        {
            bool created;
            // Returns the bound list, or a new unbound one with created set to true.
            TList dataSource = GetDataSource(out created);

            SetGridControlDataSource(dataSource.GetPreparedItems(), dataSource, created);
        }

        /// <summary>
        /// Wypełnia listę pozycjami <paramref name="preparedItems" /> (null: pusta lista) i wiąże nowo
        /// utworzoną listę z siatką.
        /// </summary>
        public void SetGridControlDataSource(IEnumerable<TItem> preparedItems, TList itemsList, bool created)
        {
            // Both flags are passed as !created: false for a new, not yet bound list, and true for
            // the list the grid already shows.
            itemsList.FillFromPreparedItems(preparedItems, !created, !created);

            // Binding happens after filling, so a new list shows up in the grid already filled; a
            // list that is already bound needs no rebinding.
            if (created)
            {
                bindingSource.DataSource = itemsList;
            }
        }

        /// <summary>
        /// Lista związana z siatką lub null.
        /// </summary>
        public TList GetCurrentDataSource()
        {
            // The as cast gives null before the first binding and also when DataSource holds
            // something other than TList.
            return bindingSource.DataSource as TList;
        }

        /// <summary>
        /// Zwraca listę związaną z siatką albo (<paramref name="created" /> = true) nową, jeszcze niezwiązaną.
        /// </summary>
        public TList GetDataSource(out bool created)
        {
            TList currentDataSource = GetCurrentDataSource();
            // For example, on the first RefreshDataSource nothing is bound yet, so created is true
            // and the factory's empty list is returned. On later calls the bound list comes back
            // with created set to false.
            created = currentDataSource == null;

            if (created)
            {
                currentDataSource = CreateDataSourceList();
            }

            return currentDataSource;
        }

        /// <summary>
        /// Przenosi pozycje (z ich dotychczasowych list) do listy tej kontrolki.
        /// </summary>
        public void MoveItems(IEnumerable<TItem> items)
        {
            bool created;
            TList dataSource = GetDataSource(out created);

            // The list is filled before the binding below, in the same order as
            // SetGridControlDataSource.
            dataSource.MoveItems(items);

            if (created)
            {
                bindingSource.DataSource = dataSource;
            }
        }

        /// <summary>
        /// Zaznaczone pozycje (null, gdy nic nie zaznaczono).
        /// </summary>
        public List<TItem> GetSelectedRowsData()
        {
            return gridView.GetSelectedRowsData<TItem>();
        }

        /// <summary>
        /// Pozycje spełniające bieżący filtr siatki.
        /// </summary>
        public List<TItem> GetFilteredData()
        {
            return gridView.GetFilteredData<TItem>();
        }

        public bool HasSelectedRows()
        {
            int[] selectedRows = gridView.GetSelectedRows();
            // A null array is treated like an empty one: both mean no selected rows.
            return (selectedRows != null) && (selectedRows.Length > 0);
        }

        public bool HasFilteredDataRows()
        {
            return gridView.HasFilteredData();
        }

        #endregion

        #region Drag and drop

        /// <summary>
        /// Włącza lub wyłącza przeciąganie zaznaczonych pozycji do innej takiej kontrolki i upuszczanie
        /// na tę kontrolkę.
        /// </summary>
        public void SetUpGridForDragDrop(bool canUseDragDrop)
        {
            this.canUseDragDrop = canUseDragDrop;
            // AllowDrop decides whether the grid receives DragOver and DragDrop at all; the field
            // also stops a drag from starting in MouseDown.
            gridControl.AllowDrop = canUseDragDrop;
        }

        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = gridView.CalcHitInfo(e.Location);
            // Every press resets the start point. A press outside any row, with another button, or
            // while dragging is off cancels any pending drag.
            dragStartPoint = (canUseDragDrop && (e.Button == MouseButtons.Left) && (hitInfo != null) && hitInfo.InRow) ? e.Location : (Point?)null;
        }

        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            // Nothing happens unless a drag is pending and the left button is still held.
            if (!dragStartPoint.HasValue || (e.Button != MouseButtons.Left))
            {
                return;
            }

            Size dragSize = SystemInformation.DragSize;
            // A DragSize rectangle centred on the press point. For example, a 4×4 size at (100,
            // 50) covers x 98–101 and y 48–51. The drag starts only once the pointer leaves this
            // area, so small movements during a click do not start one.
            var dragRectangle = new Rectangle(new Point(dragStartPoint.Value.X - (dragSize.Width / 2), dragStartPoint.Value.Y - (dragSize.Height / 2)), dragSize);
            if (!dragRectangle.Contains(e.Location))
            {
                // Cleared before DoDragDrop, which blocks until the drop ends, so one press starts
                // at most one drag.
                dragStartPoint = null;
                List<TItem> items = GetSelectedRowsData();
                // A null or empty selection starts no drag, even after the pointer has moved far
                // enough.
                if ((items != null) && (items.Count > 0))
                {
                    gridControl.DoDragDrop(new DragDropData { Source = this, Items = items }, DragDropEffects.Move);
                }
            }
        }

        private void gridControl_DragOver(object sender, DragEventArgs e)
        {
            var data = e.Data.GetData(typeof(DragDropData)) as DragDropData;
            // Move is offered only for DragDropData from a different control while dropping is
            // enabled; any other data gets None.
            e.Effect = (canUseDragDrop && (data != null) && (data.Source != this)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void gridControl_DragDrop(object sender, DragEventArgs e)
        {
            var data = e.Data.GetData(typeof(DragDropData)) as DragDropData;
            if (canUseDragDrop && (data != null) && (data.Source != this))
            {
                // MoveItems also creates and binds this control's list if none is bound yet.
                MoveItems(data.Items);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Zgłasza zdarzenie <see cref="SelectionChangedChanged" />.
        /// </summary>
        protected virtual void OnSelectionChangedChanged()
        {
            // Copied to a local so that a handler removed between the null check and the call
            // cannot lead to calling null.
            var handler = SelectionChangedChanged;
            if (handler != null)
            {
                handler(this, new GenericEventArgs<bool>(HasSelectedRows()));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns bindingSource, so bindingSource is disposed along with it here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer

        /// <summary>
        /// Docking works from the last added control back, so the label (y 24, height 23) and the
        /// line (y 47, height 2) stack at the top and the grid fills from y 49 down.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.panelControlLine = new DevExpress.XtraEditors.PanelControl();
            this.subtitleLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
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
            this.gridControl.Size = new System.Drawing.Size(296, 249);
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
            this.groupControl.Controls.Add(this.gridControl);
            this.groupControl.Controls.Add(this.panelControlLine);
            this.groupControl.Controls.Add(this.subtitleLabelControl);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(300, 300);
            this.groupControl.TabIndex = 0;
            this.groupControl.Text = "Lista";
            // 
            // panelControlLine
            // 
            this.panelControlLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlLine.Location = new System.Drawing.Point(2, 47);
            this.panelControlLine.Name = "panelControlLine";
            this.panelControlLine.Size = new System.Drawing.Size(296, 2);
            this.panelControlLine.TabIndex = 1;
            // 
            // subtitleLabelControl
            // 
            this.subtitleLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.subtitleLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.subtitleLabelControl.Location = new System.Drawing.Point(2, 24);
            this.subtitleLabelControl.Name = "subtitleLabelControl";
            this.subtitleLabelControl.Padding = new System.Windows.Forms.Padding(5);
            this.subtitleLabelControl.Size = new System.Drawing.Size(296, 23);
            this.subtitleLabelControl.TabIndex = 0;
            this.subtitleLabelControl.Text = "";
            // 
            // GenericDroppableBrowserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Name = "GenericDroppableBrowserControl";
            this.Size = new System.Drawing.Size(300, 300);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLine)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
