/*
 * Shows one Windows service through an IWindowsServiceHelper: its display name, status text and
 * start type, with buttons to create or remove it, start or stop it, and close the dialog.
 * RefreshServiceStatus does the central work: the constructor, the timer tick and both action
 * handlers call it. It reads a fresh state into the serviceState field, relabels and enables the
 * buttons, and runs the polling timer only while that state carries a status value. The action
 * handlers decide from the serviceState left by the last refresh, so they act on what the user
 * last saw. The start-type combo is filled once in the constructor and is read-only while a status
 * is present.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.BOK.Presentation.Properties;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.BO.Filtering;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    public partial class WindowsServiceHelperForm : RibbonForm
    {
        /// <summary>
        /// Assigned only through FillControlsForEditAction. When null, a refresh clears the name
        /// and the state, and neither action handler calls into it.
        /// </summary>
        public IWindowsServiceHelper WindowsServiceHelper { get; private set; }

        /// <summary>
        /// Target for a single Focus call made when the form is first shown; Form_Shown clears it
        /// afterwards.
        /// </summary>
        private Control controlToFocus = null;
        /// <summary>
        /// Snapshot from the most recent RefreshServiceStatus. Both button handlers branch on it
        /// instead of querying the service again, so it must be refreshed after every action.
        /// </summary>
        private ServiceState serviceState = null;

        public WindowsServiceHelperForm(IWindowsServiceHelper windowsServiceHelper)
        {
            InitializeComponent();

            // Ustawiam ikone
            Icon = CommonViewsFactory.MainIcon;
            // Wylaczam reagowanie na klawisz F10
            ribbon.DisableF10KeyForMenu();
            Text = AssemblyHelper.AssemblyTitle;

            #region Konfiguracja operacji Form
            // Escape closes the dialog with DialogResult.Cancel. The other two buttons are
            // configured inside RefreshServiceStatus, because their labels depend on the service
            // state.
            operationButtonCancel.SetProperties(new MenuOperationItem()
                                                        {
                                                            ItemShortcutKey = Keys.Escape,
                                                            OperationName = "Z&amknij",
                                                            OperationKind = EnumOperationKind.Cancel,
                                                            DialogResult = DialogResult.Cancel
                                                        });
            #endregion Konfiguracja operacji Form

            // Each tick re-reads the status. The designer sets the interval to 3000 ms, and
            // RefreshServiceStatus turns the timer on or off.
            refreshServiceStatusTimer.Tick += refreshServiceStatusTimer_Tick;

            #region Przygotowanie combo-boxa Typ uruchomienia
            // Items come from every value of EnumServiceStartType. Automatic is preselected only
            // when that list is not empty.
            IGenericComboBoxEditState<EnumServiceStartType> serviceStartTypeState =
                new GenericComboBoxEditState<EnumServiceStartType>("serviceStartTypeEditControl", "Typ uruchomienia",
                                                                   typeof(EnumServiceStartType).ExEnumToItemsList<EnumServiceStartType>());

            if (serviceStartTypeState.Items.Any())
                serviceStartTypeState.SelectedItemValue = EnumServiceStartType.Automatic;

            serviceStartTypeEditControl.Tag = serviceStartTypeState;
            serviceStartTypeEditControl.ExFillComboBoxEdit<EnumServiceStartType>(serviceStartTypeState);
            #endregion Przygotowanie combo-boxa Typ uruchomienia

            // Must follow the combo setup, because RefreshServiceStatus selects a start type in
            // that combo.
            FillControlsForEditAction(windowsServiceHelper);

            controlToFocus = null;
            Shown += Form_Shown;
        }

        #region Reakcja na zdarzenie Shown

        /// <summary>
        /// Detaches itself first, so the focus step runs on the first Shown only.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            Shown -= Form_Shown;
            if (controlToFocus != null)
            {
                controlToFocus.Focus();
                controlToFocus = null;
            }
        }
        #endregion Reakcja na zdarzenie Shown

        #region Obsługa skrótów klawiaturowych
        /// <summary>
        /// Offers the key to the start/stop, save and cancel buttons in that order; the first one
        /// that handles it stops the chain. The designer sets KeyPreview, so the form sees keys
        /// before the focused control does.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            bool handled = operationButtonStartStopService.HandleOnKeyDown(e) ||
                           operationButtonSave.HandleOnKeyDown(e) ||
                           operationButtonCancel.HandleOnKeyDown(e);
            if (!handled)
            {
                base.OnKeyDown(e);
            }
        }
        #endregion Obsługa skrótów klawiaturowych

        #region Obsługa edycji
        /// <summary>
        /// Public, so a caller can swap the helper later; the new helper is shown at once through a
        /// refresh.
        /// </summary>
        public void FillControlsForEditAction(IWindowsServiceHelper windowsServiceHelper)
        {
            WindowsServiceHelper = windowsServiceHelper;
            RefreshServiceStatus();
            controlToFocus = operationButtonCancel;
        }
        #endregion Obsługa edycji

        #region Odświerzenie statusu usługi
        private void refreshServiceStatusTimer_Tick(object sender, EventArgs e)
        {
            RefreshServiceStatus();
        }

        private void RefreshServiceStatus()
        {
            // Both flags keep their defaults when there is no helper: the timer is off and
            // Automatic is selected.
            bool enableStatusRefreshTimer = false;
            EnumServiceStartType selectedServiceType = EnumServiceStartType.Automatic;

            if (WindowsServiceHelper != null)
            {
                serviceNameEditControl.Text = WindowsServiceHelper.ServiceDisplayName;
                serviceState = WindowsServiceHelper.GetServiceState();
                // A status value drives three things: timer polling, a read-only combo, and a
                // start type taken from the live state. Without a status value, the combo shows
                // the helper's own ServiceStartType and stays editable.
                enableStatusRefreshTimer = serviceState != null && serviceState.NullableServiceStatus.HasValue;
                selectedServiceType = (enableStatusRefreshTimer) ? serviceState.ServiceStartType : WindowsServiceHelper.ServiceStartType;
            }
            else
            {
                serviceNameEditControl.Text = null;
                serviceState = null;
            }

            // Defaults hold when serviceState is null or no case below matches: the label reads
            // "Uruchom" and the button stays disabled.
            string serviceStateButtonText = "U&ruchom";
            bool operationButtonStartStopService_enabled = false;
            if (serviceState != null)
            {
                serviceStatusEditControl.Text = serviceState.ServiceStatusText;
                // true shows the status in green and offers stopping; false shows it in red and
                // offers starting. Both enable the button. Any other value leaves it disabled with
                // red text.
                switch (serviceState.CanServiceStopOrStart)
                {
                    case true:
                        serviceStatusEditControl.ForeColor = System.Drawing.Color.Green;
                        serviceStateButtonText = "Zat&rzymaj";
                        operationButtonStartStopService_enabled = true;
                        break;
                    case false:
                        serviceStatusEditControl.ForeColor = System.Drawing.Color.Red;
                        serviceStateButtonText = "U&ruchom";
                        operationButtonStartStopService_enabled = true;
                        break;
                    default:
                        serviceStatusEditControl.ForeColor = System.Drawing.Color.Red;
                        break;
                }
            }
            operationButtonStartStopService.SetProperties(new MenuOperationItem()
            {
                ItemShortcutKey = Keys.F5,
                OperationName = serviceStateButtonText,
                OperationTip = "Zarządzaj usługą",
                OperationKind = EnumOperationKind.Cancel,
                OperationHandler = operationButtonStartStopService_ButtonClick
            });
            operationButtonStartStopService.Enabled = operationButtonStartStopService_enabled;


            // The save button doubles as create or delete. It reads "Usuń" when the state has a
            // status value and "Utwórz" otherwise. The tip names the service text set just above.
            string buttonText = (serviceState != null && serviceState.NullableServiceStatus.HasValue) ? "&Usuń" : "&Utwórz";            
            string tip =  serviceState != null && serviceState.NullableServiceStatus.HasValue  ? 
                string.Format("Usuń usługę {0}" , serviceNameEditControl.Text) :
                string.Format("Utwórz usługę {0}" , serviceNameEditControl.Text);
                
            operationButtonSave.SetProperties(new MenuOperationItem()
                                                  {
                                                      ItemShortcutKey = Keys.F10,
                                                      OperationName = buttonText,
                                                      OperationTip = tip,
                                                      OperationKind = EnumOperationKind.Edit,
                                                      OperationHandler = operationButtonSave_ButtonClick
                                                  });
            operationButtonSave.Enabled = true;


            // Recomputed on every refresh, so the combo follows the live start type while a status
            // exists.
            serviceStartTypeEditControl.ExSelectItem(selectedServiceType);
            serviceStartTypeEditControl.Properties.ReadOnly = enableStatusRefreshTimer;

            if (refreshServiceStatusTimer.Enabled != enableStatusRefreshTimer)
            {
                refreshServiceStatusTimer.Enabled = enableStatusRefreshTimer;
            }
        }

        #endregion Odświerzenie statusu usługi

        #region Obsługa przycisków dialogu
        private void operationButtonSave_ButtonClick(object sender, EventArgs e)
        {
            CreateOrStopAndDeleteService();
        }

        /// <summary>
        /// Branches on the last snapshot. With a status value, it stops and deletes the service.
        /// Otherwise it copies the combo selection into the helper's ServiceStartType before
        /// CreateService, so the new service gets the chosen type. The closing refresh flips the
        /// button labels and the timer.
        /// </summary>
        private void CreateOrStopAndDeleteService()
        {
            if (WindowsServiceHelper != null)
            {
                if (serviceState != null && serviceState.NullableServiceStatus.HasValue)
                {
                    WindowsServiceHelper.StopAndDeleteService();
                }
                else
                {
                    WindowsServiceHelper.ServiceStartType = serviceStartTypeEditControl.ExGetSelectedItemValue<EnumServiceStartType>();
                    WindowsServiceHelper.CreateService();
                }

                RefreshServiceStatus();
            }
        }

        /// <summary>
        /// serviceState is non-null only if a helper was present at the last refresh, so the helper
        /// calls below need no separate null check. The refresh runs even when no action was taken.
        /// </summary>
        private void operationButtonStartStopService_ButtonClick(object sender, EventArgs e)
        {
            if (serviceState != null)
            {
                switch (serviceState.CanServiceStopOrStart)
                {
                    case true:
                        WindowsServiceHelper.StopService();
                        break;
                    case false:
                        WindowsServiceHelper.StartService();
                        break;
                    default:
                        break;
                }
            }
            RefreshServiceStatus();
        }
        #endregion Obsługa przycisków dialogu
    } // WindowsServiceHelperForm
}
