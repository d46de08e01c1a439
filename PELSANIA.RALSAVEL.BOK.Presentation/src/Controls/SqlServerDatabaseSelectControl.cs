/*
 * Lets a user pick a server name and a database name in two loading edit boxes and turns the pair
 * into an IDatabaseConnectionConfiguration. The server box fills its dropdown from MsSqlHelper's
 * list of server names. Applying a server either clears the database box or makes it query again.
 * The database box then fills its list by asking CommonLogicScriptCaller for databases on the
 * normalized server. Applying a database raises DatabaseApply with a configuration built from the
 * current texts. One configuration field is shared by reading and writing: the getter creates it
 * lazily and updates it in place, and the parameterless SetControlsValues copies it back into the
 * boxes.
 */
using PELSANIA.RALSAVEL.BOK.Presentation.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.Common.Events;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    /// <summary>
    /// A Sql Server Database Select Control. Implements a configuration dialog of sql server database.
    /// </summary>
    /// <docsum cref="PELSANIA.RALSAVEL.BOK.Presentation.Controls.SqlServerDatabaseSelectControl" />
    public class SqlServerDatabaseSelectControl : PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.BaseUserControl
    {
        /// <summary>
        /// Occurs when user confirm database decision.
        /// </summary>
        public event EventHandler<GenericEventArgs<IDatabaseConnectionConfiguration>> DatabaseApply;

        /// <summary>
        /// Called when [database apply].
        /// </summary>
        protected void OnDatabaseApply()
        {
            // The handler is copied to a local first, so a subscriber that detaches between the
            // null check and the call cannot cause a null invocation.
            var handler = this.DatabaseApply;
            if (handler != null)
            {
                // Each raise first refreshes the shared configuration field from the boxes' text.
                // After the first call, subscribers get the same instance every time, holding the
                // latest values.
                handler(this, new GenericEventArgs<IDatabaseConnectionConfiguration>(this.GetConnectionConfigurationFromControlsValues()));
            }
        }

        /// <summary>
        /// Backing field for ReadOnly. Its initial false matches the DefaultValue attribute, so the
        /// designer does not serialize the default.
        /// </summary>
        private bool readOnly = false;
        /// <summary>
        /// Indicates whether this control is read-only. Controls on this panel doesn't change value when this value is set to true.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                // This is true only when the server box is currently read-only, is about to become
                // editable, and has an empty dropdown. In that one case it is asked to prepare for
                // querying its items, so a box that was locked while empty can load its list once
                // unlocked.
                if (this.sqlServerNameLoadingEditBoxHolderControl.ReadOnly != value && (this.sqlServerNameLoadingEditBoxHolderControl.ReadOnly && this.sqlServerNameLoadingEditBoxHolderControl.ComboBoxEdit.Properties.Items.Count == 0))
                {
                    this.sqlServerNameLoadingEditBoxHolderControl.PrepareForQueryItemsSource();
                }
                // The getter returns this field and not the child state, and both boxes are set
                // from it. Both edit boxes are therefore always locked or unlocked together.
                this.readOnly = value;
                this.sqlServerNameLoadingEditBoxHolderControl.ReadOnly = this.readOnly;
                this.databaseNameLoadingEditBoxHolderControl.ReadOnly = this.readOnly;
            }
        }

        /// <summary>
        /// Shared by GetConnectionConfigurationFromControlsValues and the parameterless
        /// SetControlsValues. It stays null until the first read from the controls.
        /// </summary>
        private IDatabaseConnectionConfiguration connectionConfiguration = null;

        /// <summary>
        /// Gets connection configuration from current state of controls.
        /// </summary>
        /// <returns>
        /// Sql server database connection configuration.
        /// </returns>
        public IDatabaseConnectionConfiguration GetConnectionConfigurationFromControlsValues()
        {
            // Storing the result means later reads reuse and overwrite one instance instead of
            // creating a new one each time.
            this.connectionConfiguration = this.GetConnectionConfigurationFromControlsValues(this.connectionConfiguration);
            return this.connectionConfiguration;
        }

        /// <summary>
        /// Gets the database connection configuration from controls values.
        /// </summary>
        /// <param name="someConnectionConfiguration">Connection configuration that will be modified with current controls settings.</param>
        /// <returns>
        /// Sql server database connection configuration.
        /// </returns>
        protected IDatabaseConnectionConfiguration GetConnectionConfigurationFromControlsValues(IDatabaseConnectionConfiguration someConnectionConfiguration)
        {
            // Create default connection configuration if someConnectionConfiguration == null.
            if (someConnectionConfiguration == null)
            {
                // With no configuration to update, a fresh one is created from MsSqlScriptCaller
                // with both arguments null. The two setters below then fill it.
                someConnectionConfiguration = MsSqlScriptCaller.Instance.CreateConnectionConfiguration(null, null);
            }
            // Check that user pasted leading or trailing whitespaces and make trim operation.
            someConnectionConfiguration.SetServerName(this.sqlServerNameLoadingEditBoxHolderControl.Text.WhiteSpaceToNullOrTrim());
            // The database name goes through the same whitespace handling as the server name, so
            // pasted text with padding does not reach the configuration.
            someConnectionConfiguration.SetDatabaseName(this.databaseNameLoadingEditBoxHolderControl.Text.WhiteSpaceToNullOrTrim());

            // The instance passed in is modified in place and returned, so a caller holding that
            // object sees the new values too.
            return someConnectionConfiguration;
        }

        /// <summary>
        /// Sets the controls values from connection configuration.
        /// </summary>
        public void SetControlsValues()
        {
            // This uses the shared field, which is only set by
            // GetConnectionConfigurationFromControlsValues. If that was never called, the field is
            // null and both boxes are cleared.
            this.SetControlsValues(connectionConfiguration);
        }

        /// <summary>
        /// Sets the controls values from connection configuration.
        /// </summary>
        /// <param name="someConnectionConfiguration">Connection configuration.</param>
        protected void SetControlsValues(IDatabaseConnectionConfiguration someConnectionConfiguration)
        {
            // User may call this method from other thread. We need enforce UI thread to ensure process safety.
            if (this.InvokeRequired)
            {
                // Invoke runs the call synchronously on the control's thread, blocking the calling
                // thread until it finishes. On that thread InvokeRequired is false, so the
                // re-entry reaches the assignment branch.
                this.Invoke((MethodInvoker)delegate ()
                {
                    this.SetControlsValues(someConnectionConfiguration);
                });
            }
            else
            {
                // A configuration copies its server and database names straight into the boxes. A
                // null configuration blanks both boxes instead.
                if (someConnectionConfiguration != null)
                {
                    this.sqlServerNameLoadingEditBoxHolderControl.Text = someConnectionConfiguration.ServerName;
                    this.databaseNameLoadingEditBoxHolderControl.Text = someConnectionConfiguration.DatabaseName;
                }
                else
                {
                    this.sqlServerNameLoadingEditBoxHolderControl.Text = null;
                    this.databaseNameLoadingEditBoxHolderControl.Text = null;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerDatabaseSelectControl"/> class.
        /// </summary>
        public SqlServerDatabaseSelectControl()
        {
            // The child controls are created inside InitializeComponent. The event subscriptions
            // below would dereference null if they ran before it.
            this.InitializeComponent();

            this.sqlServerNameLoadingEditBoxHolderControl.QueryItemsSource += this.sqlServerNameLoadingEditBoxHolderControl_QueryItemsSource;
            this.sqlServerNameLoadingEditBoxHolderControl.Apply += this.sqlServerNameLoadingEditBoxHolderControl_Apply;
            this.databaseNameLoadingEditBoxHolderControl.QueryItemsSource += this.databaseNameLoadingEditBoxHolderControl_QueryItemsSource;
            this.databaseNameLoadingEditBoxHolderControl.Apply += this.databaseNameLoadingEditBoxHolderControl_Apply;
        }

        /// <summary>
        /// Handles the QueryItemsSource event of the sqlServerNameLoadingEditBoxHolderControl control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void sqlServerNameLoadingEditBoxHolderControl_QueryItemsSource(object sender, GenericEventArgs<PELSANIA.RALSAVEL.OMS.Presentation.Core.Events.QueryItemsSourceEventArgsValue> e)
        {
            // Server names are appended to the list supplied by the event arguments. This handler
            // does not filter or sort them.
            e.Value.ItemsSource.AddRange(MsSqlHelper.Instance.GetAvailbleSqlServerNames());
        }

        /// <summary>
        /// Handles the QueryItemsSource event of the databaseNameLoadingEditBoxHolderControl control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void databaseNameLoadingEditBoxHolderControl_QueryItemsSource(object sender, GenericEventArgs<PELSANIA.RALSAVEL.OMS.Presentation.Core.Events.QueryItemsSourceEventArgsValue> e)
        {
            // Delegates to a helper that takes only the event arguments, since the sender is not
            // needed.
            this.HandleDatabaseNameLoadingEditBoxHolderControlQueryItemsSource(e);
        }

        /// <summary>
        /// Handles the QueryItemsSource event of the databaseNameLoadingEditBoxHolderControl control.
        /// </summary>
        /// <param name="e">Event argument.</param>
        private void HandleDatabaseNameLoadingEditBoxHolderControlQueryItemsSource(GenericEventArgs<PELSANIA.RALSAVEL.OMS.Presentation.Core.Events.QueryItemsSourceEventArgsValue> e)
        {
            // The raw text is checked first, so an empty server box leaves the database list empty
            // without attempting normalization or a query.
            var serverName = this.sqlServerNameLoadingEditBoxHolderControl.Text;
            if (string.IsNullOrEmpty(serverName) == false)
            {
                // Normalize sql server hostname. Sometimes server name is '.'.
                // Inplace instances are written like '127.0.0.1\MSSQLSERVER2008' or (this computer name)'\MSSQLSERVER2005'.
                serverName = this.sqlServerNameLoadingEditBoxHolderControl.EnsureServerName();
                // EnsureServerName may still return an empty name after normalizing. In that case
                // no query runs and nothing is added.
                if (string.IsNullOrEmpty(serverName) == false)
                {
                    // The second argument is passed as a null short. A null table adds no items
                    // rather than failing.
                    System.Data.DataTable table = CommonLogicScriptCaller.Instance.SelectRalsavelDatabases(serverName, default(short?));
                    if (table != null)
                    {
                        // The table's default view is converted to items using the DATABASE_NAME
                        // column for both arguments. Only each item's Value is added below.
                        var databases = table.DefaultView.ExConvertDataViewToItemsList("DATABASE_NAME", "DATABASE_NAME");
                        if (databases != null)
                        {
                            e.Value.ItemsSource.AddRange(databases.Select(item => item.Value));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Apply event of the sqlServerNameLoadingEditBoxHolderControl control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void sqlServerNameLoadingEditBoxHolderControl_Apply(object sender, EventArgs e)
        {
            // Change of sql server name in edit box force reload of database list.
            // Prepare for async load only if needed.
            var serverName = this.sqlServerNameLoadingEditBoxHolderControl.EnsureServerName();
            // An empty normalized server name clears the database list. Any other name makes the
            // database box query its items again, which runs the QueryItemsSource handler above
            // against the new server.
            if (string.IsNullOrEmpty(serverName) == true)
            {
                this.databaseNameLoadingEditBoxHolderControl.ClearItems();
            }
            else
            {
                this.databaseNameLoadingEditBoxHolderControl.ForceQueryItemsSource();
            }
        }

        /// <summary>
        /// Handles the Apply event of the databaseNameLoadingEditBoxHolderControl control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void databaseNameLoadingEditBoxHolderControl_Apply(object sender, EventArgs e)
        {
            // Confirming a database is the only path in this control that raises DatabaseApply.
            this.OnDatabaseApply();
        }

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <context cref="PELSANIA.RALSAVEL.BOK.Presentation.Controls.SqlServerDatabaseSelectControl" />
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not during
            // finalization. Base disposal runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemBottom;
        /// <summary>
        /// The server box uses the Standard text edit style, so a user can type or paste a server
        /// name as well as pick one. That is why its text goes through whitespace handling and
        /// server-name normalization.
        /// </summary>
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.LoadingEditBoxHolderControl sqlServerNameLoadingEditBoxHolderControl;
        private DevExpress.XtraLayout.LayoutControlItem sqlServerNameLayoutControlItem;
        /// <summary>
        /// The database box uses DisableTextEditor, so its value can only come from the list loaded
        /// for the chosen server or from SetControlsValues.
        /// </summary>
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.LoadingEditBoxHolderControl databaseNameLoadingEditBoxHolderControl;
        private DevExpress.XtraLayout.LayoutControlItem databaseNameLayoutControlItem;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.databaseNameLoadingEditBoxHolderControl = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.LoadingEditBoxHolderControl();
            this.sqlServerNameLoadingEditBoxHolderControl = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.LoadingEditBoxHolderControl();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItemBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.sqlServerNameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseNameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlServerNameLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseNameLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.databaseNameLoadingEditBoxHolderControl);
            this.layoutControl.Controls.Add(this.sqlServerNameLoadingEditBoxHolderControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(336, 150);
            this.layoutControl.TabIndex = 0;
            // 
            // databaseNameLoadingEditBoxHolderControl
            // 
            this.databaseNameLoadingEditBoxHolderControl.Location = new System.Drawing.Point(76, 63);
            this.databaseNameLoadingEditBoxHolderControl.MinimumSize = new System.Drawing.Size(50, 22);
            this.databaseNameLoadingEditBoxHolderControl.Name = "databaseNameLoadingEditBoxHolderControl";
            this.databaseNameLoadingEditBoxHolderControl.ReadOnly = false;
            this.databaseNameLoadingEditBoxHolderControl.Size = new System.Drawing.Size(248, 22);
            this.databaseNameLoadingEditBoxHolderControl.TabIndex = 1;
            this.databaseNameLoadingEditBoxHolderControl.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // sqlServerNameLoadingEditBoxHolderControl
            // 
            this.sqlServerNameLoadingEditBoxHolderControl.Location = new System.Drawing.Point(76, 37);
            this.sqlServerNameLoadingEditBoxHolderControl.MinimumSize = new System.Drawing.Size(50, 22);
            this.sqlServerNameLoadingEditBoxHolderControl.Name = "sqlServerNameLoadingEditBoxHolderControl";
            this.sqlServerNameLoadingEditBoxHolderControl.ReadOnly = false;
            this.sqlServerNameLoadingEditBoxHolderControl.Size = new System.Drawing.Size(248, 22);
            this.sqlServerNameLoadingEditBoxHolderControl.TabIndex = 0;
            this.sqlServerNameLoadingEditBoxHolderControl.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlGroup.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_bazy_danych_16x16;
            this.layoutControlGroup.CustomizationFormText = "Wybór bazy danych";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItemBottom,
            this.sqlServerNameLayoutControlItem,
            this.databaseNameLayoutControlItem});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Size = new System.Drawing.Size(336, 150);
            this.layoutControlGroup.Text = "Wybór bazy danych";
            // 
            // emptySpaceItemBottom
            // 
            this.emptySpaceItemBottom.AllowHotTrack = false;
            this.emptySpaceItemBottom.CustomizationFormText = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.Location = new System.Drawing.Point(0, 52);
            this.emptySpaceItemBottom.Name = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.Size = new System.Drawing.Size(316, 53);
            this.emptySpaceItemBottom.Text = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // sqlServerNameLayoutControlItem
            // 
            this.sqlServerNameLayoutControlItem.Control = this.sqlServerNameLoadingEditBoxHolderControl;
            this.sqlServerNameLayoutControlItem.CustomizationFormText = "Serwer";
            this.sqlServerNameLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.sqlServerNameLayoutControlItem.Name = "sqlServerNameLayoutControlItem";
            this.sqlServerNameLayoutControlItem.Size = new System.Drawing.Size(316, 26);
            this.sqlServerNameLayoutControlItem.Text = "Serwer";
            this.sqlServerNameLayoutControlItem.TextSize = new System.Drawing.Size(61, 13);
            // 
            // databaseNameLayoutControlItem
            // 
            this.databaseNameLayoutControlItem.Control = this.databaseNameLoadingEditBoxHolderControl;
            this.databaseNameLayoutControlItem.CustomizationFormText = "Baza danych";
            this.databaseNameLayoutControlItem.Location = new System.Drawing.Point(0, 26);
            this.databaseNameLayoutControlItem.Name = "databaseNameLayoutControlItem";
            this.databaseNameLayoutControlItem.Size = new System.Drawing.Size(316, 26);
            this.databaseNameLayoutControlItem.Text = "Baza danych";
            this.databaseNameLayoutControlItem.TextSize = new System.Drawing.Size(61, 13);
            // 
            // SqlServerDatabaseSelectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "SqlServerDatabaseSelectControl";
            this.Size = new System.Drawing.Size(336, 150);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlServerNameLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseNameLayoutControlItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
