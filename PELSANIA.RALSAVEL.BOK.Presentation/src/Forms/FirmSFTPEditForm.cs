/*
 * A dialog that creates or edits one client firm's data-exchange connection. The program,
 * database, firm and data source lookups form a cascade: each change handler loads the next list
 * and clears and locks the lookups after it. Configuration can be pulled from the web service or
 * from a file, and its values fill the read-only SFTP, address and office fields. Save validates
 * the editors and the office control, writes the office configuration, and, for a new entry only,
 * writes the connection row. The handlers share statusOkna, ServerName, FirmID and
 * OfficeBranchNumber. The constructor must run first; for an existing entry, call
 * FillControlsForEditAction before the form is shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.DXErrorProvider;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.XmlParsing;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.BOK.Presentation.Helpers;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms {
    /// <summary>
    /// This dialog edits one client's link to the data exchange server. A null sftpFirmID opens it
    /// in Zapis mode, and a value opens it in Modyfikacja mode.
    /// </summary>
    public class FirmSFTPEditForm : RibbonForm {
        /// <summary>
        /// This is set only after a successful save of a new entry, when it takes the ID returned
        /// by ZapiszFirmeSFTP.
        /// </summary>
        public int? SftpFirmID {
            get;
            private set;
        }

        /// <summary>
        /// Passed to the program list, the local path lookup, the uniqueness check and the
        /// new-entry save. Save does nothing while it is null.
        /// </summary>
        int? ServerID {
            get;
            set;
        }

        /// <summary>
        /// The server name passed to the database, firm and data source queries, to
        /// ReadConfigurations and to the office save.
        /// </summary>
        string ServerName {
            get;
            set;
        }

        /// <summary>
        /// The firm to preselect when the firm list is loaded. It is assigned only in
        /// FillControlsForEditAction, so it stays null for a new entry and no firm is preselected
        /// then.
        /// </summary>
        decimal? FirmID {
            get;
            set;
        }

        /// <summary>
        /// Used only in the constructor, where the value "Wysyłka" hides the data source field.
        /// </summary>
        string DataTransferDirectionName {
            get;
            set;
        }

        /// <summary>
        /// Taken from the office that FillOfficeDetailsControl loads and passed to
        /// ReadConfigurations. It is not refreshed when a read configuration replaces the office in
        /// the control.
        /// </summary>
        int? OfficeBranchNumber {
            get;
            set;
        }

        /// <summary>
        /// The unboxing cast needs EditValue to hold a boxed short, matching the PRGKOD value
        /// member. Any other boxed type throws InvalidCastException.
        /// </summary>
        short? NullablePrgkod {
            get {
                short? x = null;
                if (lookUpEdit_SFTP_Program.EditValue != null) {
                    x = (short)lookUpEdit_SFTP_Program.EditValue;
                }
                return x;
            }
        }

        /// <summary>
        /// Callers treat a null or empty result as no database chosen and skip their queries.
        /// </summary>
        string DatabaseName {
            get {
                return lookUpEdit_bazaDanych.EditValue.ToInvariantCultureString();
            }
        }

        /// <summary>
        /// The unboxing cast needs EditValue to hold a boxed decimal from the ID_FIRMY value
        /// member.
        /// </summary>
        decimal? FirmIDFromEditControl {
            get {
                decimal? x = null;
                if (lookUpEdit_Firma.EditValue != null) {
                    x = (decimal)lookUpEdit_Firma.EditValue;
                }
                return x;
            }
        }

        /// <summary>
        /// This reads the NIP column of the selected firm row. It is null when no firm is chosen.
        /// </summary>
        string FirmNipFromEditControl {
            get {
                string x = null;
                if (lookUpEdit_Firma.EditValue != null) {
                    // GetColumnValue reads the NIP column of the row that matches the current
                    // EditValue, not the first row of the list.
                    x = MsSqlHelper.Instance.GetClassValue<string>(lookUpEdit_Firma.GetColumnValue("NIP"));
                }
                return x;
            }
        }

        /// <summary>
        /// All arguments are null, so the form starts in Zapis mode with no server, and Save
        /// reports the missing server ID.
        /// </summary>
        public FirmSFTPEditForm() : this(null, null, null, null) {
            //Do projektowania
        }

        /// <summary>
        /// These buttons are never placed on the form. They are reachable only through their
        /// shortcut keys in OnKeyDown.
        /// </summary>
        VirtualButton virtualButtonReadTestLicenseStatus = null;
        VirtualButton virtualButtonReadConfigurationFromWebService = null;
        VirtualButton virtualButtonReadConfigurationFromFile = null;
        /// <summary>
        /// A shared buffer. ValidateChildren clears and refills it, and ValidateBeforeSave shows
        /// its text when validation fails.
        /// </summary>
        readonly System.Text.StringBuilder validationSummaryBuilder = new System.Text.StringBuilder();
        /// <summary>
        /// The container that receives the validation provider in InitializeComponent. Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// serverName feeds every lookup query. sftpFirmID selects the mode.
        /// dataTransferDirectionName decides whether a data source is shown and required.
        /// </summary>
        public FirmSFTPEditForm(int? serverID, string serverName, int? sftpFirmID, string dataTransferDirectionName) {
            // This must run first, because every control used below is created here.
            InitializeComponent();

            Icon = CommonViewsFactory.MainIcon;

            ribbon.DisableF10KeyForMenu();
            // The technical group starts collapsed. Its editors are read-only in the designer, so
            // code fills them: a read configuration or a stored entry.
            detailsLayoutControlGroup.Expanded = false;

            // The factory is disposed as soon as it has built the caption.
            using (IViewsFactory factory = new CommonViewsFactory()) {
                Text = factory.GetWindowCaption("Konfiguracja połączenia z serwerem wymiany danych");
            }

            virtualButtonReadTestLicenseStatus = new VirtualButton(new MenuOperationItem {
                ItemShortcutKey = Keys.F4 | Keys.Shift | Keys.Alt,
                OperationName = "&Licencja",
                OperationTip = "Wczytaj satus licencji z usługi sieciowej RALSAVEL",
                OperationKind = EnumOperationKind.Others,
                OperationHandler = virtualButtonReadTestLicenseStatus_ButtonClick
            }) {
                // The license button is active only when the advanced option allows it. The
                // web-service and file buttons are enabled later, once a firm is chosen.
                Enabled = AdvancedOption.LicenseStatusOption.ReadTestLicenseStatus
            };

            // Alt+Shift+F2 runs the web-service read. In Zapis mode the firm handler also triggers
            // it after the user picks a firm.
            virtualButtonReadConfigurationFromWebService = new VirtualButton(new MenuOperationItem {
                ItemShortcutKey = Keys.F2 | Keys.Shift | Keys.Alt,
                OperationName = "&Wczytaj",
                OperationTip = "Wczytaj konfigurację z usługi sieciowej RALSAVEL",
                OperationKind = EnumOperationKind.Others,
                OperationHandler = virtualButtonReadConfigurationFromWebService_ButtonClick
            });

            // Alt+Shift+F3 runs the file read. It shares ReadConfiguration with the web-service
            // button and differs only by passing false.
            virtualButtonReadConfigurationFromFile = new VirtualButton(new MenuOperationItem {
                ItemShortcutKey = Keys.F3 | Keys.Shift | Keys.Alt,
                OperationName = "W&czytaj",
                OperationTip = "Wczytaj konfigurację z pliku",
                OperationKind = EnumOperationKind.Others,
                OperationHandler = virtualButtonReadConfigurationFromFile_ButtonClick
            });

            // Save closes the form itself, and only when its handler reaches a successful save.
            // Otherwise the dialog stays open.
            operationButtonSave.SetProperties(new MenuOperationItem {
                ItemShortcutKey = Keys.F10,
                OperationName = "&Zapisz",
                OperationKind = EnumOperationKind.PositiveExit,
                OperationHandler = operationButtonSave_ButtonClick
            });

            // Cancel has no handler. It only carries DialogResult.Cancel.
            operationButtonCancel.SetProperties(new MenuOperationItem {
                ItemShortcutKey = Keys.Escape,
                OperationName = "&Anuluj",
                OperationKind = EnumOperationKind.Others,
                DialogResult = DialogResult.Cancel
            });

            // These must be assigned before the visibility, local path and mode lines below, which
            // read them.
            ServerID = serverID;
            ServerName = serverName;
            // A non-null value passed here is what SetControlsConditionallyEnabled reads to choose
            // Modyfikacja.
            SftpFirmID = sftpFirmID;
            DataTransferDirectionName = dataTransferDirectionName;
            
            // This visibility must be set before InitValidationRules runs, because that method
            // adds the data source rule only when this item is visible.
            layoutControlItemDataSource.Visibility = DataTransferDirectionName == "Wysyłka" ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            // For a new entry SftpFirmID is still null here, so the folder is requested with only
            // the server ID set.
            textEdit_SFTP_localPath.Text = ParametersSettings.GetSFTPDataExchangeDirectoryPathForSFTPFirm(ServerID, SftpFirmID);
            // The office block is read-only apart from its additional information field. That
            // field is shown only for the MZB application kind. These lines override the
            // designer's ReadOnly false.
            officeDetailsControl.ReadOnly = true;
            officeDetailsControl.AdditionalInformationEditControlReadOnly = false;
            officeDetailsControl.AdditionalInformationLayoutControlItemVisible = ApplicationLauncher.Instance.IsMZBApplicationKind;

            // This sets statusOkna, which the firm handler reads, before any lookup is filled.
            SetControlsConditionallyEnabled();
            // The program list is loaded first because the database, firm and data source queries
            // all need a selected PRGKOD.
            FillProgramEditControl();
            // A null ID loads the default office and sets OfficeBranchNumber, which
            // ReadConfiguration passes on. The result is dereferenced, so the call must return an
            // office for a null ID.
            FillOfficeDetailsControl(null);
            
            // This must stay after the data source visibility is set above.
            InitValidationRules();
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            // The first button that handles the key consumes it, and base handling is then
            // skipped. With KeyPreview on, the form sees these shortcuts before the focused editor
            // does.
            if (virtualButtonReadTestLicenseStatus.HandleOnKeyDown(e) 
                || virtualButtonReadConfigurationFromWebService.HandleOnKeyDown(e)
                || virtualButtonReadConfigurationFromFile.HandleOnKeyDown(e)
                || operationButtonSave.HandleOnKeyDown(e) 
                || operationButtonCancel.HandleOnKeyDown(e)) {
                return;
            }
            // Keys that no button claims fall through to normal form handling.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// The only assignment is in SetControlsConditionallyEnabled, and it yields only Zapis or
        /// Modyfikacja. The Usuwanie and Prezentacja branches below are therefore never reached
        /// from this form.
        /// </summary>
        StatusOkna statusOkna;
        void SetControlsConditionallyEnabled() {
            // The mode depends only on whether an existing connection ID was passed in. A non-null
            // ID means modification, and null means a new entry.
            statusOkna = SftpFirmID.HasValue ? StatusOkna.Modyfikacja : StatusOkna.Zapis;
            // Both live modes share one branch. Any other value disables Save.
            switch (statusOkna) {
                case StatusOkna.Zapis:
                case StatusOkna.Modyfikacja:
                    operationButtonSave.Enabled = true;
                    // Database, firm and data source start locked. They unlock in sequence as the
                    // program, the database and then the firm are chosen.
                    lookUpEdit_bazaDanych.Properties.ReadOnly = true;
                    lookUpEdit_Firma.Properties.ReadOnly = true;
                    lookUpEdit_zrodloDanych.Properties.ReadOnly = true;
                    break;
                case StatusOkna.Usuwanie:
                case StatusOkna.Prezentacja:
                default:
                    operationButtonSave.Enabled = false;
                    break;
            }
            
            // The read buttons stay disabled until a firm is chosen in Zapis mode.
            SetReadConfigurationEnabled(false);
        }

        /// <summary>
        /// Only the web-service and file buttons are toggled. The license button keeps the state
        /// set in the constructor.
        /// </summary>
        private void SetReadConfigurationEnabled(bool enabled) {
            virtualButtonReadConfigurationFromWebService.Enabled = enabled;
            virtualButtonReadConfigurationFromFile.Enabled = enabled;
        }

        /// <summary>
        /// Binds the program list with PRGKOD as the value, so NullablePrgkod unboxes a short. A
        /// null ServerID is passed through unchanged to the query.
        /// </summary>
        private void FillProgramEditControl() {
            lookUpEdit_SFTP_Program.Properties.DataSource = FirmSFTPLogicScriptCaller.Instance.PobierzListeProgramow(ServerID);
            lookUpEdit_SFTP_Program.Properties.DisplayMember = "NAZWA";
            lookUpEdit_SFTP_Program.Properties.ValueMember = "PRGKOD";
            // ForceInitialize applies the new data source so PopulateColumns can build columns
            // from its fields. The indexers below assume the returned table has NAZWA and PRGKOD
            // columns.
            lookUpEdit_SFTP_Program.Properties.ForceInitialize();
            lookUpEdit_SFTP_Program.Properties.PopulateColumns();
            lookUpEdit_SFTP_Program.Properties.Columns["NAZWA"].Caption = "Program";
            lookUpEdit_SFTP_Program.Properties.Columns["PRGKOD"].Visible = false;
        }
        
        /// <summary>
        /// This does nothing unless the item has both a ServerID and a SftpFirmID.
        /// </summary>
        public void FillControlsForEditAction(SftpConfigurationItem focusedItem) {
            // Call this after the constructor and before the form is shown. The handlers it
            // triggers read ServerName and statusOkna, which the constructor sets.
            if (focusedItem!=null && focusedItem.ServerID.HasValue && focusedItem.SftpFirmID.HasValue) {
                // Replaces the default office loaded by the constructor with the one stored for
                // this connection, and updates OfficeBranchNumber to match.
                FillOfficeDetailsControl(focusedItem.OfficeConfigurationID);
                // FirmID must be set before the database is assigned, because the database handler
                // uses it to preselect the firm.
                FirmID = focusedItem.FirmID;
                textEditSFTPPath.Text = focusedItem.SftpHostName;
                // The port is kept as text. Save turns it back into a number with Convert.ToInt32.
                textEditSFTPPort.Text = focusedItem.SftpPortNumber.ToInvariantCultureString();
                textEditSFTPUser.Text = focusedItem.SftpUserName;
                // The stored password is decrypted through SQL before it is shown.
                textEditSFTPPassword.Text = CommonLogicScriptCaller.Instance.DecryptTextBySql(focusedItem.SftpPassword);
                lookUpEdit_SFTP_Program.EditValue = focusedItem.Prgkod;
                // This is called directly rather than relying on the EditValueChanged event. It
                // loads the databases for the program and resets database, firm and data source to
                // null.
                HandleSFTPProgramPropertiesEditValueChanged();
                // Order matters here. The program handler above clears the database, firm and data
                // source, so they are assigned only after it. Setting the database loads the firm
                // list and preselects FirmID, which loads the data sources. The database handler
                // then clears the data source, so MagikDatasourceID is assigned last.
                lookUpEdit_bazaDanych.EditValue = focusedItem.DatabaseName;
                lookUpEdit_zrodloDanych.EditValue = focusedItem.MagikDatasourceID;
                // Branch number and address are plain text editors with no change handler, so
                // setting them here triggers nothing.
                textEditFirmBranchNumber.Text = focusedItem.FirmBranchNumber.ToInvariantCultureString();
                streetAndNumberEditControl.Text = focusedItem.StreetAndNumber;
                zipCodeEditControl.Text = focusedItem.ZipCode;
                placeEditControl.Text = focusedItem.Place;
                emailAddressEditControl.Text = focusedItem.EmailAddress;

                // In edit mode the key fields, including the program, are locked so that the firm
                // and branch pair cannot change.
                lookUpEdit_bazaDanych.Properties.ReadOnly = true;
                lookUpEdit_Firma.Properties.ReadOnly = true;
                lookUpEdit_SFTP_Program.Properties.ReadOnly = true;
                lookUpEdit_zrodloDanych.Properties.ReadOnly = true;
            }
        }

        private void FillOfficeDetailsControl(int? officeConfigurationID) {
            OfficeConfiguration office = FirmSFTPLogicScriptCaller.Instance.GetOfficeConfiguration(officeConfigurationID);
            // Cached because ReadConfigurations receives this value from the property, not from
            // the control.
            OfficeBranchNumber = office.OfficeBranchNumber;           
            officeDetailsControl.Office = office;
        }

        /// <summary>
        /// Runs on every database change, including the null reset in the program handler and the
        /// assignment in FillControlsForEditAction. Without a program or a database name it returns
        /// and leaves the firm list as it was.
        /// </summary>
        private void lookUpEdit_bazaDanych_Properties_EditValueChanged(object sender, EventArgs e) {
            short? prgkod = NullablePrgkod;
            string databaseName = DatabaseName;
            if (prgkod.HasValue && !string.IsNullOrEmpty(databaseName)) {
                // A connection configuration for the chosen database on ServerName is built on
                // each change. The firm query then runs through it with the program code.
                IDatabaseConnectionConfiguration docelConnectionConfiguration = CommonLogicScriptCaller.Instance.CreateConnectionConfiguration(ServerName, databaseName);

                var dataTable = FirmAndUserOnlineLogicScriptCaller.Instance.SelectFirmsForFirmsOnline(docelConnectionConfiguration, prgkod.Value);

                // An empty firm list only shows a message. The previous firm list and its
                // read-only state are left as they were.
                if (dataTable != null && dataTable.Rows.Count == 0) {
                    var message = String.Format("W bazie {0} nie założono żadnej firm w programie {1}.", databaseName, lookUpEdit_SFTP_Program.Text);
                    LogEx.Instance.ShowMessage(message, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else {
                    lookUpEdit_Firma.Properties.DataSource = dataTable;
                    lookUpEdit_Firma.Properties.DisplayMember = "NAZWA";
                    // ID_FIRMY is the value member, so EditValue holds the boxed decimal firm ID
                    // that FirmIDFromEditControl unboxes.
                    lookUpEdit_Firma.Properties.ValueMember = "ID_FIRMY";
                    lookUpEdit_Firma.Properties.ForceInitialize();
                    lookUpEdit_Firma.Properties.PopulateColumns();
                    lookUpEdit_Firma.Properties.Columns["NAZWA"].Caption = "Firma";
                    lookUpEdit_Firma.Properties.Columns["NIP"].Caption = "NIP";
                    // This preselects the stored firm when editing. Setting it fires the firm
                    // handler, which loads the data sources.
                    if (FirmID.HasValue) {
                        lookUpEdit_Firma.EditValue = FirmID.Value;
                    }
                    // FAKIR, KAPER and MAG stay in the bound row but are hidden, because Save
                    // reads them with GetColumnValue.
                    lookUpEdit_Firma.Properties.Columns["ID_FIRMY"].Visible = false;
                    lookUpEdit_Firma.Properties.Columns["FAKIR"].Visible = false;
                    lookUpEdit_Firma.Properties.Columns["KAPER"].Visible = false;
                    lookUpEdit_Firma.Properties.Columns["MAG"].Visible = false;

                    // This follows the preselect above. In the edit flow the program handler has
                    // just locked the firm lookup, so the firm handler that the preselect fires
                    // sees it read-only and starts no automatic read. A later user pick does start
                    // one.
                    lookUpEdit_Firma.Properties.ReadOnly = false;
                    lookUpEdit_zrodloDanych.Properties.ReadOnly = true;
                    // The data source is cleared and locked after the firm value is set. This also
                    // wipes the list loaded by the firm handler until a firm change reloads it.
                    lookUpEdit_zrodloDanych.EditValue = null;
                }
            }
        }

        /// <summary>
        /// The user-facing event delegates to the shared method, which FillControlsForEditAction
        /// also calls directly.
        /// </summary>
        private void lookUpEdit_SFTP_Program_Properties_EditValueChanged(object sender, EventArgs e) {
            HandleSFTPProgramPropertiesEditValueChanged();
        }

        /// <summary>
        /// Nothing changes while no program is selected. DATABASE_NAME serves as both display and
        /// value member, so EditValue is the plain name that DatabaseName reads.
        /// </summary>
        private void HandleSFTPProgramPropertiesEditValueChanged() {
            short? prgkod = NullablePrgkod;
            if (prgkod.HasValue) {
                // Databases are listed for ServerName and the selected program code.
                DataTable dataTable = CommonLogicScriptCaller.Instance.SelectRalsavelDatabases(ServerName, prgkod.Value);

                // An empty database list only shows a message, and the downstream lookups keep
                // their state.
                if (dataTable != null && dataTable.Rows.Count == 0) {
                    var message = String.Format("Na serwerze {0} nie założono jeszcze baz danych dla programu {1}.", ServerName, lookUpEdit_SFTP_Program.Text);
                    LogEx.Instance.ShowMessage(message, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                } else {
                    lookUpEdit_bazaDanych.Properties.DataSource = dataTable;
                    lookUpEdit_bazaDanych.Properties.DisplayMember = "DATABASE_NAME";
                    lookUpEdit_bazaDanych.Properties.ValueMember = "DATABASE_NAME";

                    lookUpEdit_bazaDanych.Properties.ReadOnly = false;
                    // The value is cleared before the columns are rebuilt, so no database from the
                    // previous program stays selected.
                    lookUpEdit_bazaDanych.EditValue = null;
                    lookUpEdit_bazaDanych.Properties.ForceInitialize();
                    lookUpEdit_bazaDanych.Properties.PopulateColumns();
                    lookUpEdit_bazaDanych.Properties.Columns["DATABASE_NAME"].Caption = "Baza danych";

                    // The firm lookup is made read-only before its value is cleared. The firm
                    // handler then sees a read-only lookup and a null firm, so it neither
                    // auto-reads the configuration nor enables the read buttons.
                    lookUpEdit_Firma.Properties.ReadOnly = true;
                    lookUpEdit_Firma.EditValue = null;
                    lookUpEdit_zrodloDanych.Properties.ReadOnly = true;
                    lookUpEdit_zrodloDanych.EditValue = null;
                }
            }
        }

        /// <summary>
        /// Only programs 1 and 2 have data sources; any other program locks the data source lookup.
        /// firmID stays null when no program is chosen, so the read buttons are then disabled.
        /// </summary>
        private void lookUpEdit_Firma_EditValueChanged(object sender, EventArgs e) {
            decimal? firmID = null;
            short? prgkod = NullablePrgkod;
            if (prgkod.HasValue) {
                firmID = FirmIDFromEditControl;
                short prgkodValue = prgkod.Value;
                if (prgkodValue == 1 || prgkodValue == 2) {// prgkod==2 => KAdry i Płace
                    string databaseName = DatabaseName;
                    // No query runs without both a database name and a firm ID. The data source
                    // lookup's read-only state is then left unchanged.
                    if (!string.IsNullOrEmpty(databaseName) && firmID.HasValue) {
                        // Data sources are queried for this server, database, program code and
                        // firm ID.
                        DataTable dataTable = FirmSFTPLogicScriptCaller.Instance.PobierzListeZrodelDanychDlaDanejFirmy(ServerName, databaseName, prgkodValue, firmID.Value);

                        // An empty result shows a message and locks the lookup but leaves the
                        // previous list bound.
                        if (dataTable != null && dataTable.Rows.Count == 0) {
                            var message = String.Format("W bazie {0} dla firmy {1} nie zdefiniowano źródeł danych.", databaseName, lookUpEdit_Firma.Text);
                            LogEx.Instance.ShowMessage(message, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            lookUpEdit_zrodloDanych.Properties.ReadOnly = true;
                        } else {
                            lookUpEdit_zrodloDanych.Properties.DataSource = dataTable;
                            lookUpEdit_zrodloDanych.Properties.DisplayMember = "NAZWA";
                            // ID_MK_ZRDANYCH is the value member. Save passes it through
                            // Convert.ToInt32 as mkDatasourceID.
                            lookUpEdit_zrodloDanych.Properties.ValueMember = "ID_MK_ZRDANYCH";
                            lookUpEdit_zrodloDanych.Properties.ForceInitialize();
                            lookUpEdit_zrodloDanych.Properties.PopulateColumns();
                            lookUpEdit_zrodloDanych.Properties.Columns["NAZWA"].Caption = "Nazwa";
                            lookUpEdit_zrodloDanych.Properties.Columns["OPIS"].Caption = "Opis";
                            lookUpEdit_zrodloDanych.Properties.Columns["ID_MK_ZRDANYCH"].Visible = false;

                            if (prgkodValue == 2) {// prgkod==2 => KAdry i Płace
                                // These columns are hidden only for program 2.
                                lookUpEdit_zrodloDanych.Properties.Columns["ID_KP_IMPORT_ZRDANYCH_I_JEGO_KONFIGURACJA"].Visible = false;
                                lookUpEdit_zrodloDanych.Properties.Columns["ID_FIRMY_KAPER"].Visible = false;
                                lookUpEdit_zrodloDanych.Properties.Columns["ID_TYPU_MK_ZRDANYCH"].Visible = false;
                            }

                            lookUpEdit_zrodloDanych.Properties.ReadOnly = false;
                        }
                    }
                } else {
                    // For any program code other than 1 or 2 no data source query runs, and the
                    // lookup is only locked.
                    lookUpEdit_zrodloDanych.Properties.ReadOnly = true;
                }
            } else {
                lookUpEdit_zrodloDanych.Properties.ReadOnly = true;
            }
            // Auto-reading happens only for a new configuration. In Modyfikacja the read buttons
            // stay disabled, as SetControlsConditionallyEnabled left them.
            if (statusOkna == StatusOkna.Zapis) {
                // Clearing the firm disables the read buttons again. A read passes the selected
                // firm's NIP.
                SetReadConfigurationEnabled(firmID.HasValue);
                // The firm lookup is editable only after the database handler has loaded firms.
                // This skips the automatic web-service read while the firm is being cleared
                // programmatically.
                if (!lookUpEdit_Firma.Properties.ReadOnly) {
                    // This goes through the web-service button, whose handler calls
                    // ReadConfiguration(true). Picking a firm therefore fills the form straight
                    // away.
                    virtualButtonReadConfigurationFromWebService.PerformSafeClick();
                }
            }
        }
        /// <summary>
        /// Any failure in reading the status is reported through LogEx instead of propagating.
        /// </summary>
        private void virtualButtonReadTestLicenseStatus_ButtonClick(object sender, EventArgs e) {
            try {
                var licenseStatus = LicenseStatusMessages.GetTestLicenseStatus();
            }
            catch (Exception exc) {
                LogEx.Instance.HandleException(exc, "Błąd pobrania właściwości komunikatu statusu licencji");
            }
        }

        /// <summary>
        /// Both read buttons share ReadConfiguration. Only the source flag differs.
        /// </summary>
        private void virtualButtonReadConfigurationFromFile_ButtonClick(object sender, EventArgs e) {
            ReadConfiguration(false);
        }

        private void virtualButtonReadConfigurationFromWebService_ButtonClick(object sender, EventArgs e) {
            ReadConfiguration(true);
        }

        /// <summary>
        /// The form is filled only when GetErrorMessage returns an empty message. Otherwise the
        /// message is shown only when confirmed came back false.
        /// </summary>
        private void ReadConfiguration(bool fromWebService) {
            // The current selections are passed as they stand: server, database, program code,
            // firm NIP and the cached office branch number. Any of them may be null.
            try {
                bool confirmed = false;
                var configurations = SFTPConfigurationMessages.ReadConfigurations(fromWebService, FileDialogHelper.Instance, ServerName, DatabaseName, NullablePrgkod, FirmNipFromEditControl, OfficeBranchNumber, out confirmed);

                // A null or empty message means the result set can be used.
                var message = SFTPConfigurationMessages.GetErrorMessage(configurations);
                if (string.IsNullOrEmpty(message)) {
                    // A null choice, from no matching configuration or a cancelled picker, leaves
                    // every field unchanged.
                    var configurationMessage = SelectConfigurationMessage(configurations);
                    if (configurationMessage != null) {
                        // The user's own AdditionalInformation is carried onto the incoming office
                        // before it replaces the current one, so reloading the configuration keeps
                        // that entry.
                        configurationMessage.BIURO.AdditionalInformation = officeDetailsControl.Office.AdditionalInformation;
                        officeDetailsControl.Office = configurationMessage.BIURO;
                        // The client values arrive as strings and go straight into the text
                        // editors. The port stays text until Save converts it.
                        textEditFirmBranchNumber.Text = configurationMessage.KLIENT.KLIENT_NR_ODDZIALU;
                        streetAndNumberEditControl.Text = configurationMessage.KLIENT.KLIENT_UL_NR;
                        zipCodeEditControl.Text = configurationMessage.KLIENT.KLIENT_KOD_POCZTOWY;
                        placeEditControl.Text = configurationMessage.KLIENT.KLIENT_MIEJSCOWOSC;  
                        emailAddressEditControl.Text = configurationMessage.KLIENT.KLIENT_EMAIL;
                        // These SFTP editors are read-only, so a read configuration is what fills
                        // them for a new entry.
                        textEditSFTPPath.Text = configurationMessage.KLIENT.SFTP_PATH;
                        textEditSFTPPort.Text = configurationMessage.KLIENT.SFTP_PORT;
                        textEditSFTPUser.Text = configurationMessage.KLIENT.SFTP_USR;
                        // The password arrives in the same form as a stored one and is decrypted
                        // through SQL before it is shown.
                        textEditSFTPPassword.Text = CommonLogicScriptCaller.Instance.DecryptTextBySql(configurationMessage.KLIENT.SFTP_PWD);
                    }
                } else if (!confirmed) {
                    LogEx.Instance.ShowMessage(message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exc) {
                LogEx.Instance.HandleException(exc, "Błąd pobrania właściwości komunikatu konfiguracji");
            }
        }

        /// <summary>
        /// A count of 0 gives null. A count of 1 takes the first message without asking. More than
        /// one opens a picker, and cancelling it also gives null.
        /// </summary>
        private SFTPConfigurationMessageDAO SelectConfigurationMessage(SFTPConfigurationMessages configurations) {
            SFTPConfigurationMessageDAO configuration = null;

            int configurationsCount = SFTPConfigurationMessages.GetConfigurationsByFirmBranchNumberCount(configurations);
            if (configurationsCount > 0) {
                if (configurationsCount == 1) {
                    configuration = SFTPConfigurationMessages.GetFirstConfigurationMessageIfAny(configurations);
                }
                else {
                    // The picker is modal. Both the factory and the control are disposed when the
                    // using blocks end, so ConfigurationMessage is read inside them.
                    using (IViewsFactory factory = new CommonViewsFactory()) {
                        using (SFTPConfigurationsControl sftpConfigurationsControl = new SFTPConfigurationsControl()) {
                            sftpConfigurationsControl.FillControls(configurations);

                            if (factory.ShowDialogWithEditControl<SFTPConfigurationsControl>(sftpConfigurationsControl, null) == DialogResult.OK) {
                                configuration = sftpConfigurationsControl.ConfigurationMessage;
                            }
                        }
                    }
                }
            }

            return configuration;
        }

        /// <summary>
        /// With no ServerID an error is shown and the form stays open. A failed validation also
        /// leaves it open.
        /// </summary>
        private void operationButtonSave_ButtonClick(object sender, EventArgs e) {
            // closeForm starts false, so any path that does not reach a successful save keeps the
            // dialog open.
            bool closeForm = false;
            int? serverID = ServerID;
            if (serverID.HasValue) {
                // Only Zapis and Modyfikacja have a case. Any other state leaves closeForm false.
                switch (statusOkna) {
                    case StatusOkna.Zapis:
                    case StatusOkna.Modyfikacja:
                        closeForm = ValidateBeforeSave();
                        if (closeForm) {
                            // When validation passes, closeForm then follows the results of the
                            // saves below.
                            var office = new OfficeConfiguration(null, officeDetailsControl.Office);
                            string databaseName = DatabaseName;
                            // The office is saved first. ZapiszFirmeSFTP receives
                            // office.OfficeConfigurationID, which is read after this call returns.
                            closeForm = FirmSFTPLogicScriptCaller.Instance.SaveOfficeConfigurationInAllDatabases(ServerName, databaseName, office);
                            if (closeForm) {
                                // In Modyfikacja only the office configuration is written. The
                                // connection row itself is not saved again here.
                                if (statusOkna == StatusOkna.Zapis) {
                                    // The (decimal) and (short) casts rely on the validation
                                    // rules, which have already required a firm and a program.
                                    // Convert.ToInt32 needs the port text to be a valid integer,
                                    // or it throws FormatException. When no data source was
                                    // chosen, its EditValue is null and Convert.ToInt32(null)
                                    // gives 0 as mkDatasourceID.
                                    SftpFirmID = FirmSFTPLogicScriptCaller.Instance.ZapiszFirmeSFTP(
                                        ServerID, /* serverID */
                                        office.OfficeConfigurationID, /* officeID */
                                        textEditSFTPPath.Text, /* sftpHostName */
                                        Convert.ToInt32(textEditSFTPPort.Text), /* sftpHostPort */
                                        textEditSFTPUser.Text, /* sftpUserName */
                                        textEditSFTPPassword.Text, /* sftpUserPassword */
                                        databaseName, /* databaseName */
                                        textEditFirmBranchNumber.Text.GetInt32(0), /* branchNumber */
                                        streetAndNumberEditControl.Text, /* streetAndNumber  */
                                        zipCodeEditControl.Text, /* zipCode */
                                        placeEditControl.Text, /* place */
                                        emailAddressEditControl.Text, /* emailAddress */
                                        (decimal)FirmIDFromEditControl, /* firmID */
										MsSqlHelper.Instance.GetClassValue<string>(lookUpEdit_Firma.GetColumnValue("NAZWA")), //name
                                        FirmNipFromEditControl, //taxIdentificationNumber
                                        MsSqlHelper.Instance.GetNullableStructValue<byte>(lookUpEdit_Firma.GetColumnValue("FAKIR")), //fakirTypeNumber
                                        MsSqlHelper.Instance.GetNullableStructValue<byte>(lookUpEdit_Firma.GetColumnValue("KAPER")), //kaperTypeNumber
                                        MsSqlHelper.Instance.GetNullableStructValue<byte>(lookUpEdit_Firma.GetColumnValue("MAG")), //magTypeNumber
                                        (short)NullablePrgkod, /*programKod*/
                                        Convert.ToInt32(lookUpEdit_zrodloDanych.EditValue)//mkDatasourceID
                                    );
                                    // A null ID back from ZapiszFirmeSFTP keeps the dialog open,
                                    // although the office configuration has already been written
                                    // by then.
                                    closeForm = SftpFirmID.HasValue;
                                }
                            }
                        }
                        break;
                }
            } else {
                LogEx.Instance.ShowMessage("Nie został przekazany identyfikator serwera bazy danych.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (closeForm) {
                // After OK, SftpFirmID holds the new ID in Zapis mode and the ID passed to the
                // constructor in Modyfikacja mode.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Called once, from the constructor. The rules cover program, database and firm, the data
        /// source when it is shown, and three SFTP text fields.
        /// </summary>
        private void InitValidationRules() {
            // In Manual mode, rules are checked only when ValidateChildren is called.
            dxValidationProvider.ValidationMode = ValidationMode.Manual;
            dxValidationProvider.SetValidationRule(lookUpEdit_SFTP_Program, new NotNullValidationRule("Program nie został podany"));
            dxValidationProvider.SetValidationRule(lookUpEdit_bazaDanych, new NotNullValidationRule("Baza danych nie została podana"));
            dxValidationProvider.SetValidationRule(lookUpEdit_Firma, new NotNullValidationRule("Firma nie została podana"));
            // The data source is required only when its field is shown, that is, when the
            // direction is not "Wysyłka".
            if (layoutControlItemDataSource.Visibility != DevExpress.XtraLayout.Utils.LayoutVisibility.Never) {
                dxValidationProvider.SetValidationRule(lookUpEdit_zrodloDanych, new NotNullValidationRule("Źródło danych nie zostało podane"));
            }
            // These three editors use NotEmptyTextValidationRule, which tests text rather than a
            // selected value.
            dxValidationProvider.SetValidationRule(textEditSFTPUser, new NotEmptyTextValidationRule("Użytkownik SFTP nie został podany"));
            dxValidationProvider.SetValidationRule(textEditSFTPPassword, new NotEmptyTextValidationRule("Hasło SFTP nie zostało podane"));
            dxValidationProvider.SetValidationRule(textEditSFTPPath, new NotEmptyTextValidationRule("Adres serwera SFTP nie został podany"));
        }

        /// <summary>
        /// Both providers are joined with a non-short-circuit &amp; so that each one always runs
        /// and appends its own messages. With &amp;&amp; the office errors would be missing from
        /// the summary whenever the form rules already failed.
        /// </summary>
        public override bool ValidateChildren() {
            // Cleared so that messages from an earlier save attempt are not repeated.
            validationSummaryBuilder.Clear();
            // If, for example, the program is missing and the office control also reports an
            // error, both messages go into the summary and the result is false.
            return dxValidationProvider.ValidateAndBuildValidationSummary(validationSummaryBuilder) & officeDetailsControl.ValidateAndBuildValidationSummary(validationSummaryBuilder); ;
        }

        /// <summary>
        /// Returns true only when every rule passes and, for a new entry, the uniqueness check also
        /// passes. Each failing path shows its own warning before returning false.
        /// </summary>
        private bool ValidateBeforeSave() {
            bool validated = false;
            if (ValidateChildren()) {
                if (statusOkna == StatusOkna.Zapis) {
                    // Uniqueness of the firm and branch number pair is checked only when creating
                    // a new configuration.
                    validated = FirmSFTPLogicScriptCaller.Instance.SprawdzCzyMoznaUtworzycFirmeSFTP(ServerID, DatabaseName, (decimal)FirmIDFromEditControl, textEditFirmBranchNumber.Text.GetInt32(0));
                    if (!validated) {
                        LogEx.Instance.ShowMessage("Nie można utworzyć konfiguracji połączenia z serwerem wymiany danych pomiędzy klientem a biurem (konfiguracja dla danej firmy i numeru oddziału musi być unikalna).", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                } else {
                    validated = true;
                }
            } else {
                // The builder holds the messages that ValidateChildren has just appended from both
                // providers.
                LogEx.Instance.ShowMessage(validationSummaryBuilder.ToString(), "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return validated;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonSave = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.operationButtonCancel = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.panelControlFill = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.emailAddressEditControl = new DevExpress.XtraEditors.TextEdit();
            this.placeEditControl = new DevExpress.XtraEditors.TextEdit();
            this.zipCodeEditControl = new DevExpress.XtraEditors.TextEdit();
            this.streetAndNumberEditControl = new DevExpress.XtraEditors.TextEdit();
            this.officeDetailsControl = new PELSANIA.RALSAVEL.BOK.Presentation.Controls.OfficeDetailsControl();
            this.textEditFirmBranchNumber = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEdit_bazaDanych = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit_zrodloDanych = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditSFTPPort = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEdit_Firma = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditSFTPPassword = new DevExpress.XtraEditors.TextEdit();
            this.textEditSFTPPath = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEdit_SFTP_Program = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditSFTPUser = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_SFTP_localPath = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.detailsLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemSFTPPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSFTPPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLocalPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.basicLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFirmBranchNumber = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProgram = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDatabase = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFirm = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDataSource = new DevExpress.XtraLayout.LayoutControlItem();
            this.streetAndNumberLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.zipCodeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.placeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emailAddressLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFill)).BeginInit();
            this.panelControlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zipCodeEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.streetAndNumberEditControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFirmBranchNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_bazaDanych.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_zrodloDanych.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSFTPPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Firma.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSFTPPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSFTPPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_SFTP_Program.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSFTPUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_SFTP_localPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSFTPPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSFTPPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLocalPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.basicLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFirmBranchNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProgram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDatabase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.streetAndNumberLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zipCodeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            //
            // ribbon.ExpandCollapseItem
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = "ribbon";
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(680, 27);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 742);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(680, 31);
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.operationButtonSave);
            this.panelControlBottom.Controls.Add(this.operationButtonCancel);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(0, 676);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(680, 66);
            this.panelControlBottom.TabIndex = 0;
            // 
            // operationButtonSave
            // 
            this.operationButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonSave.Location = new System.Drawing.Point(504, 6);
            this.operationButtonSave.Name = "operationButtonSave";
            this.operationButtonSave.Size = new System.Drawing.Size(75, 38);
            this.operationButtonSave.TabIndex = 0;
            // 
            // operationButtonCancel
            // 
            this.operationButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonCancel.Location = new System.Drawing.Point(585, 6);
            this.operationButtonCancel.Name = "operationButtonCancel";
            this.operationButtonCancel.Size = new System.Drawing.Size(75, 38);
            this.operationButtonCancel.TabIndex = 1;
            // 
            // panelControlFill
            // 
            this.panelControlFill.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlFill.Controls.Add(this.layoutControl);
            this.panelControlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlFill.Location = new System.Drawing.Point(0, 27);
            this.panelControlFill.Name = "panelControlFill";
            this.panelControlFill.Size = new System.Drawing.Size(680, 649);
            this.panelControlFill.TabIndex = 0;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.emailAddressEditControl);
            this.layoutControl.Controls.Add(this.placeEditControl);
            this.layoutControl.Controls.Add(this.zipCodeEditControl);
            this.layoutControl.Controls.Add(this.streetAndNumberEditControl);
            this.layoutControl.Controls.Add(this.officeDetailsControl);
            this.layoutControl.Controls.Add(this.textEditFirmBranchNumber);
            this.layoutControl.Controls.Add(this.lookUpEdit_bazaDanych);
            this.layoutControl.Controls.Add(this.lookUpEdit_zrodloDanych);
            this.layoutControl.Controls.Add(this.textEditSFTPPort);
            this.layoutControl.Controls.Add(this.lookUpEdit_Firma);
            this.layoutControl.Controls.Add(this.textEditSFTPPassword);
            this.layoutControl.Controls.Add(this.textEditSFTPPath);
            this.layoutControl.Controls.Add(this.lookUpEdit_SFTP_Program);
            this.layoutControl.Controls.Add(this.textEditSFTPUser);
            this.layoutControl.Controls.Add(this.textEdit_SFTP_localPath);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(0, 320, 470, 449);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(680, 649);
            this.layoutControl.TabIndex = 2;
            // 
            // emailAddressEditControl
            // 
            this.emailAddressEditControl.Location = new System.Drawing.Point(91, 230);
            this.emailAddressEditControl.MenuManager = this.ribbon;
            this.emailAddressEditControl.Name = "emailAddressEditControl";
            this.emailAddressEditControl.Properties.ReadOnly = true;
            this.emailAddressEditControl.Size = new System.Drawing.Size(576, 20);
            this.emailAddressEditControl.StyleController = this.layoutControl;
            this.emailAddressEditControl.TabIndex = 8;
            // 
            // placeEditControl
            // 
            this.placeEditControl.Location = new System.Drawing.Point(91, 206);
            this.placeEditControl.MenuManager = this.ribbon;
            this.placeEditControl.Name = "placeEditControl";
            this.placeEditControl.Properties.ReadOnly = true;
            this.placeEditControl.Size = new System.Drawing.Size(576, 20);
            this.placeEditControl.StyleController = this.layoutControl;
            this.placeEditControl.TabIndex = 7;
            // 
            // zipCodeEditControl
            // 
            this.zipCodeEditControl.Location = new System.Drawing.Point(91, 182);
            this.zipCodeEditControl.MenuManager = this.ribbon;
            this.zipCodeEditControl.Name = "zipCodeEditControl";
            this.zipCodeEditControl.Properties.ReadOnly = true;
            this.zipCodeEditControl.Size = new System.Drawing.Size(576, 20);
            this.zipCodeEditControl.StyleController = this.layoutControl;
            this.zipCodeEditControl.TabIndex = 6;
            // 
            // streetAndNumberEditControl
            // 
            this.streetAndNumberEditControl.Location = new System.Drawing.Point(91, 158);
            this.streetAndNumberEditControl.MenuManager = this.ribbon;
            this.streetAndNumberEditControl.Name = "streetAndNumberEditControl";
            this.streetAndNumberEditControl.Properties.ReadOnly = true;
            this.streetAndNumberEditControl.Size = new System.Drawing.Size(576, 20);
            this.streetAndNumberEditControl.StyleController = this.layoutControl;
            this.streetAndNumberEditControl.TabIndex = 5;
            // 
            // officeDetailsControl
            // 
            this.officeDetailsControl.AdditionalInformationEditControlReadOnly = false;
            this.officeDetailsControl.Location = new System.Drawing.Point(1, 425);
            this.officeDetailsControl.Name = "officeDetailsControl";
            this.officeDetailsControl.ReadOnly = false;
            this.officeDetailsControl.Size = new System.Drawing.Size(678, 223);
            this.officeDetailsControl.TabIndex = 14;
            // 
            // textEditFirmBranchNumber
            // 
            this.textEditFirmBranchNumber.EditValue = "";
            this.textEditFirmBranchNumber.Location = new System.Drawing.Point(91, 134);
            this.textEditFirmBranchNumber.Name = "textEditFirmBranchNumber";
            this.textEditFirmBranchNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditFirmBranchNumber.Properties.ReadOnly = true;
            this.textEditFirmBranchNumber.Size = new System.Drawing.Size(576, 20);
            this.textEditFirmBranchNumber.StyleController = this.layoutControl;
            this.textEditFirmBranchNumber.TabIndex = 4;
            // 
            // lookUpEdit_bazaDanych
            // 
            this.lookUpEdit_bazaDanych.Location = new System.Drawing.Point(91, 62);
            this.lookUpEdit_bazaDanych.Name = "lookUpEdit_bazaDanych";
            this.lookUpEdit_bazaDanych.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_bazaDanych.Properties.EditValueChanged += new System.EventHandler(this.lookUpEdit_bazaDanych_Properties_EditValueChanged);
            this.lookUpEdit_bazaDanych.Size = new System.Drawing.Size(576, 20);
            this.lookUpEdit_bazaDanych.StyleController = this.layoutControl;
            this.lookUpEdit_bazaDanych.TabIndex = 1;
            // 
            // lookUpEdit_zrodloDanych
            // 
            this.lookUpEdit_zrodloDanych.Location = new System.Drawing.Point(91, 110);
            this.lookUpEdit_zrodloDanych.Name = "lookUpEdit_zrodloDanych";
            this.lookUpEdit_zrodloDanych.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_zrodloDanych.Size = new System.Drawing.Size(576, 20);
            this.lookUpEdit_zrodloDanych.StyleController = this.layoutControl;
            this.lookUpEdit_zrodloDanych.TabIndex = 3;
            // 
            // textEditSFTPPort
            // 
            this.textEditSFTPPort.EditValue = "22";
            this.textEditSFTPPort.Location = new System.Drawing.Point(91, 323);
            this.textEditSFTPPort.Name = "textEditSFTPPort";
            this.textEditSFTPPort.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditSFTPPort.Properties.ReadOnly = true;
            this.textEditSFTPPort.Size = new System.Drawing.Size(576, 20);
            this.textEditSFTPPort.StyleController = this.layoutControl;
            this.textEditSFTPPort.TabIndex = 10;
            // 
            // lookUpEdit_Firma
            // 
            this.lookUpEdit_Firma.Location = new System.Drawing.Point(91, 86);
            this.lookUpEdit_Firma.Name = "lookUpEdit_Firma";
            this.lookUpEdit_Firma.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_Firma.Size = new System.Drawing.Size(576, 20);
            this.lookUpEdit_Firma.StyleController = this.layoutControl;
            this.lookUpEdit_Firma.TabIndex = 2;
            this.lookUpEdit_Firma.EditValueChanged += new System.EventHandler(this.lookUpEdit_Firma_EditValueChanged);
            // 
            // textEditSFTPPassword
            // 
            this.textEditSFTPPassword.Location = new System.Drawing.Point(91, 371);
            this.textEditSFTPPassword.Name = "textEditSFTPPassword";
            this.textEditSFTPPassword.Properties.MaxLength = 255;
            this.textEditSFTPPassword.Properties.ReadOnly = true;
            this.textEditSFTPPassword.Properties.UseSystemPasswordChar = true;
            this.textEditSFTPPassword.Size = new System.Drawing.Size(576, 20);
            this.textEditSFTPPassword.StyleController = this.layoutControl;
            this.textEditSFTPPassword.TabIndex = 12;
            // 
            // textEditSFTPPath
            // 
            this.textEditSFTPPath.Location = new System.Drawing.Point(91, 299);
            this.textEditSFTPPath.Name = "textEditSFTPPath";
            this.textEditSFTPPath.Properties.MaxLength = 255;
            this.textEditSFTPPath.Properties.ReadOnly = true;
            this.textEditSFTPPath.Size = new System.Drawing.Size(576, 20);
            this.textEditSFTPPath.StyleController = this.layoutControl;
            this.textEditSFTPPath.TabIndex = 9;
            // 
            // lookUpEdit_SFTP_Program
            // 
            this.lookUpEdit_SFTP_Program.Location = new System.Drawing.Point(91, 38);
            this.lookUpEdit_SFTP_Program.Name = "lookUpEdit_SFTP_Program";
            this.lookUpEdit_SFTP_Program.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_SFTP_Program.Properties.EditValueChanged += new System.EventHandler(this.lookUpEdit_SFTP_Program_Properties_EditValueChanged);
            this.lookUpEdit_SFTP_Program.Size = new System.Drawing.Size(576, 20);
            this.lookUpEdit_SFTP_Program.StyleController = this.layoutControl;
            this.lookUpEdit_SFTP_Program.TabIndex = 0;
            // 
            // textEditSFTPUser
            // 
            this.textEditSFTPUser.Location = new System.Drawing.Point(91, 347);
            this.textEditSFTPUser.Name = "textEditSFTPUser";
            this.textEditSFTPUser.Properties.MaxLength = 255;
            this.textEditSFTPUser.Properties.ReadOnly = true;
            this.textEditSFTPUser.Size = new System.Drawing.Size(576, 20);
            this.textEditSFTPUser.StyleController = this.layoutControl;
            this.textEditSFTPUser.TabIndex = 11;
            // 
            // textEdit_SFTP_localPath
            // 
            this.textEdit_SFTP_localPath.Location = new System.Drawing.Point(91, 395);
            this.textEdit_SFTP_localPath.Name = "textEdit_SFTP_localPath";
            this.textEdit_SFTP_localPath.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEdit_SFTP_localPath.Properties.ReadOnly = true;
            this.textEdit_SFTP_localPath.Size = new System.Drawing.Size(576, 18);
            this.textEdit_SFTP_localPath.StyleController = this.layoutControl;
            this.textEdit_SFTP_localPath.TabIndex = 13;
            this.textEdit_SFTP_localPath.ToolTip = "Lokalizacja folderu na dane tymczasowe wymiany";
            this.textEdit_SFTP_localPath.ToolTipTitle = "Folder wymiany";
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlGroup.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_polaczenia_SFTP_16x16;
            this.layoutControlGroup.CustomizationFormText = "Konfiguracja połączenia z serwerem wymiany danych";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.detailsLayoutControlGroup,
            this.basicLayoutControlGroup,
            this.layoutControlItem1});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "layoutControlGroup";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(680, 649);
            this.layoutControlGroup.Text = "Konfiguracja połączenia z serwerem wymiany danych";
            this.layoutControlGroup.TextVisible = false;
            // 
            // detailsLayoutControlGroup
            // 
            this.detailsLayoutControlGroup.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_polaczenia_SFTP_16x16;
            this.detailsLayoutControlGroup.CustomizationFormText = "Informacje techniczne połączenia z serwerem wymiany danych";
            this.detailsLayoutControlGroup.ExpandButtonVisible = true;
            this.detailsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemSFTPPath,
            this.layoutControlItemSFTPPort,
            this.layoutControlItemUser,
            this.layoutControlItemPassword,
            this.layoutControlItemLocalPath});
            this.detailsLayoutControlGroup.Location = new System.Drawing.Point(0, 261);
            this.detailsLayoutControlGroup.Name = "detailsLayoutControlGroup";
            this.detailsLayoutControlGroup.Size = new System.Drawing.Size(678, 163);
            this.detailsLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.detailsLayoutControlGroup.Text = "Informacje techniczne połączenia z serwerem wymiany danych";
            // 
            // layoutControlItemSFTPPath
            // 
            this.layoutControlItemSFTPPath.Control = this.textEditSFTPPath;
            this.layoutControlItemSFTPPath.CustomizationFormText = "Adres serwera";
            this.layoutControlItemSFTPPath.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSFTPPath.Name = "layoutControlItemSFTPPath";
            this.layoutControlItemSFTPPath.Size = new System.Drawing.Size(658, 24);
            this.layoutControlItemSFTPPath.Text = "Adres serwera";
            this.layoutControlItemSFTPPath.TextSize = new System.Drawing.Size(75, 13);
            // 
            // layoutControlItemSFTPPort
            // 
            this.layoutControlItemSFTPPort.Control = this.textEditSFTPPort;
            this.layoutControlItemSFTPPort.CustomizationFormText = "Port";
            this.layoutControlItemSFTPPort.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemSFTPPort.Name = "layoutControlItemSFTPPort";
            this.layoutControlItemSFTPPort.Size = new System.Drawing.Size(658, 24);
            this.layoutControlItemSFTPPort.Text = "Port";
            this.layoutControlItemSFTPPort.TextSize = new System.Drawing.Size(75, 13);
            // 
            // layoutControlItemUser
            // 
            this.layoutControlItemUser.Control = this.textEditSFTPUser;
            this.layoutControlItemUser.CustomizationFormText = "Użytkownik";
            this.layoutControlItemUser.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemUser.Name = "layoutControlItemUser";
            this.layoutControlItemUser.Size = new System.Drawing.Size(658, 24);
            this.layoutControlItemUser.Text = "Użytkownik";
            this.layoutControlItemUser.TextSize = new System.Drawing.Size(75, 13);
            // 
            // layoutControlItemPassword
            // 
            this.layoutControlItemPassword.Control = this.textEditSFTPPassword;
            this.layoutControlItemPassword.CustomizationFormText = "Hasło";
            this.layoutControlItemPassword.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemPassword.Name = "layoutControlItemPassword";
            this.layoutControlItemPassword.Size = new System.Drawing.Size(658, 24);
            this.layoutControlItemPassword.Text = "Hasło";
            this.layoutControlItemPassword.TextSize = new System.Drawing.Size(75, 13);
            // 
            // layoutControlItemLocalPath
            // 
            this.layoutControlItemLocalPath.Control = this.textEdit_SFTP_localPath;
            this.layoutControlItemLocalPath.CustomizationFormText = "Folder wymiany";
            this.layoutControlItemLocalPath.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemLocalPath.Name = "layoutControlItemLocalPath";
            this.layoutControlItemLocalPath.Size = new System.Drawing.Size(658, 22);
            this.layoutControlItemLocalPath.Text = "Folder wymiany";
            this.layoutControlItemLocalPath.TextSize = new System.Drawing.Size(75, 13);
            // 
            // basicLayoutControlGroup
            // 
            this.basicLayoutControlGroup.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.firmy_online_16x16;
            this.basicLayoutControlGroup.CustomizationFormText = "Klient";
            this.basicLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFirmBranchNumber,
            this.layoutControlItemProgram,
            this.layoutControlItemDatabase,
            this.layoutControlItemFirm,
            this.layoutControlItemDataSource,
            this.streetAndNumberLayoutControlItem,
            this.zipCodeLayoutControlItem,
            this.placeLayoutControlItem,
            this.emailAddressLayoutControlItem});
            this.basicLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.basicLayoutControlGroup.Name = "basicLayoutControlGroup";
            this.basicLayoutControlGroup.Size = new System.Drawing.Size(678, 261);
            this.basicLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.basicLayoutControlGroup.Text = "Klient";
            // 
            // layoutControlItemFirmBranchNumber
            // 
            this.layoutControlItemFirmBranchNumber.Control = this.textEditFirmBranchNumber;
            this.layoutControlItemFirmBranchNumber.CustomizationFormText = "Numer oddziału";
            this.layoutControlItemFirmBranchNumber.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemFirmBranchNumber.Name = "layoutControlItemFirmBranchNumber";
            this.layoutControlItemFirmBranchNumber.Size = new System.Drawing.Size(658, 24);
            this.layoutControlItemFirmBranchNumber.Text = "Numer oddziału";
            this.layoutControlItemFirmBranchNumber.TextSize = new System.Drawing.Size(75, 13);
            // 
            // layoutControlItemProgram
            // 
            this.layoutControlItemProgram.Control = this.lookUpEdit_SFTP_Program;
            this.layoutControlItemProgram.CustomizationFormText = "Program";
            this.layoutControlItemProgram.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemProgram.Name = "layoutControlItemProgram";
            this.layoutControlItemProgram.Size = new System.Drawing.Size(658, 24);
            this.layoutControlItemProgram.Text = "Program";
            this.layoutControlItemProgram.TextSize = new System.Drawing.Size(75, 13);
            // 
            // layoutControlItemDatabase
            // 
            this.layoutControlItemDatabase.Control = this.lookUpEdit_bazaDanych;
            this.layoutControlItemDatabase.CustomizationFormText = "Baza danych";
            this.layoutControlItemDatabase.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemDatabase.Name = "layoutControlItemDatabase";
            this.layoutControlItemDatabase.Size = new System.Drawing.Size(658, 24);
            this.layoutControlItemDatabase.Text = "Baza danych";
            this.layoutControlItemDatabase.TextSize = new System.Drawing.Size(75, 13);
            // 
            // layoutControlItemFirm
            // 
            this.layoutControlItemFirm.Control = this.lookUpEdit_Firma;
            this.layoutControlItemFirm.CustomizationFormText = "Firma";
            this.layoutControlItemFirm.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemFirm.Name = "layoutControlItemFirm";
            this.layoutControlItemFirm.Size = new System.Drawing.Size(658, 24);
            this.layoutControlItemFirm.Text = "Firma";
            this.layoutControlItemFirm.TextSize = new System.Drawing.Size(75, 13);
            // 
            // layoutControlItemDataSource
            // 
            this.layoutControlItemDataSource.Control = this.lookUpEdit_zrodloDanych;
            this.layoutControlItemDataSource.CustomizationFormText = "Źródło danych";
            this.layoutControlItemDataSource.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemDataSource.Name = "layoutControlItemDataSource";
            this.layoutControlItemDataSource.Size = new System.Drawing.Size(658, 24);
            this.layoutControlItemDataSource.Text = "Źródło danych";
            this.layoutControlItemDataSource.TextSize = new System.Drawing.Size(75, 13);
            // 
            // streetAndNumberLayoutControlItem
            // 
            this.streetAndNumberLayoutControlItem.Control = this.streetAndNumberEditControl;
            this.streetAndNumberLayoutControlItem.CustomizationFormText = "Ulica Numer";
            this.streetAndNumberLayoutControlItem.Location = new System.Drawing.Point(0, 120);
            this.streetAndNumberLayoutControlItem.Name = "streetAndNumberLayoutControlItem";
            this.streetAndNumberLayoutControlItem.Size = new System.Drawing.Size(658, 24);
            this.streetAndNumberLayoutControlItem.Text = "Ulica Numer";
            this.streetAndNumberLayoutControlItem.TextSize = new System.Drawing.Size(75, 13);
            // 
            // zipCodeLayoutControlItem
            // 
            this.zipCodeLayoutControlItem.Control = this.zipCodeEditControl;
            this.zipCodeLayoutControlItem.CustomizationFormText = "Kod pocztowy";
            this.zipCodeLayoutControlItem.Location = new System.Drawing.Point(0, 144);
            this.zipCodeLayoutControlItem.Name = "zipCodeLayoutControlItem";
            this.zipCodeLayoutControlItem.Size = new System.Drawing.Size(658, 24);
            this.zipCodeLayoutControlItem.Text = "Kod pocztowy";
            this.zipCodeLayoutControlItem.TextSize = new System.Drawing.Size(75, 13);
            // 
            // placeLayoutControlItem
            // 
            this.placeLayoutControlItem.Control = this.placeEditControl;
            this.placeLayoutControlItem.CustomizationFormText = "Miejscowość";
            this.placeLayoutControlItem.Location = new System.Drawing.Point(0, 168);
            this.placeLayoutControlItem.Name = "placeLayoutControlItem";
            this.placeLayoutControlItem.Size = new System.Drawing.Size(658, 24);
            this.placeLayoutControlItem.Text = "Miejscowość";
            this.placeLayoutControlItem.TextSize = new System.Drawing.Size(75, 13);
            // 
            // emailAddressLayoutControlItem
            // 
            this.emailAddressLayoutControlItem.Control = this.emailAddressEditControl;
            this.emailAddressLayoutControlItem.CustomizationFormText = "Adres e-mail";
            this.emailAddressLayoutControlItem.Location = new System.Drawing.Point(0, 192);
            this.emailAddressLayoutControlItem.Name = "emailAddressLayoutControlItem";
            this.emailAddressLayoutControlItem.Size = new System.Drawing.Size(658, 24);
            this.emailAddressLayoutControlItem.Text = "Adres e-mail";
            this.emailAddressLayoutControlItem.TextSize = new System.Drawing.Size(75, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.officeDetailsControl;
            this.layoutControlItem1.CustomizationFormText = "Biuro";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 424);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(678, 223);
            this.layoutControlItem1.Text = "Biuro";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // FirmSFTPEditForm
            // 
            this.AllowDisplayRibbon = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 773);
            this.Controls.Add(this.panelControlFill);
            this.Controls.Add(this.panelControlBottom);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(475, 580);
            this.Name = "FirmSFTPEditForm";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "FirmSFTPEditForm";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFill)).EndInit();
            this.panelControlFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zipCodeEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.streetAndNumberEditControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFirmBranchNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_bazaDanych.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_zrodloDanych.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSFTPPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Firma.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSFTPPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSFTPPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_SFTP_Program.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSFTPUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_SFTP_localPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSFTPPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSFTPPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLocalPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.basicLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFirmBranchNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProgram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDatabase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.streetAndNumberLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zipCodeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.placeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailAddressLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private DevExpress.XtraEditors.PanelControl panelControlFill;
        /// <summary>
        /// Placed by the designer, set up in the constructor with SetProperties, and also reached
        /// through OnKeyDown.
        /// </summary>
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonSave;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonCancel;
        /// <summary>
        /// The four cascading lookups depend on each other in this order: program, then database,
        /// then firm, then data source.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_zrodloDanych;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_bazaDanych;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_Firma;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_SFTP_Program;
        /// <summary>
        /// The SFTP editors are read-only in the designer. They are filled from a stored entry or a
        /// read configuration.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditSFTPPort;
        private DevExpress.XtraEditors.TextEdit textEditSFTPPath;
        private DevExpress.XtraEditors.TextEdit textEditSFTPPassword;
        private DevExpress.XtraEditors.TextEdit textEditSFTPUser;
        /// <summary>
        /// Shows the office configuration. Its Office object is replaced by the default load, the
        /// edit load or a read configuration.
        /// </summary>
        private PELSANIA.RALSAVEL.BOK.Presentation.Controls.OfficeDetailsControl officeDetailsControl;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProgram;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDatabase;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFirm;
        /// <summary>
        /// Its visibility also decides whether InitValidationRules requires a data source.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataSource;
        /// <summary>
        /// Read-only text. It is parsed with GetInt32 for both the uniqueness check and the save.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditFirmBranchNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFirmBranchNumber;
        /// <summary>
        /// Shows the local exchange folder computed in the constructor. It is never edited.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEdit_SFTP_localPath;
        private DevExpress.XtraLayout.LayoutControlGroup detailsLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSFTPPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSFTPPort;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUser;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPassword;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLocalPath;
        private DevExpress.XtraLayout.LayoutControlGroup basicLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Holds the form's field rules. In Manual mode they run only from ValidateChildren.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        /// <summary>
        /// The client address editors are read-only in the designer. They are filled from a stored
        /// entry or a read configuration.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit emailAddressEditControl;
        private DevExpress.XtraEditors.TextEdit placeEditControl;
        private DevExpress.XtraEditors.TextEdit zipCodeEditControl;
        private DevExpress.XtraEditors.TextEdit streetAndNumberEditControl;
        private DevExpress.XtraLayout.LayoutControlItem streetAndNumberLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem zipCodeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem placeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem emailAddressLayoutControlItem;
    }
}
