/*
 * Shows the scheduled tasks of the current firm in a grid and connects the Add, Edit, Delete and
 * Run buttons to them. The public RefreshDataSource(context) has to be called first: it stores the
 * context, whose SftpFirmID the private RefreshDataSource uses to load the tasks and which the
 * edit form also receives. Each refresh binds the grid to a newly loaded DataTable, sets captions,
 * hides the scheduling-detail columns and enables Edit and Delete only when rows exist. Add and
 * Edit open ScheduleItemEditForm, then reload and focus the row whose ID_ZADANIA matches the ID
 * the form returns. Delete asks for confirmation, Run acts only on an active task, and
 * HandleOnKeyDown passes keyboard shortcuts to the buttons.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    /// <summary>
    /// ScheduleListPreviewControl - Kontrolka do prezentacji listy zadań do harmonogramu.
    /// </summary>
    public partial class ScheduleListPreviewControl : BaseUserControl
    {
        /// <summary>
        /// Null until the public RefreshDataSource(context) runs. The private refresh reads
        /// context.SftpFirmID, so any refresh or button action before that throws a
        /// NullReferenceException.
        /// </summary>
        PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common.MainControlsContext context = null;

        /// <summary>
        /// Metoda powoduje odświeżenie danych kontrolki.
        /// </summary>
        /// <param name="context">Obiekt typu PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common.MainControlsContext</param>
        public void RefreshDataSource(MainControlsContext context)
        {
            // Stored before reloading so that the reload and every later button handler use the
            // same context.
            this.context = context;
            RefreshDataSource();
        }

        /// <summary>
        /// ScheduleListPreviewControl - Kontrolka do prezentacji listy zadań do harmonogramu.
        /// </summary>
        public ScheduleListPreviewControl()
        {
            InitializeComponent();

            // The subtitle is chosen once, at construction, from the application kind: the MZB
            // kind describes tasks that fetch data, any other kind describes tasks that send data.
            subtitleLabelControl.Text = ApplicationLauncher.Instance.IsMZBApplicationKind ?
                "Lista prezentuje utworzone przez użytkownika zadania do pobierania danych." :
                "Lista prezentuje utworzone przez użytkownika zadania do wysyłki danych.";

            // Each button gets a shortcut, a caption whose & marks the mnemonic letter, and its
            // handler. The shortcuts only work because HandleOnKeyDown forwards keys to these
            // buttons.
            operationButtonAdd.SetProperties(new MenuOperationItem()
            {
                ItemShortcutKey = Keys.Insert,
                OperationName = "&Dodaj",
                OperationHandler = operationButtonAdd_ButtonClick
            });

            // F2 opens the edit form for the first selected row.
            operationButtonEdit.SetProperties(new MenuOperationItem()
            {
                ItemShortcutKey = Keys.F2,
                OperationName = "&Popraw",
                OperationHandler = operationButtonEdit_ButtonClick
            });

            // The Delete key still asks for confirmation before anything is removed.
            operationButtonDelete.SetProperties(new MenuOperationItem()
            {
                ItemShortcutKey = Keys.Delete,
                OperationName = "&Usuń",
                OperationHandler = operationButtonDelete_ButtonClick
            });

            // Ctrl+U runs the selected task on demand.
            operationButtonRun.SetProperties(new MenuOperationItem()
            {
                ItemShortcutKey = Keys.Control | Keys.U,
                OperationName = "&Uruchom",
                OperationHandler = operationButtonRun_ButtonClick
            });
        }

        /// <summary>
        /// Metoda odświeża zawartość kontrolki.
        /// </summary>
        private void RefreshDataSource()
        {
            // Every refresh loads a fresh table for the firm and replaces the previous binding, so
            // the grid always reflects the database after add, edit or delete.
            DataTable source = ScheduleLogicScriptCaller.Instance.PobierzZadania(context.SftpFirmID);

            gridControl.DataSource = source;
            // Captions and column removals come after binding because they address the columns by
            // the names in the returned table.
            gridView.SetStandardGridViewProperties();
            gridView.EnsureSetColumnCaptionByColumnName("NAZWA_ZADANIA", "Nazwa zadania");
            gridView.EnsureSetColumnCaptionByColumnName("BAZA_DANYCH", "Baza danych");
            gridView.EnsureSetColumnCaptionByColumnName("NAZWA_FIRMY", "Nazwa firmy");
            gridView.EnsureSetColumnCaptionByColumnName("ZADANIE_AKTYWNE", "Zadanie aktywne");

            #region Usuwanie kolumn systemowych:

            // Removing a column only hides it in the view. The DataRowView read by the Edit,
            // Delete and Run handlers still contains ID_ZADANIA and ZADANIE_AKTYWNE.
            gridView.EnsureRemoveColumnByColumnName("SERWER_BAZY_DANYCH");
            gridView.EnsureRemoveColumnByColumnName("ID_ZADANIA");
            gridView.EnsureRemoveColumnByColumnName("ID_FIRMY");
            gridView.EnsureRemoveColumnByColumnName("ID_RODZAJU_HARMONOGRAMU");
            gridView.EnsureRemoveColumnByColumnName("DATA_URUCHOMIENIA_JEDEN_RAZ");
            gridView.EnsureRemoveColumnByColumnName("CZAS_URUCHOMIENIA_JEDEN_RAZ");
            gridView.EnsureRemoveColumnByColumnName("ID_CZESTOTLIWOSCI_HARMONOGRAMU");
            gridView.EnsureRemoveColumnByColumnName("WYKONAJ_CO_TYLE_DNI");
            gridView.EnsureRemoveColumnByColumnName("ID_CZESTOTLIWOSCI_DZIENNEJ_HARMONOGRAMU");
            gridView.EnsureRemoveColumnByColumnName("CZAS_URUCHOMIENIA_GODZINA");
            gridView.EnsureRemoveColumnByColumnName("WYKONAJ_CO_TYLE_GODZIN");
            gridView.EnsureRemoveColumnByColumnName("START_GODZINA");
            gridView.EnsureRemoveColumnByColumnName("STOP_GODZINA");
            gridView.EnsureRemoveColumnByColumnName("WYKONAJ_CO_TYLE_TYGODNI");
            gridView.EnsureRemoveColumnByColumnName("URUCHOM_W_PONIEDZIALEK");
            gridView.EnsureRemoveColumnByColumnName("URUCHOM_W_WTOREK");
            gridView.EnsureRemoveColumnByColumnName("URUCHOM_W_SRODE");
            gridView.EnsureRemoveColumnByColumnName("URUCHOM_W_CZWARTEK");
            gridView.EnsureRemoveColumnByColumnName("URUCHOM_W_PIATEK");
            gridView.EnsureRemoveColumnByColumnName("URUCHOM_W_SOBOTE");
            gridView.EnsureRemoveColumnByColumnName("URUCHOM_W_NIEDZIELE");
            gridView.EnsureRemoveColumnByColumnName("WYKONAJ_CO_TYLE_MIESIECY");
            gridView.EnsureRemoveColumnByColumnName("NUMER_DNIA_W_MIESIACU");
            gridView.EnsureRemoveColumnByColumnName("OKRES_AKTYWNOSCI_POCZATEK");
            gridView.EnsureRemoveColumnByColumnName("OKRES_AKTYWNOSCI_KONIEC");
            gridView.EnsureRemoveColumnByColumnName("EKSPORTOWAC_DOKUMENTY_NIE_STARSZE_JAK_X_DNI");
            gridView.EnsureRemoveColumnByColumnName("EKSPORTOWAC_DOKUMENTY_ZAKSIEGOWANE");
            gridView.EnsureRemoveColumnByColumnName("EKSPORTOWAC_DOKUMENTY_ZABLOKOWANE");
            gridView.EnsureRemoveColumnByColumnName("DATA_UTWORZENIA");
            gridView.EnsureRemoveColumnByColumnName("CZY_W_PIERWSZY_TYDZIEN");
            gridView.EnsureRemoveColumnByColumnName("CZY_W_DRUGI_TYDZIEN");
            gridView.EnsureRemoveColumnByColumnName("CZY_W_TRZECI_TYDZIEN");
            gridView.EnsureRemoveColumnByColumnName("CZY_W_CZWARTY_TYDZIEN");
            gridView.EnsureRemoveColumnByColumnName("CZY_W_OSTATNI_TYDZIEN");

            #endregion

            /// Walidacja możliwośći edycji operacji:
            bool EnableEditOperations = source.Rows.Count > 0;
            // With zero rows both Edit and Delete are disabled. Add and Run are never changed
            // here, so Run stays enabled and simply does nothing when nothing is selected.
            operationButtonEdit.Enabled = EnableEditOperations;
            operationButtonDelete.Enabled = EnableEditOperations;
        }

        /// <summary>
        /// Zdarzenie nadpisuje zachowanie zdarzenia form rodzica przy kliknięciu klawisza przez użytkownika.
        /// </summary>
        /// <param name="e">Obiekt typu KeyEventArgs zawierający dane na temat klawisza.</param>
        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            // Buttons are tried in the order Add, Edit, Delete, Run; the first one that accepts
            // the key ends the search, and unmatched keys go to the base class.
            if (operationButtonAdd.HandleOnKeyDown(e))
                return true;

            if (operationButtonEdit.HandleOnKeyDown(e))
                return true;

            if (operationButtonDelete.HandleOnKeyDown(e))
                return true;

            if (operationButtonRun.HandleOnKeyDown(e))
                return true;

            return base.HandleOnKeyDown(e);
        }

        /// <summary>
        /// Operacja wykonywana tuż po kliknięciu na buton "Dodaj".
        /// </summary>
        /// <param name="sender">Obiekt wysyłający zdarzenie.</param>
        /// <param name="e">Dane o wciśniętym przycisku.</param>
        private void operationButtonAdd_ButtonClick(object sender, EventArgs e)
        {
            // Stays null when the dialog is cancelled, which skips the reload and the refocusing
            // below.
            int? newInsertedScheduleRecordID = null;

            // Passes null instead of a task ID, unlike the Edit handler, which passes the selected
            // task's ID.
            using (ScheduleItemEditForm form = new ScheduleItemEditForm(null, context))
            {
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    newInsertedScheduleRecordID = form.ScheduleItemID;
                }
            }

            // Reloads only after a successful save, so the new task is in the grid before the
            // search for it.
            if (newInsertedScheduleRecordID.HasValue)
            {
                RefreshDataSource();

                /// Ustawienie fokusu na zaktualizowany harmonogram:
                for (int i = 0; i < gridView.RowCount; i++)
                {
                    // Scans row handles 0 to RowCount-1. For example, if the form returns 7 and
                    // row 3 holds ID 7, row 3 gets the focus; if no row matches, the focus is left
                    // as the reload set it.
                    var checkIDValue = (int?)gridView.GetRowCellValue(i, "ID_ZADANIA");
                    if (newInsertedScheduleRecordID == checkIDValue)
                    {
                        gridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Operacja wykonywana tuż po kliknięciu na buton "Popraw".
        /// </summary>
        /// <param name="sender">Obiekt wysyłający zdarzenie.</param>
        /// <param name="e">Dane o wciśniętym przycisku.</param>
        private void operationButtonEdit_ButtonClick(object sender, EventArgs e)
        {
            // Only the first selected row is edited, even when several are selected.
            var selectedIndexes = gridView.GetSelectedRows();
            int? updatedItemID = null;
            if (selectedIndexes.Count() > 0)
            {
                DataRowView drv = (DataRowView)gridView.GetRow(selectedIndexes[0]);
                
                // The helper turns the raw database value into a nullable int before it is passed
                // to the form.
                updatedItemID = MsSqlHelper.Instance.GetNullableStructValue<int>(drv["ID_ZADANIA"]);

                using (ScheduleItemEditForm form = new ScheduleItemEditForm(updatedItemID, context))
                {
                    // Reset inside the using block so that a cancelled dialog leaves it null and
                    // no reload happens. Only an OK result takes the ID from the form.
                    updatedItemID = null;
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        updatedItemID = form.ScheduleItemID;
                    }
                }
            }

            // Same reload-then-focus sequence as in the Add handler, using the ID the form
            // returned.
            if (updatedItemID.HasValue)
            {
                RefreshDataSource();
                
                /// Ustawienie fokusu na zaktualizowany harmonogram:
                for (int i = 0; i < gridView.RowCount; i++)
                {
                    // The comparison uses nullable ints, so a row whose ID is null never matches a
                    // saved task.
                    var checkIDValue = (int?)gridView.GetRowCellValue(i, "ID_ZADANIA");
                    if (updatedItemID == checkIDValue)
                    {
                        gridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Operacja wykonywana tuż po kliknięciu na buton "Usuń".
        /// </summary>
        /// <param name="sender">Obiekt wysyłający zdarzenie.</param>
        /// <param name="e">Dane o wciśniętym przycisku.</param>
        private void operationButtonDelete_ButtonClick(object sender, EventArgs e)
        {
            // Confirmation comes before the selection is read; answering No ends the method
            // without touching the grid.
            if (LogEx.Instance.ShowMessage("Czy chcesz usunąć zadanie z harmonogramu?", "Usunięcie zadania",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                var selectedIndexes = gridView.GetSelectedRows();

                if (selectedIndexes.Count() > 0)
                {
                    // As in Edit, only the first selected row is deleted.
                    DataRowView drv = (DataRowView)gridView.GetRow(selectedIndexes[0]);

                    int? itemID = MsSqlHelper.Instance.GetNullableStructValue<int>(drv["ID_ZADANIA"]);

                    // The grid is reloaded only when the removal reports success; on false the
                    // list stays as it was.
                    if (ScheduleLogicScriptCaller.Instance.UsunZadanie(itemID))
                    {
                        RefreshDataSource();
                    }
                }
            }
        }

        /// <summary>
        /// Operacja wykonywana tuż po kliknięciu na buton "Uruchom".
        /// </summary>
        /// <param name="sender">Obiekt wysyłający zdarzenie.</param>
        /// <param name="e">Dane o wciśniętym przycisku.</param>
        private void operationButtonRun_ButtonClick(object sender, EventArgs e)
        {
            // Both values stay null when nothing is selected, and then the method ends without
            // showing any message.
            int? itemID = null;
            bool? itemAktywne = null;
            var selectedIndexes = gridView.GetSelectedRows();

            if (selectedIndexes.Count() > 0)
            {
                DataRowView drv = (DataRowView)gridView.GetRow(selectedIndexes[0]);

                itemID = MsSqlHelper.Instance.GetNullableStructValue<int>(drv["ID_ZADANIA"]);
                // The active flag is read from the bound row, so it reflects the state at the last
                // refresh.
                itemAktywne = MsSqlHelper.Instance.GetNullableStructValue<bool>(drv["ZADANIE_AKTYWNE"]);

                // A null flag counts as inactive, so such a task gets the "inactive" message and
                // is not run.
                if (itemAktywne ?? false)
                {
                    /// Wykonanie natychmiastowe zadania wg ID:zadania
                    ScheduleLogicScriptCaller.Instance.WykonajZadanieNaZyczenieUrzytkownika(itemID);

                    // Shown after the run call returns; the text depends on the application kind,
                    // as in the subtitle.
                    MessageBox.Show
                    (
                        ApplicationLauncher.Instance.IsMZBApplicationKind ? 
                            "Odbiór dla wybranego zadania został wykonany." :
                            "Wysyłka dla wybranego zadania została wykonana.",
                        "Informacja", 
                        MessageBoxButtons.OK
                    );
                }
                else
                {
                    // The task is not started here. The message only tells the user that inactive
                    // tasks cannot be run on demand.
                    MessageBox.Show
                    (
                        ApplicationLauncher.Instance.IsMZBApplicationKind ? 
                            "Nie można wykonać odbioru wysyłki dla nieaktywnego zadania." : 
                            "Nie można wykonać wysyłki dla nieaktywnego zadania.",
                        "Informacja",
                        MessageBoxButtons.OK
                    );
                }
            }
        }
    }
}
