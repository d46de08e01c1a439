/*
 * Collects a SQL Server name and, when the hosting form asks to save, creates the configuration
 * database on a BackgroundWorker, closing the form with OK on success. DoSave returns false until
 * creation has succeeded. Its first call validates and resolves the server name and then starts
 * the worker. Three flags shared by the UI methods and the worker track progress:
 * canRunCreateConfigDatabase blocks a second start, while isDatabaseCreationFailed and
 * isDatabaseCreated record the outcome. DoCancel reads them, so the form can be cancelled only
 * before a run starts or after one fails.
 */
using PELSANIA.RALSAVEL.BOK.Presentation.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public class CommonDatabaseConnectionConfigurationEditControl : BaseEditControl
    {
        /// <summary>
        /// Cleared when a run begins and set again only when validation rejects the server name, so
        /// the worker cannot be started twice.
        /// </summary>
        private bool canRunCreateConfigDatabase = true;
        /// <summary>
        /// Set by every failure path in the worker, which lets DoCancel allow closing again.
        /// </summary>
        private bool isDatabaseCreationFailed = false;
        /// <summary>
        /// Set only after the database exists, which makes the next DoSave return true.
        /// </summary>
        private bool isDatabaseCreated = false;

        private DevExpress.XtraEditors.GroupControl groupControlDatabaseServer;
        private DevExpress.XtraEditors.LabelControl labelControlServerName;
        private BackgroundWorker backgroundWorker;
        private SqlServerNameLoadingEditBoxHolderControl sqlServerNameLoadingEditBoxHolderControl;
        private WaitControl waitControl;
        private DevExpress.XtraEditors.MemoEdit memoEditInformation;

        /// <summary>
        /// Example: after a successful run canRunCreateConfigDatabase is false and
        /// isDatabaseCreationFailed is false, so cancelling is refused.
        /// </summary>
        public override bool DoCancel()
        {
            return canRunCreateConfigDatabase || isDatabaseCreationFailed;
        }

        /// <summary>
        /// When creation has not yet succeeded, this starts it and returns false, so the form stays
        /// open. OnDatabaseCreated closes the form instead.
        /// </summary>
        public override bool DoSave()
        {
            bool result = false;
            if (isDatabaseCreated)
            {
                result = true;
            }
            else
            {
                RunCreateConfigDatabase();
            }
            return result;
        }

        /// <summary>
        /// Fixes a minimum of 550×410 on the hosting form and opens the form at exactly that size.
        /// </summary>
        public override void SetParentFormProperties()
        {
            if (ParentForm != null)
            {
                ParentForm.MinimumSize = new System.Drawing.Size(550, 410);
                ParentForm.Size = ParentForm.MinimumSize;
            }
        }

        public void SetServerName(string serverName)
        {
            sqlServerNameLoadingEditBoxHolderControl.ServerName = serverName;
        }

        public CommonDatabaseConnectionConfigurationEditControl()
        {
            InitializeComponent();
            // The resource text is a format string whose placeholder receives the assembly title.
            memoEditInformation.EditValue = string.Format(memoEditInformation.EditValue as string, AssemblyHelper.AssemblyTitle);
        }

        private void RunCreateConfigDatabase()
        {
            if (canRunCreateConfigDatabase)
            {
                // Cleared before validation so that repeated save requests cannot start the worker
                // twice. Each rejecting branch below restores it, so the user can correct the name
                // and retry.
                canRunCreateConfigDatabase = false;
                if (string.IsNullOrEmpty(sqlServerNameLoadingEditBoxHolderControl.ServerName))
                {
                    canRunCreateConfigDatabase = true;
                    LogEx.Instance.ShowMessage("Proszę wprowadzić nazwę serwera.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // An empty result from EnsureServerName is treated as a server that does not
                    // exist or is switched off, even though the typed name was non-empty.
                    string serverName = sqlServerNameLoadingEditBoxHolderControl.EnsureServerName();
                    if (string.IsNullOrEmpty(serverName))
                    {
                        canRunCreateConfigDatabase = true;
                        LogEx.Instance.ShowMessage("Serwer o wskazanej nazwie nie istnieje bądź jest wyłączony.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        CommonDatabaseConnectionConfiguration.Instance.SetServerName(serverName);
                        (ParentForm as IEditControlParentForm).SetSaveActionEnabled(false);
                        // Save is disabled and the name field locked before the worker starts, so
                        // the name cannot change while the worker reads it.
                        sqlServerNameLoadingEditBoxHolderControl.ReadOnly = true;
                        backgroundWorker.RunWorkerAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Runs as the worker's DoWork. It writes the server name to the configuration file first
        /// and only then creates the database, and each step must succeed before the next runs.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                waitControl.SetProgressText("Proszę czekać", "Tworzenie bazy konfiguracyjnej w toku " + "...");
                waitControl.SetProgressPanelAnimation(true, true);
                string serverName = sqlServerNameLoadingEditBoxHolderControl.ServerName;
                if (CommonDatabaseServerConfiguration.SaveServerNameToConfigurationFile(serverName))
                {
                    if (CommonLogicScriptCaller.Instance.CreateConfigDatabase(serverName))
                    {
                        // Reloads parameter settings once the database exists, before the form is
                        // closed.
                        ParametersSettings.Refresh();
                        waitControl.SetProgressText("Baza konfiguracyjna MZB została utworzona", null);
                        waitControl.SetProgressPanelAnimation(true, false);
                        OnDatabaseCreated();
                    }
                    else
                    {
                        OnDatabaseCreationFailure();
                        waitControl.SetProgressText("Baza konfiguracyjna MZB nie została utworzona", string.Format("Nie powiodło się utworzenie bazy konfiguracyjnej MZB", CommonDatabaseServerConfiguration.CommonAppDataOutputServerConfigurationFilePath));
                        waitControl.SetProgressPanelAnimation(true, false);
                    }
                }
                else
                {
                    OnDatabaseCreationFailure();
                    waitControl.SetProgressText("Baza konfiguracyjna MZB nie została utworzona", string.Format("Nie powiodło się zapisanie pliku konfiguracyjnego z nazwą serwera \"{0}\"", CommonDatabaseServerConfiguration.CommonAppDataOutputServerConfigurationFilePath));
                    waitControl.SetProgressPanelAnimation(true, false);
                }
            }
            catch (Exception ex)
            {
                // An exception sets the failure flag and is logged, but the wait panel keeps
                // whatever text it last showed.
                OnDatabaseCreationFailure();
                Log.WriteError(ex);
            }
        }

        private void OnDatabaseCreationFailure()
        {
            isDatabaseCreationFailed = true;
        }

        private void OnDatabaseCreated()
        {
            // Set before the form closes, so any later DoSave call returns true.
            isDatabaseCreated = true;
            CloseParentForm(DialogResult.OK);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonDatabaseConnectionConfigurationEditControl));
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.groupControlDatabaseServer = new DevExpress.XtraEditors.GroupControl();
            this.memoEditInformation = new DevExpress.XtraEditors.MemoEdit();
            this.waitControl = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.WaitControl();
            this.sqlServerNameLoadingEditBoxHolderControl = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.SqlServerNameLoadingEditBoxHolderControl();
            this.labelControlServerName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatabaseServer)).BeginInit();
            this.groupControlDatabaseServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditInformation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            // 
            // groupControlDatabaseServer
            // 
            this.groupControlDatabaseServer.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_bazy_danych_16x16;
            this.groupControlDatabaseServer.Controls.Add(this.memoEditInformation);
            this.groupControlDatabaseServer.Controls.Add(this.waitControl);
            this.groupControlDatabaseServer.Controls.Add(this.sqlServerNameLoadingEditBoxHolderControl);
            this.groupControlDatabaseServer.Controls.Add(this.labelControlServerName);
            this.groupControlDatabaseServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlDatabaseServer.Location = new System.Drawing.Point(0, 0);
            this.groupControlDatabaseServer.Name = "groupControlDatabaseServer";
            this.groupControlDatabaseServer.Size = new System.Drawing.Size(508, 344);
            this.groupControlDatabaseServer.TabIndex = 11;
            this.groupControlDatabaseServer.Text = "Baza konfiguracji";
            // 
            // memoEditInformation
            // 
            this.memoEditInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEditInformation.EditValue = resources.GetString("memoEditInformation.EditValue");
            this.memoEditInformation.Location = new System.Drawing.Point(33, 81);
            this.memoEditInformation.Name = "memoEditInformation";
            this.memoEditInformation.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoEditInformation.Properties.ReadOnly = true;
            this.memoEditInformation.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEditInformation.Size = new System.Drawing.Size(440, 162);
            this.memoEditInformation.TabIndex = 10;
            // 
            // waitControl
            // 
            this.waitControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.waitControl.Location = new System.Drawing.Point(35, 249);
            this.waitControl.Name = "waitControl";
            this.waitControl.Size = new System.Drawing.Size(438, 66);
            this.waitControl.TabIndex = 9;
            // 
            // sqlServerNameLoadingEditBoxHolderControl
            // 
            this.sqlServerNameLoadingEditBoxHolderControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sqlServerNameLoadingEditBoxHolderControl.Location = new System.Drawing.Point(75, 52);
            this.sqlServerNameLoadingEditBoxHolderControl.MinimumSize = new System.Drawing.Size(50, 22);
            this.sqlServerNameLoadingEditBoxHolderControl.Name = "sqlServerNameLoadingEditBoxHolderControl";
            this.sqlServerNameLoadingEditBoxHolderControl.ServerName =  "";
            this.sqlServerNameLoadingEditBoxHolderControl.Size = new System.Drawing.Size(398, 22);
            this.sqlServerNameLoadingEditBoxHolderControl.TabIndex = 8;
            // 
            // labelControlServerName
            // 
            this.labelControlServerName.Location = new System.Drawing.Point(35, 55);
            this.labelControlServerName.Name = "labelControlServerName";
            this.labelControlServerName.Size = new System.Drawing.Size(34, 13);
            this.labelControlServerName.TabIndex = 3;
            this.labelControlServerName.Text = "Serwer";
            // 
            // CommonDatabaseConnectionConfigurationEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControlDatabaseServer);
            this.Name = "CommonDatabaseConnectionConfigurationEditControl";
            this.Size = new System.Drawing.Size(508, 344);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatabaseServer)).EndInit();
            this.groupControlDatabaseServer.ResumeLayout(false);
            this.groupControlDatabaseServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditInformation.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
