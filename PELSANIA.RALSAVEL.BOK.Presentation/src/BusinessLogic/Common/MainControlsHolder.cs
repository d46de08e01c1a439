/*
 * Drives the main window's navigation: each nav bar item is tagged with a mode, and selecting one
 * swaps the matching preview control into ParentControl. Focus changes in the servers and SFTP
 * lists fill a shared context and enable dependent items, so the SFTP list needs a focused server
 * and the schedule and log lists need a focused SFTP entry. With no mode, the database connection
 * is tested; if no database is found, a configuration dialog is shown, and cancelling it exits the
 * application. The constructor leaves actions disabled, and InitActions, called once afterwards,
 * runs that first check and shows the first view.
 */
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.Events;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.BusinessLogic.Common
{
    /// <summary>
    /// Klasa przechowująca informację o głównych kontrolkach aplikacji
    /// </summary>
    public class MainControlsHolder : ICanHandleOnKeyDown
    {
        #region Properties

        /// <summary>
        /// Receives the database and context messages; the two message helpers skip their update
        /// when this is null.
        /// </summary>
        public RibbonControlsHolder RibbonControls
        {
            get;
            private set;
        }

        /// <summary>
        /// Host for the current view; SetMode clears it before adding the chosen control, and
        /// HandleOnKeyDown forwards keys to its first control.
        /// </summary>
        public Control ParentControl
        {
            get;
            private set;
        }

        public NavBarControl NavBarControl
        {
            get;
            private set;
        }

        /// <summary>
        /// Views are created once in the constructor and reused on every selection; a mode has no
        /// entry when its view isn't built for the current application kind.
        /// </summary>
        public Dictionary<EnumMainControlsHolderMode, BaseUserControl> ChildControlsByMode
        {
            get;
            private set;
        }

        /// <summary>
        /// Supplied by the caller and indexed directly by the enable helpers, so it must hold items
        /// for the servers, SFTP, schedule and log modes, plus the permissions, firms-online and
        /// users-online modes in the MZB kind, or a KeyNotFoundException is thrown.
        /// </summary>
        public Dictionary<EnumMainControlsHolderMode, NavBarItem> NavBarItemsByMode
        {
            get;
            private set;
        }

        #endregion

        #region Protected properties

        /// <summary>
        /// One-shot flag so that InitActions runs the first connection check and view selection
        /// only on its first call.
        /// </summary>
        private bool beforeFirstInitActions = true;
        /// <summary>
        /// Shared selection state: server fields come from the servers list focus, and SFTP firm
        /// fields come from the SFTP list focus. The SFTP, schedule and log views read it on
        /// refresh, and the ribbon displays it.
        /// </summary>
        private MainControlsContext context = new MainControlsContext();

        /// <summary>
        /// These typed shortcuts return null when the mode has no control, as for the MZB-only
        /// views in other application kinds.
        /// </summary>
        private ServersListPreviewControl ServersListPreviewControl
        {
            get
            {
                return TryGetChildControl<ServersListPreviewControl>(EnumMainControlsHolderMode.ServersListPreview);
            }
        }

        private SFTPListPreviewControl SFTPListPreviewControl
        {
            get
            {
                return TryGetChildControl<SFTPListPreviewControl>(EnumMainControlsHolderMode.SFTPListPreview);
            }
        }

        private ScheduleListPreviewControl ScheduleListPreviewControl
        {
            get
            {
                return TryGetChildControl<ScheduleListPreviewControl>(EnumMainControlsHolderMode.ScheduleListPreview);
            }
        }

        private LogListPreviewControl LogListPreviewControl
        {
            get
            {
                return TryGetChildControl<LogListPreviewControl>(EnumMainControlsHolderMode.LogListPreview);
            }
        }

        private PermissionsPreviewControl PermissionsPreviewControl
        {
            get
            {
                return TryGetChildControl<PermissionsPreviewControl>(EnumMainControlsHolderMode.PermissionsPreview);
            }
        }

        private FirmsOnlinePreviewControl FirmsOnlinePreviewControl
        {
            get
            {
                return TryGetChildControl<FirmsOnlinePreviewControl>(EnumMainControlsHolderMode.FirmsOnlinePreview);
            }
        }

        private UsersOnlinePreviewControl UsersOnlinePreviewControl
        {
            get
            {
                return TryGetChildControl<UsersOnlinePreviewControl>(EnumMainControlsHolderMode.UsersOnlinePreview);
            }
        }

        private AdditionalInfoPreviewControl AdditionalInfoPreviewControl
        {
            get
            {
                return TryGetChildControl<AdditionalInfoPreviewControl>(EnumMainControlsHolderMode.AdditionalInfoPreview);
            }
        }

        #endregion

        #region Constructors

        public MainControlsHolder(RibbonControlsHolder ribbonControls, Control parentControl, NavBarControl navBarControl, Dictionary<EnumMainControlsHolderMode, NavBarItem> navBarItemsByMode)
        {
            // Fills the status-code image map, reached through the type name, before any child
            // view is created.
            TaskConfirmationStatusCodes.TaskConfirmationItemStatusImagesByStatusCode = CommonViewsFactory.GetTaskConfirmationItemStatusImagesByStatusCode();

            RibbonControls = ribbonControls;
            ParentControl = parentControl;

            //NavBarControl musi być dodany jako pierwszy, żeby kolejność SelectedLinkChanged była poprawna
            NavBarControl = navBarControl;
            // Tags are written before any selection is handled, since GetModeFromNavBarItem reads
            // the mode back from each item's Tag.
            NavBarItemsByMode = navBarItemsByMode;
            EnsureNavBarItemsByModeTags();

            ChildControlsByMode = new Dictionary<EnumMainControlsHolderMode, BaseUserControl>();

            // Only the servers and SFTP lists report focus changes; those events decide which
            // dependent nav items are enabled.
            var serversListPreview = new ServersListPreviewControl();
            serversListPreview.FocusedItemChanged += serversListPreview_FocusedItemChanged;
            ChildControlsByMode[EnumMainControlsHolderMode.ServersListPreview] = serversListPreview;
            var sftpListPreview = new SFTPListPreviewControl();
            sftpListPreview.FocusedItemChanged += sftpListPreview_FocusedItemChanged;
            ChildControlsByMode[EnumMainControlsHolderMode.SFTPListPreview] = sftpListPreview;

            ChildControlsByMode[EnumMainControlsHolderMode.LogListPreview] = new LogListPreviewControl();

            ChildControlsByMode[EnumMainControlsHolderMode.ScheduleListPreview] = new ScheduleListPreviewControl();

            // The permissions, firms-online, users-online and additional-info views exist only in
            // the MZB kind; in other kinds their modes have no control.
            if (ApplicationLauncher.Instance.IsMZBApplicationKind)
            {
                ChildControlsByMode[EnumMainControlsHolderMode.PermissionsPreview] = new PermissionsPreviewControl();

                ChildControlsByMode[EnumMainControlsHolderMode.FirmsOnlinePreview] = new FirmsOnlinePreviewControl();

                ChildControlsByMode[EnumMainControlsHolderMode.UsersOnlinePreview] = new UsersOnlinePreviewControl();

                ChildControlsByMode[EnumMainControlsHolderMode.AdditionalInfoPreview] = new AdditionalInfoPreviewControl();
            }

            //Domyślnie pokazujemy pierwszy element
            TryGetAndSelectNavBarItem(EnumMainControlsHolderMode.ServersListPreview);

            // Starts with the nav items disabled until a database is confirmed; this also clears
            // the context and updates the ribbon context message.
            DisableAllActions();

            // Handlers are attached last so that the setup above cannot trigger a connection test
            // or a view change.
            NavBarControl.SelectedLinkChanged += NavBarControl_SelectedLinkChanged;
            NavBarControl.ActiveGroupChanged += NavBarControl_ActiveGroupChanged;
        }

        private void NavBarControl_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            HandleActiveGroupChanged(e.Group);
        }

        /// <summary>
        /// Selects the first link of a newly active group so that it does not stay active with
        /// nothing selected; null or empty groups are left as they are.
        /// </summary>
        private void HandleActiveGroupChanged(NavBarGroup activeGroup)
        {
            if (activeGroup != null)
            {
                if (activeGroup.ItemLinks.Count > 0)
                {
                    activeGroup.SelectedLink = activeGroup.ItemLinks[0];
                }
            }
        }

        /// <summary>
        /// Writes each mode into its item's Tag, overwriting any earlier Tag; a null dictionary is
        /// skipped.
        /// </summary>
        private void EnsureNavBarItemsByModeTags()
        {
            if (NavBarItemsByMode != null)
            {
                foreach (var keyAndValue in NavBarItemsByMode)
                {
                    keyAndValue.Value.Tag = keyAndValue.Key;
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Call once after construction. It handles the state as if no item were selected, which
        /// triggers the connection test and then either the servers view or the configuration
        /// dialog; later calls do nothing.
        /// </summary>
        public void InitActions()
        {
            if (beforeFirstInitActions)
            {
                beforeFirstInitActions = false;

                HandleSelectedLinkItemChanged(null);
            }
        }

        #endregion

        #region Private methods

        private void NavBarControl_SelectedLinkChanged(object sender, DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs e)
        {
            HandleSelectedLinkItemChanged(e.Link.Item);
        }

        /// <summary>
        /// Central handler for every selection. A None mode (a null item, or a Tag that yields no
        /// mode) means no view was chosen, so the configuration database is tested first, and
        /// finding it upgrades the mode to the servers list. Each branch refreshes its view and
        /// adjusts nav items before SetMode shows it.
        /// </summary>
        private void HandleSelectedLinkItemChanged(NavBarItem selectedNavBarItem)
        {
            var mode = GetModeFromNavBarItem(selectedNavBarItem);

            if (mode == EnumMainControlsHolderMode.None)
            {
                var forceShow = true;

                var isDatabaseFound = CommonDatabaseServerConfiguration.InitAndTestConnection(forceShow);

                // In the MZB kind with a database found, the diagnostics dialog opens only when
                // the diagnostic object updates and DiagnosticDatabases returns false.
                if (ApplicationLauncher.Instance.IsMZBApplicationKind && isDatabaseFound)
                {
                    using (var diagnosticsForm = new DiagnosticsForm())
                    {
                        if (CommonLogicScriptCaller.Instance.UpdateMZBDiagnosticObject())
                            if (!diagnosticsForm.DiagnosticDatabases())
                                diagnosticsForm.ShowDialog();
                    }
                }

                if (isDatabaseFound)
                {
                    mode = EnumMainControlsHolderMode.ServersListPreview;
                }
            }

            if (mode == EnumMainControlsHolderMode.None)
            {
                //Brak bazy konfiguracji - SetMode pokaże okno jej konfiguracji
            }
            else if (mode == EnumMainControlsHolderMode.ServersListPreview)
            {
                // Entering the servers list re-enables it and the MZB items. DisableCommonActions
                // clears any earlier server and SFTP selection and disables the SFTP, schedule and
                // log items before the list reloads.
                ShowConfigurationDatabaseMessage();

                EnableServersAction(true);
                DisableCommonActions();
                EnableMZBActions(true);

                ServersListPreviewControl.RefreshDataSource();
            }
            else if (mode == EnumMainControlsHolderMode.SFTPListPreview)
            {
                // Without a server in the context, the view is still shown by SetMode but is not
                // reloaded.
                if (context.ServerID.HasValue)
                {
                    SFTPListPreviewControl.RefreshDataSource(context);
                }
            }
            else if (mode == EnumMainControlsHolderMode.ScheduleListPreview)
            {
                // Schedule and log need an SFTP firm in the context; their items are enabled only
                // after one is focused.
                if (context.SftpFirmID.HasValue)
                {
                    ScheduleListPreviewControl.RefreshDataSource(context);
                }
            }
            else if (mode == EnumMainControlsHolderMode.LogListPreview)
            {
                if (context.SftpFirmID.HasValue)
                {
                    LogListPreviewControl.RefreshDataSource(context.SftpFirmID.Value);
                }
            }
            else if (mode == EnumMainControlsHolderMode.PermissionsPreview)
            {
                // Unlike the firms-online and users-online branches, this one keeps the current
                // server and SFTP context.
                PermissionsPreviewControl.RefreshDataSource();
            }
            else if (mode == EnumMainControlsHolderMode.FirmsOnlinePreview)
            {
                FirmsOnlinePreviewControl.RefreshDataSource();

                // Clears the context: after focusing server 5 and opening this view, the SFTP item
                // stays disabled until a server is focused again in the servers list.
                DisableCommonActions();
            }
            else if (mode == EnumMainControlsHolderMode.UsersOnlinePreview)
            {
                UsersOnlinePreviewControl.RefreshDataSource();

                DisableCommonActions();
            }
            else if (mode == EnumMainControlsHolderMode.AdditionalInfoPreview)
            {
                AdditionalInfoPreviewControl.RefreshMemoEdit();

                DisableCommonActions();
            }
            else
            {
                // Reached for any mode value not handled by the branches above.
                throw new ArgumentException(string.Format("Unhandled mode [{0}].", mode));
            }

            // Shows the chosen view; for None this opens the configuration dialog instead.
            SetMode(mode);
        }

        private EnumMainControlsHolderMode GetModeFromNavBarItem(NavBarItem navBarItem)
        {
            //Rzutujemy ... na null-owalne enumy, żeby nie parsować/walidować/wylapwyać exceptionów
            var mode = EnumMainControlsHolderMode.None;

            // A null item yields None, which the caller treats as a request to test the database.
            if (navBarItem != null)
            {
                var modeFromNavBarItemTag = MsSqlHelper.Instance.GetNullableStructValue<EnumMainControlsHolderMode>(navBarItem.Tag);
                if (modeFromNavBarItemTag.HasValue)
                {
                    mode = modeFromNavBarItemTag.Value;
                }
            }

            return mode;
        }

        /// <summary>
        /// Removes the current view, then either adds the mode's cached control filling the host
        /// or, for None, runs the blocking configuration dialog. Returns the shown control, or null
        /// for None, a missing control or a null ParentControl.
        /// </summary>
        private BaseUserControl SetMode(EnumMainControlsHolderMode mode)
        {
            BaseUserControl currentChildControl = null;

            if (ParentControl != null)
            {
                // Clear only detaches the previous view; the control stays in ChildControlsByMode
                // for reuse.
                ParentControl.Controls.Clear();

                if (mode == EnumMainControlsHolderMode.None)
                {
                    // Locks navigation while the configuration dialog is open.
                    DisableAllActions();

                    var viewsFactory = new CommonViewsFactory();
                    using (viewsFactory)
                    {
                        using (var commonDatabaseConnectionConfigurationEditControl = new CommonDatabaseConnectionConfigurationEditControl())
                        {
                            // Pre-fills the editor with the current server name before the global
                            // value is cleared below.
                            commonDatabaseConnectionConfigurationEditControl.SetServerName(CommonDatabaseConnectionConfiguration.Instance.ServerName);

                            //Usuwamy wartość z globalnej zmiennej, ale przechowujemy ją lokalnie. Jeżeli wartość zostanie potwierdzona nową,
                            //to globalna wartość będzie ukarualizowana
                            CommonDatabaseConnectionConfiguration.Instance.SetServerName(null);

                            // Called after the global server name is cleared, so the ribbon
                            // message reflects the cleared value.
                            ShowConfigurationDatabaseMessage();

                            var dialogResult = viewsFactory.ShowDialogWithEditControl(commonDatabaseConnectionConfigurationEditControl, "Baza konfiguracji");

                            // OK continues to the servers view through HandleDatabaseCreated; any
                            // other result ends the application.
                            if (dialogResult == DialogResult.OK)
                            {
                                HandleDatabaseCreated();
                            }
                            else
                            {
                                ApplicationLauncher.Instance.ApplicationExit();
                            }
                        }
                    }
                }
                else
                {
                    currentChildControl = TryGetChildControl<BaseUserControl>(mode);

                    if (currentChildControl != null)
                    {
                        currentChildControl.Dock = DockStyle.Fill;

                        ParentControl.Controls.Add(currentChildControl);
                    }
                }
            }

            return currentChildControl;
        }

        #region Messages

        /// <summary>
        /// Marshals onto the ribbon's UI thread when called from another thread, then re-enters
        /// itself there.
        /// </summary>
        private void HandleDatabaseCreated()
        {
            if (RibbonControls.Ribbon.InvokeRequired)
            {
                RibbonControls.Ribbon.Invoke(
                    new MethodInvoker(() =>
                    {
                        HandleDatabaseCreated();
                    })
                );
            }
            else
            {
                //To będzie pierwszy uruchomienie preview servers
                HandleSelectedLinkItemChanged(TryGetAndSelectNavBarItem(EnumMainControlsHolderMode.ServersListPreview));
            }

        }

        /// <summary>
        /// Passes the global configuration so that the ribbon shows its current server name.
        /// </summary>
        private void ShowConfigurationDatabaseMessage()
        {
            if (RibbonControls != null)
            {
                RibbonControls.ShowConfigurationDatabaseMessage(CommonDatabaseConnectionConfiguration.Instance);
            }
        }

        #endregion

        #endregion

        #region Actions helpers

        /// <summary>
        /// Disables the servers, SFTP, schedule, log and MZB items and clears the context; the
        /// additional-info item is not changed by these helpers.
        /// </summary>
        private void DisableAllActions()
        {
            var enabled = false;

            EnableServersAction(enabled);
            DisableCommonActions();
            EnableMZBActions(enabled);
        }

        private void EnableServersAction(bool enabled)
        {
            NavBarItemsByMode[EnumMainControlsHolderMode.ServersListPreview].Enabled = enabled;
        }

        private void DisableCommonActions()
        {
            HandleEnableCommonActions(null);
        }

        /// <summary>
        /// Enables the SFTP item only for a focused server that has a ServerID. For example,
        /// focusing a server with ID 5 stores 5, its name and its direction in the context, while
        /// focusing nothing or a row without an ID clears them.
        /// </summary>
        private void HandleEnableCommonActions(GenericEventArgs<ServerItem> args)
        {
            var commonActionsEnabled = args != null && args.Value != null && args.Value.ServerID.HasValue;

            NavBarItemsByMode[EnumMainControlsHolderMode.SFTPListPreview].Enabled = commonActionsEnabled;

            if (commonActionsEnabled)
            {
                context.ServerID = args.Value.ServerID;
                context.ServerName = args.Value.ServerName;
                context.DataTransferDirectionName = args.Value.DataTransferDirectionName;
            }
            else
            {
                context.ServerID = null;
                context.ServerName = null;
                context.DataTransferDirectionName = null;
            }

            // Always resets the SFTP firm selection, which belonged to the previous server, and
            // through it updates the ribbon context message.
            HandleEnableScheduleAndLogActions(null);
        }

        /// <summary>
        /// The same pattern one level down: a focused SFTP entry with an SftpFirmID enables the
        /// schedule and log items and copies its firm fields into the context; otherwise the items
        /// are disabled and the fields cleared.
        /// </summary>
        private void HandleEnableScheduleAndLogActions(GenericEventArgs<SftpConfigurationItem> args)
        {
            var enableScheduleAndLogActions = args != null && args.Value != null && args.Value.SftpFirmID.HasValue;

            EnableScheduleAndLogActions(enableScheduleAndLogActions);

            if (enableScheduleAndLogActions)
            {
                context.SftpFirmID = args.Value.SftpFirmID;
                context.DatabaseName = args.Value.DatabaseName;
                context.FirmName = args.Value.FirmName;
                context.FirmBranchNumber = args.Value.FirmBranchNumber;
                context.Prgkod = args.Value.Prgkod;
                context.FirmID = args.Value.FirmID;
            }
            else
            {
                context.SftpFirmID = null;
                context.DatabaseName = null;
                context.FirmName = null;
                context.FirmBranchNumber = null;
                context.Prgkod = null;
                context.FirmID = null;

            }

            // Runs on every server or SFTP focus change, so the ribbon shows the latest context.
            ShowConfigurationContextMessage();
        }

        #region Messages

        private void ShowConfigurationContextMessage()
        {
            if (RibbonControls != null)
            {
                RibbonControls.ShowConfigurationContextMessage(context);
            }
        }

        #endregion

        private void EnableScheduleAndLogActions(bool enabled)
        {
            NavBarItemsByMode[EnumMainControlsHolderMode.ScheduleListPreview].Enabled = enabled;
            NavBarItemsByMode[EnumMainControlsHolderMode.LogListPreview].Enabled = enabled;
        }

        private void EnableMZBActions(bool enabled)
        {
            // Non-MZB kinds skip this, so their dictionary needs no MZB items.
            if (ApplicationLauncher.Instance.IsMZBApplicationKind)
            {
                NavBarItemsByMode[EnumMainControlsHolderMode.PermissionsPreview].Enabled = enabled;
                NavBarItemsByMode[EnumMainControlsHolderMode.FirmsOnlinePreview].Enabled = enabled;
                NavBarItemsByMode[EnumMainControlsHolderMode.UsersOnlinePreview].Enabled = enabled;
            }
        }
        #endregion

        #region Child actions handlers

        private void serversListPreview_FocusedItemChanged(object sender, GenericEventArgs<ServerItem> e)
        {
            HandleEnableCommonActions(e);
        }

        private void sftpListPreview_FocusedItemChanged(object sender, GenericEventArgs<SftpConfigurationItem> e)
        {
            HandleEnableScheduleAndLogActions(e);
        }
        #endregion

        #region Get/Add/Remove controls helpers

        /// <summary>
        /// Returns null instead of throwing when the mode has no control or the control is not of
        /// the requested type.
        /// </summary>
        private TChildControl TryGetChildControl<TChildControl>(EnumMainControlsHolderMode mode) where TChildControl : BaseUserControl
        {
            BaseUserControl currentControl = null;

            ChildControlsByMode.TryGetValue(mode, out currentControl);

            return currentControl as TChildControl;
        }

        /// <summary>
        /// Wybiera nav bar item bazując na EnumMainControlsHolderMode i zwraca go
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        private NavBarItem TryGetAndSelectNavBarItem(EnumMainControlsHolderMode mode)
        {
            var item = TryGetNavBarItem(EnumMainControlsHolderMode.ServersListPreview);

            // An item without links is returned unselected; a missing item returns null.
            if (item != null && item.Links.Count > 0)
            {
                NavBarControl.SelectedLink = item.Links[0];
            }

            return item;
        }

        /// <summary>
        /// Zwraca nav bar item bazując na EnumMainControlsHolderMode
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        private NavBarItem TryGetNavBarItem(EnumMainControlsHolderMode mode)
        {
            NavBarItem item = null;

            // A missing mode yields null rather than an exception.
            NavBarItemsByMode.TryGetValue(mode, out item);

            return item;
        }

        #endregion

        #region ICanHandleOnKeyDown implementation

        /// <summary>
        /// Forwards the key to the view that SetMode placed in ParentControl; returns false when
        /// nothing is shown or the shown control is not a BaseUserControl.
        /// </summary>
        public bool HandleOnKeyDown(KeyEventArgs e)
        {
            var handled = false;

            if (ParentControl.Controls.Count > 0)
            {
                var currentControl = ParentControl.Controls[0] as BaseUserControl;
                if (currentControl != null)
                {
                    handled = currentControl.HandleOnKeyDown(e);
                }
            }

            return handled;
        }

        #endregion
    }
}
