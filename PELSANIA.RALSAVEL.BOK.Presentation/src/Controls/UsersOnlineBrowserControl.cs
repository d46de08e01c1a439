/*
 * Shows online portal users in a DevExpress grid bound through a BindingSource and reports the
 * focused user to listeners. The constructor builds the inner controls, applies the standard grid
 * settings and columns, then subscribes to focus changes, which the grid handler turns into
 * FocusedItemChanged. RefreshDataSource reuses the UsersOnlineList already held by the binding
 * source, or creates one and binds it, and raises the event twice around the reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.Events;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    /// <summary>
    /// Lista użytkowników on-line (Portal Klienta) w siatce.
    /// </summary>
    public class UsersOnlineBrowserControl : BaseUserControl
    {
        #region Events

        /// <summary>
        /// Raised with the focused UserOnline, or with null when no user row is focused or a reload
        /// is starting.
        /// </summary>
        public event EventHandler<GenericEventArgs<UserOnline>> FocusedItemChanged;

        protected void OnFocusedItemChanged(UserOnline focusedItem)
        {
            // Copying the delegate to a local first means a handler removed after the null check
            // cannot leave a null delegate to invoke.
            EventHandler<GenericEventArgs<UserOnline>> eventHandler = FocusedItemChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new GenericEventArgs<UserOnline>(focusedItem));
            }
        }

        #endregion

        #region Inner controls properties

        /// <summary>
        /// DefaultValue lets the designer skip serializing the property while it matches; both
        /// properties only forward to the inner group and label controls.
        /// </summary>
        [DefaultValue(null)]
        [Category("Inner controls properties")]
        public Image GroupControlCaptionImage { get { return groupControl.CaptionImage; } set { groupControl.CaptionImage = value; } }

        [DefaultValue("")]
        [Category("Inner controls properties")]
        public string SubtitleLabelControlText { get { return subtitleLabelControl.Text; } set { subtitleLabelControl.Text = value; } }

        #endregion

        #region Constructors

        public UsersOnlineBrowserControl()
        {
            // Must come first, because it creates gridView, which every later line uses.
            InitializeComponent();

            gridView.SetStandardGridViewProperties();
            InitializeColumns(gridView);

            // From here on, every focus change in the grid reaches FocusedItemChanged through
            // gridView_FocusedRowChanged.
            gridView.FocusedRowChanged += gridView_FocusedRowChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Kolumny użytkownika on-line: e-mail, nazwa, udziałowiec, NIP (identyfikator ukryty).
        /// Używane też przez widok szczegółów firm on-line.
        /// </summary>
        public static void InitializeColumns(GridView gridView)
        {
            // Each column takes the next index in turn, giving UserOnlineID 0, EmailAddress 1,
            // Name 2, Udzialowiec 3 and Nip 4 before the ID column is hidden.
            int visibleIndex = 0;

            GridColumn userOnlineIDGridColumn = new GridColumn() { Caption = "ID użytkownika", FieldName = "UserOnlineID", Visible = true, VisibleIndex = visibleIndex++ };
            GridColumn emailAddressGridColumn = new GridColumn() { Caption = "Adres e-mail", FieldName = "EmailAddress", Visible = true, VisibleIndex = visibleIndex++ };
            GridColumn nameGridColumn = new GridColumn() { Caption = "Nazwa", FieldName = "Name", Visible = true, VisibleIndex = visibleIndex++ };
            GridColumn udzialowiecGridColumn = new GridColumn() { Caption = "Udziałowiec", FieldName = "Udzialowiec", Visible = true, VisibleIndex = visibleIndex++ };
            GridColumn nipGridColumn = new GridColumn() { Caption = "NIP/PESEL", FieldName = "Nip", Visible = true, VisibleIndex = visibleIndex++ };

            gridView.Columns.AddRange(new GridColumn[] { userOnlineIDGridColumn, emailAddressGridColumn, nameGridColumn, udzialowiecGridColumn, nipGridColumn });

            // Hiding after AddRange keeps UserOnlineID in the view's column collection, bound to
            // its field, while the user sees only the other four columns.
            userOnlineIDGridColumn.Visible = false;
        }

        private void gridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The as cast yields null for a row that is not a UserOnline, so listeners receive
            // null rather than an exception.
            OnFocusedItemChanged(gridView.GetRow(e.FocusedRowHandle) as UserOnline);
        }

        /// <summary>
        /// Wczytuje użytkowników on-line; słuchacze dostają najpierw null, potem wiersz z fokusem.
        /// </summary>
        public void RefreshDataSource()
        {
            // Null here means nothing is bound yet, or the binding source holds something other
            // than a UsersOnlineList; either way a new list is built for gridControl.
            UsersOnlineList itemsList = GetCurrentDataSource();
            bool created = itemsList == null;
            if (created) itemsList = new UsersOnlineList(gridControl);

            IEnumerable<UserOnline> preparedItems = itemsList.GetPreparedItems();

            // Listeners are told about the reload before the fill, so they stop using the old
            // focused row while the rows may still change.
            OnFocusedItemChanged(null);
            // Both flags are false for a freshly created list and true when a list that is already
            // bound is refilled.
            itemsList.FillFromPreparedItems(preparedItems, !created, !created);
            // A new list is bound only after it is filled, so the grid first receives it with its
            // rows in place.
            if (created) bindingSource.DataSource = itemsList;

            // Focus is read back from the grid after the fill, so listeners get null when the
            // refreshed grid has no focused UserOnline row.
            OnFocusedItemChanged(GetFocusedItem());
        }

        public UsersOnlineList GetCurrentDataSource()
        {
            // Returns null until RefreshDataSource has bound a UsersOnlineList.
            return bindingSource.DataSource as UsersOnlineList;
        }

        public UserOnline GetFocusedItem()
        {
            return gridView.GetFocusedRow() as UserOnline;
        }

        #endregion

        #region VS generated

        private IContainer components = null;

        /// <summary>
        /// components holds bindingSource, so disposing it here releases the binding source along
        /// with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControlLine = new DevExpress.XtraEditors.PanelControl();
            this.subtitleLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl
            // 
            this.groupControl.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.uzytkownicy_online_16x16;
            this.groupControl.Controls.Add(this.gridControl);
            this.groupControl.Controls.Add(this.panelControlLine);
            this.groupControl.Controls.Add(this.subtitleLabelControl);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(600, 534);
            this.groupControl.TabIndex = 0;
            this.groupControl.Text = "Użytkownicy on-line";
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.TabIndex = 2;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            // 
            // panelControlLine
            // 
            this.panelControlLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlLine.Name = "panelControlLine";
            this.panelControlLine.Size = new System.Drawing.Size(596, 2);
            this.panelControlLine.TabIndex = 1;
            // 
            // subtitleLabelControl
            // 
            this.subtitleLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.subtitleLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.subtitleLabelControl.Name = "subtitleLabelControl";
            this.subtitleLabelControl.Padding = new System.Windows.Forms.Padding(5);
            this.subtitleLabelControl.Size = new System.Drawing.Size(596, 23);
            this.subtitleLabelControl.TabIndex = 0;
            // 
            // UsersOnlineBrowserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Name = "UsersOnlineBrowserControl";
            this.Size = new System.Drawing.Size(600, 534);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Created in InitializeComponent: gridControl binds to bindingSource and shows gridView,
        /// and groupControl hosts the grid, the separator line panel and the subtitle label.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraGrid.GridControl gridControl;
        private BindingSource bindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.PanelControl panelControlLine;
        private DevExpress.XtraEditors.LabelControl subtitleLabelControl;
    }
}
