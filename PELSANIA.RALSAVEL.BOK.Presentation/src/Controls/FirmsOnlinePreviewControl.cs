/*
 * Shows the online firms list with selectable rows and two buttons: Delete removes the ticked
 * firms through the firm/user online script caller, and Import opens FirmsOnlineImportControl in a
 * dialog. Both paths end in RefreshDataSource so the grid reflects the change; delete refreshes
 * only when something was selected, import only when the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public partial class FirmsOnlinePreviewControl : BaseUserControl
    {
        /// <summary>
        /// Konstruktor klasy FirmsOnlinePreviewControl.
        /// </summary>
        public FirmsOnlinePreviewControl()
        {
            InitializeComponent();
            // The selection column is added here because OnDelete filters rows by their Selected
            // flag.
            firmsOnlineBrowserControl.EnsureAddSelectedColumn();
            firmsOnlineBrowserControl.EnsureMasterView();

            // The Delete and Insert keys become shortcuts for the two buttons, matched in
            // HandleOnKeyDown.
            operationButtonDelete.SetProperties(new MenuOperationItem()
            {
                ItemShortcutKey = Keys.Delete,
                OperationName = "&Usuń",
                OperationTip = "Usuń wybrane firmy on-line",
                OperationHandler = operationButtonDelete_ButtonClick
            });

            operationButtonImport.SetProperties(new MenuOperationItem()
            {
                ItemShortcutKey = Keys.Insert,
                OperationName = "&Importuj",
                OperationKind = EnumOperationKind.Edit,
                OperationHandler = operationButtonImport_ButtonClick
            });
        }

        /// <summary>
        /// Obsługa zdarzenia naciśnięcia klawisza, wykorzystywane w celu obsługi klawiszy funkcyjnych.
        /// </summary>
        /// <returns>True - zdarzenie obsłużone</returns>
        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            // Handlers are tried in order delete button, import button, browser, base; the first
            // that returns true stops the rest, so the buttons' shortcuts take precedence over the
            // browser's keys.
            return operationButtonDelete.HandleOnKeyDown(e) || operationButtonImport.HandleOnKeyDown(e) || firmsOnlineBrowserControl.HandleOnKeyDown(e) || base.HandleOnKeyDown(e);
        }

        private void operationButtonDelete_ButtonClick(object sender, EventArgs e)
        {
            OnDelete();
        }

        private void OnDelete()
        {
            var firms = firmsOnlineBrowserControl.GetCurrentDataSource();
            // A null data source counts as no selection and leads to the warning.
            var selectedFirms = firms == null ? new List<FirmOnline>() : firms.Where(firm => firm.Selected).ToList();
            if (selectedFirms.Any())
            {
                FirmAndUserOnlineLogicScriptCaller.Instance.DeleteFirmsOnline(selectedFirms);
                // Reload after deleting so the removed firms disappear from the grid.
                RefreshDataSource();
            }
            else
            {
                LogEx.Instance.ShowMessage("Nie zaznaczono firm on-line do usunięcia.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void operationButtonImport_ButtonClick(object sender, EventArgs e)
        {
            OnImport();
        }

        private void OnImport()
        {
            // Both the views factory and the import control are disposed when the dialog closes,
            // whatever its result.
            using (IViewsFactory viewsFactory = new CommonViewsFactory())
            {
                using (FirmsOnlineImportControl firmsOnlineImportControl = new FirmsOnlineImportControl())
                {
                    if (viewsFactory.ShowDialogWithEditControl(firmsOnlineImportControl,
                                                               "Import firm on-line") == DialogResult.OK)
                    {
                        // Any result other than OK leaves the list as it was.
                        RefreshDataSource();
                    }
                }
            }
        }

        /// <summary>
        /// Odświeża zawartość listy firm on-line
        /// </summary>
        public void RefreshDataSource()
        {
            firmsOnlineBrowserControl.RefreshDataSource();
        }
    }
}
