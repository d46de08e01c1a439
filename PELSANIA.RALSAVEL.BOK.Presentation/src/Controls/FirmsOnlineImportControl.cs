/*
 * Lets the user pick a SQL Server database, lists the firms read from it and imports the ticked
 * firms through the firm/user online script caller. The selector's apply event, the constructor
 * and parent-form setup all go through HandleDatabaseApply, which reloads the firm list and
 * enables the save action only for a non-empty database. DoSave imports the selected rows using
 * the selector's current field values and, on success, reloads the list with no configuration.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Events;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public partial class FirmsOnlineImportControl : BaseEditControl
    {

        /// <summary>
        /// Konstruktor klasy FirmsOnlineImportControl
        /// </summary>
        public FirmsOnlineImportControl()
        {
            InitializeComponent();
            // Initial load with no configuration; a newly constructed control has no parent form
            // yet, so only the firm list is refreshed here. The event handler is attached
            // afterwards, so this call never comes from the selector.
            HandleDatabaseApply(null);
            sqlServerDatabaseSelectControl.DatabaseApply += sqlServerDatabaseSelectControl_DatabaseApply;
        }

        /// <summary>
        /// Obsługa zdarzenia naciśnięcia klawisza
        /// </summary>
        /// <returns>True - zdarzenie obsłużone</returns>
        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            // The firm browser gets the key first; the base handler runs only if the browser
            // returns false.
            return firmsBrowserControl.HandleOnKeyDown(e) || base.HandleOnKeyDown(e);
        }

        /// <summary>
        /// Wywoływane w momencie naciśnięcia przycisku Zatwierdź.
        /// </summary>
        public override bool DoSave()
        {
            bool result = false;
            var firmsList = GetCurrentDataSource();
            // A null data source counts as an empty selection, so it ends in the warning below
            // with result staying false.
            var selectedFirms = firmsList == null ? new List<Firm>() : firmsList.Where(firm => firm.Selected).ToList();
            if (selectedFirms.Any())
            {
                Cursor.Current = Cursors.WaitCursor;
                // The connection is read again from the selector's fields, not taken from the last
                // applied event.
                result = FirmAndUserOnlineLogicScriptCaller.Instance.ImportFirmsOnline(selectedFirms, GetConnectionConfiguration());
                Cursor.Current = Cursors.Default;
            }
            else
            {
                LogEx.Instance.ShowMessage("Nie zaznaczono firm do zaimportowania.","Uwaga",MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            if (result)
            {
                // After a successful import the list is reloaded with a null configuration, which
                // also disables the save action when the parent form supports it.
                HandleDatabaseApply(null);
            }

            return result;
        }

        /// <summary>
        /// Ustawia właściwości rodzica kontrolki
        /// </summary>
        public override void SetParentFormProperties()
        {
            if (ParentForm != null)
            {
                ParentForm.MinimumSize = new Size(550, 400);
                ParentForm.Size = new Size(790, 550);
                // Repeats the null-configuration load now that ParentForm exists, so the save
                // action starts disabled.
                HandleDatabaseApply(null);
            }
        }

        private void sqlServerDatabaseSelectControl_DatabaseApply(object sender, GenericEventArgs<IDatabaseConnectionConfiguration> e)
        {
            HandleDatabaseApply(e.Value);
        }

        private void HandleDatabaseApply(IDatabaseConnectionConfiguration connectionConfiguration)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (ParentForm is IEditControlParentForm)
            {
                // For null, or a configuration whose database is empty, save is disabled.
                bool connectionConfigurationNotEmpty = connectionConfiguration != null &&
                                                       !connectionConfiguration.IsDatabaseEmpty();
                (ParentForm as IEditControlParentForm).SetSaveActionEnabled(connectionConfigurationNotEmpty);
            }
            
            // Runs even when the parent form is not an IEditControlParentForm or the configuration
            // is null.
            firmsBrowserControl.RefreshDataSource(connectionConfiguration);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Zwraca zbiór firm zaladowanych do kontrolki
        /// </summary>
        public FirmsList GetCurrentDataSource()
        {
            return firmsBrowserControl.GetCurrentDataSource();
        }

        /// <summary>
        /// Pobiera konfigurację połączenia z wybranej bazy danych
        /// </summary>
        /// <returns>Konfiguracja połączenia z wybraną bazą danych</returns>
        public IDatabaseConnectionConfiguration GetConnectionConfiguration()
        {
            return sqlServerDatabaseSelectControl.GetConnectionConfigurationFromControlsValues();
        }
    }
}
