/*
 * Edits one database server entry: server name, either common authentication or an explicit login
 * and password, transfer direction, and an active-transfer flag. The constructor sets up the
 * buttons and fills the direction combo, limited to a single direction code chosen by application
 * kind. Calling FillControlsForEditAction after construction loads an existing item, locks every
 * field except the active flag and sets ServerID. Save has two paths. With a ServerID it updates
 * only the active flag. Without one it validates the fields, tests a connection against master,
 * checks that the server and direction pair is unique, then stores the entry. In both cases it
 * closes with OK only when the call succeeds.
 */
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    using PELSANIA.RALSAVEL.BOK.Presentation.Properties;
    using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
    using PELSANIA.RALSAVEL.OMS.Common.Helpers;
    using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.BO.Filtering;
    using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
    using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;

    /// <summary>
    /// Formatka dodawania i edycji elementu serwera bazy danych
    /// </summary>
    public partial class ServerItemEditForm : RibbonForm
    {
        /// <summary>
        /// Control do skupiania uwagi
        /// </summary>
        private Control controlToFocus = null;

        /// <summary>
        /// Identyfikator Serwera
        /// </summary>
        public int? ServerID { get; private set; } = null;

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        public ServerItemEditForm()
        {
            // Must run first, because every following line reads the designer-created controls.
            InitializeComponent();

            this.Icon = CommonViewsFactory.MainIcon;

            // Save is bound to F10 below, and this call on the ribbon concerns that same key.
            ribbon.DisableF10KeyForMenu();

            this.Text = AssemblyHelper.AssemblyTitle;

            // The shortcut is not handled by the button alone; OnKeyDown forwards key presses to
            // HandleOnKeyDown so F10 triggers the save handler.
            operationButtonSave.SetProperties(
                new MenuOperationItem()
                {
                    ItemShortcutKey = Keys.F10,
                    OperationName = "&Zapisz",
                    OperationKind = EnumOperationKind.Save,
                    OperationHandler = operationButtonSave_ButtonClick,
                });


            // Cancel gets no handler, only DialogResult.Cancel and the Escape shortcut, which also
            // reaches it through OnKeyDown.
            operationButtonCancel.SetProperties(
                new MenuOperationItem()
                {
                    ItemShortcutKey = Keys.Escape,
                    OperationName = "Anuluj",
                    OperationKind = EnumOperationKind.Cancel,
                    DialogResult = DialogResult.Cancel,
                });

            // The check box is set before its handler is attached, so visibility is applied
            // explicitly here instead of through CheckedChanged.
            useCommonAuthenticationEditControl.Checked = true;
            SetAuthorizationControlsVisible();
            // The handler toggles read-only on login and password and reapplies layout visibility
            // through SetAuthorizationControlsVisible.
            useCommonAuthenticationEditControl.CheckedChanged += useCommonAuthenticationEditControl_CheckedChanged;

            // FillControls reads the check box state, so it has to follow the assignment above.
            FillControls();
            // Focus is deferred to Form_Shown because the control cannot take focus before the
            // form is visible; FillControlsForEditAction may replace the target.
            controlToFocus = this.sqlServerNameLoadingEditBoxHolderControl;

            this.Shown += Form_Shown;
        }

        /// <summary>
        /// Zdarzenie przy pokazywaniu formki
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Shown(object sender, EventArgs e)
        {
            // Unsubscribing makes the focus step run on the first Shown only.
            this.Shown -= Form_Shown;

            if (controlToFocus != null)
            {
                controlToFocus.Focus();
                controlToFocus = null;
            }
        }


        /// <summary>
        /// Zdarzenie naciśnięcia klawisza
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The || short-circuits: once Save consumes the key, Cancel is not asked. The base
            // handler runs only when neither button claimed the key.
            var shortcutSatisfied = operationButtonSave.HandleOnKeyDown(e)
                                            || operationButtonCancel.HandleOnKeyDown(e);

            if (!shortcutSatisfied)
            {
                base.OnKeyDown(e);
            }
        }

        private void SetAuthorizationControlsVisible()
        {
            // Checked maps to Never and unchecked to Always, and the same value goes to the same
            // three layout rows.
            var loginRowsVisibility = useCommonAuthenticationEditControl.Checked ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            this.layoutControlItemUseRalsavelLogin.Visibility = loginRowsVisibility;
            this.layoutControlItemLogin.Visibility = loginRowsVisibility;
            this.layoutControlItemPassword.Visibility = loginRowsVisibility;
        }

        private void FillControls()
        {
            // If this returns null, the combo stays empty, and the add path later stops at the
            // empty-direction check.
            var dataTransferDirections = ServerLogicScriptCaller.Instance.PobierzKierunkiTransferu();

            if (dataTransferDirections != null)
            {
                // The invariant string form of the enum value is what gets compared with the KOD
                // column below.
                var dataTransferDirectionCode = (PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching.ApplicationLauncher.Instance.IsMZBApplicationKind
                                                    ? PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO.EnumDataTransferDirection.ToSecondaries
                                                    : PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO.EnumDataTransferDirection.ToPrimaries).ToInvariantCultureString();

                // Each row becomes an item with KOD as value and the direction name as text. The
                // filter keeps only rows whose code matches, ignoring case. For example, in the
                // MZB application kind only rows coded as ToSecondaries survive. A DBNull code
                // becomes null and never matches.
                var dataTransferDirectionState = new GenericComboBoxEditState<string>(
                                            nameof(dataTransferDirectionEditControl),
                                            "Kierunek transferu",
                                            dataTransferDirections.Rows
                                                .OfType<System.Data.DataRow>()
                                                .Select<System.Data.DataRow, IGenericComboBoxEditItem<string>>(row => new GenericComboBoxEditItem<string>(row["KOD"] as string, row["NAZWA_KIERUNKU_TRANSFERU_DANYCH"] as string)
                                                )
                                                .Where(editItem => dataTransferDirectionCode.Equals(editItem.Value, StringComparison.InvariantCultureIgnoreCase))
                                                .ToList());

                // With no matching rows nothing is preselected and the combo remains empty.
                if (dataTransferDirectionState.Items.Any())
                {
                    //pierwsza pozycja
                    dataTransferDirectionState.SelectedItemValue =
                        dataTransferDirectionState.Items
                            .First()
                            .Value;
                }

                // The state object is kept in Tag alongside the control.
                this.dataTransferDirectionEditControl.Tag = dataTransferDirectionState;

                this.dataTransferDirectionEditControl.ExFillComboBoxEdit(dataTransferDirectionState);

                // A single possible direction is locked. With zero items the combo stays editable
                // but has nothing to offer.
                if (dataTransferDirectionState.Items.Count == 1)
                    this.dataTransferDirectionEditControl.Properties.ReadOnly = true;
            }

            // Syncs the read-only state of login and password with the check box, since
            // CheckedChanged was not attached when it was set.
            SetLoginAndPasswordEnabled(!useCommonAuthenticationEditControl.Checked);

            // New entries start with transfer active.
            activeTransferEditControl.Checked = true;
        }

        public void FillControlsForEditAction(
            PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO.ServerItem focusedItem)
        {
            // A null item or one without ServerID leaves the form in add mode unchanged.
            if (focusedItem != null && focusedItem.ServerID != null)
            {
                // Changing Checked here fires CheckedChanged, which may unlock login and password.
                // SetModeForEditAction must come afterwards to lock them again. The explicit
                // visibility call covers the case where the value did not change and no event
                // fired.
                useCommonAuthenticationEditControl.Checked = focusedItem.UseCommonAuthentication;
                SetAuthorizationControlsVisible();

                SetModeForEditAction();

                // A non-null ServerID switches the save handler to the update-only path.
                this.ServerID = focusedItem.ServerID.Value;
                sqlServerNameLoadingEditBoxHolderControl.Text = focusedItem.ServerName;
                textEdit_MSSQL_Login.Text = focusedItem.Login;

                // odszyfrowanie pol
                textEdit_MSSQL_Password.Text =
                    CommonLogicScriptCaller.Instance.DecryptTextBySql(focusedItem.Password);

                // The text is assigned directly instead of selecting an item; the combo is locked
                // in edit mode anyway.
                dataTransferDirectionEditControl.Text =    
                    focusedItem.DataTransferDirectionName;

                activeTransferEditControl.Checked = focusedItem.ActiveTransfer;

                // The active flag is the only field left editable, so it receives focus.
                controlToFocus = activeTransferEditControl;
            }
        }

        private void operationButtonSave_ButtonClick(object sender, EventArgs e)
        {
            // Only ServerID and the active flag are sent; the other fields are ignored on this
            // path. If the call returns false the form stays open.
            if (ServerID != null)
            {
                if (ServerLogicScriptCaller.Instance.ModyfikujSerwerBazyDanych(this.ServerID.Value, activeTransferEditControl.Checked))
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                var caption = "Informacja";

                // The checks run in order and the first failure shows one message and stops. Login
                // and password are required only when common authentication is unchecked.
                if (string.IsNullOrEmpty(sqlServerNameLoadingEditBoxHolderControl.Text))
                {
                    LogEx.Instance.ShowMessage("Proszę wprowadzić Nazwę serwera.", caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (string.IsNullOrEmpty(textEdit_MSSQL_Login.Text) && !useCommonAuthenticationEditControl.Checked)
                {
                    LogEx.Instance.ShowMessage("Proszę wprowadzić Login do servera bazy danych.", caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (string.IsNullOrEmpty(textEdit_MSSQL_Password.Text) && !useCommonAuthenticationEditControl.Checked)
                {
                    LogEx.Instance.ShowMessage("Proszę wprowadzić Hasło do servera bazy danych.", caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (string.IsNullOrEmpty(dataTransferDirectionEditControl.Text))
                {
                    LogEx.Instance.ShowMessage("Proszę wybrać kierunek transferu danych.", caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    caption = "Uwaga";

                    // The connection targets the master database with the entered server name and
                    // credentials.
                    IDatabaseConnectionConfiguration connectionConfiguration =
                        PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess.MsSqlScriptCaller.Instance
                            .CreateConnectionConfiguration(
                                sqlServerNameLoadingEditBoxHolderControl.Text,
                                "master",
                                false,
                                textEdit_MSSQL_Login.Text,
                                textEdit_MSSQL_Password.Text,
                                useCommonAuthenticationEditControl.Checked);

                    // test kotejt
                    string serverName = PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess.MsSqlScriptCaller.Instance.TestConnectionByGetServerName(connectionConfiguration);

                    // An empty server name from the test is treated as a failed connection.
                    if (string.IsNullOrEmpty(serverName))
                    {
                        LogEx.Instance.ShowMessage("Nie można połączyć się z bazą danych przy wykorzystaniu wprowadzonych danych.", caption,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The typed name is replaced with the name the server reports. Both the
                        // uniqueness check and the stored entry then use that reported name.
                        sqlServerNameLoadingEditBoxHolderControl.Text = serverName;

                        // The pair of server name and direction name must not already exist.
                        if (!ServerLogicScriptCaller.Instance.SprawdzCzyMoznaUtworzycSerwerDlaKierunkuTransferu(
                            sqlServerNameLoadingEditBoxHolderControl.Text, dataTransferDirectionEditControl.Text))
                        {
                            LogEx.Instance.ShowMessage(string.Format(
                                "Nie można utworzyć serwera \"{0}\" dla kierunku transferu \"{1}\" (para nazwa serwera i kierunek transferu musi być unikalna).",
                                sqlServerNameLoadingEditBoxHolderControl.Text,
                                dataTransferDirectionEditControl.Text), caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // dodanie serwera
                            ServerID = ServerLogicScriptCaller.Instance.ZapiszSerwerBazyDanych(
                                new PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO.ServerItem()
                                {
                                    ServerName = sqlServerNameLoadingEditBoxHolderControl.Text,

                                    UseCommonAuthentication = useCommonAuthenticationEditControl.Checked,

                                    Login = textEdit_MSSQL_Login.Text,
                                    Password = textEdit_MSSQL_Password.Text,

                                    ActiveTransfer = activeTransferEditControl.Checked,

                                    DataTransferDirectionName = dataTransferDirectionEditControl.Text,
                                });

                            // If saving returns null, the form stays open with ServerID still
                            // null, so the next click retries the whole add path.
                            if (ServerID != null)
                            {
                                this.DialogResult = DialogResult.OK;
                                this.Close();
                            }
                        }
                    }
                }
            }
        }

        private void SetModeForEditAction()
        {
            // Everything except the active-transfer check box becomes read-only.
            sqlServerNameLoadingEditBoxHolderControl.ReadOnly = true;
            this.useCommonAuthenticationEditControl.Properties.ReadOnly = true;
            this.textEdit_MSSQL_Login.Properties.ReadOnly = true;
            this.textEdit_MSSQL_Password.Properties.ReadOnly = true;
            
            this.dataTransferDirectionEditControl.Properties.ReadOnly = true;
        }

        private void useCommonAuthenticationEditControl_CheckedChanged(object sender, EventArgs e)
        {
            // Read-only state is updated before visibility, both from the new check box value.
            SetLoginAndPasswordEnabled(!useCommonAuthenticationEditControl.Checked);
            SetAuthorizationControlsVisible();
        }

        private void SetLoginAndPasswordEnabled(bool enabled)
        {
            // Enabled here means editable: the text boxes stay enabled controls and only their
            // ReadOnly flag is toggled.
            var readOnly = !enabled;

            this.textEdit_MSSQL_Login.Properties.ReadOnly = readOnly;
            this.textEdit_MSSQL_Password.Properties.ReadOnly = readOnly;
        }
    }
}
