/*
 * Shows the database diagnostics grid and runs the structure update of the listed databases on a
 * background worker. RefreshDataSource binds a DiagnosticsOnlineDataBasesList to the grid once and
 * refills it on later calls. Focus changes raise FocusedItemChanged and rebuild the RTF info panel
 * from strRtf and the focused row's diagnostic message. OnAktualizuj either starts the worker or
 * asks it to cancel. DoWork updates the config database and then every row whose Diagnostyka is 1,
 * keeping their connections in the shared connections list and committing them together at the
 * end. RunWorkerCompleted reports the outcome; on cancel or failure,
 * OnDatabaseAktualizationFailure disposes the connections and reloads the grid.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.Events;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Properties;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
#endregion

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public partial class DiagnosticsBrowserControl : OMS.Presentation.Core.Controls.BaseUserControl
    {
        #region Fields
        /// <summary>
        /// Set by the worker thread in DoWork and read on the UI thread in RunWorkerCompleted,
        /// where true selects the failure message and the grid reload.
        /// </summary>
        private bool isDatabaseAktualizationFailed = false;
        /// <summary>
        /// Minimum program versions that SetStaticPrgVerTxt puts into the RTF text. Changing them
        /// has no visible effect until that method runs again.
        /// </summary>
        private string min_prgFakir;
        private string min_prgKaper;
        /// <summary>
        /// The row DoWork is updating at the moment. The focus handler uses it to keep that row
        /// focused while the worker runs, and RunWorkerCompleted clears it.
        /// </summary>
        private DiagnosticsOnlineDataBase activeDatabase = null;

        private double min_dbFakir;
        private double min_dbKaper;

        #region konstruktor textu
        /// <summary>
        /// Rebuilds strRtf from min_prgFakir and min_prgKaper. It must run before a row with
        /// Diagnostyka 0 gets focus, because SetControlInfoText splices into this text.
        /// </summary>
        public void SetStaticPrgVerTxt()
        {
            // In the colour table, \cf1 is the green entry (9,168,68) and \cf2 is the red entry
            // (255,0,0), so both versions print in red. \fs16 sets an 8 pt size, because RTF font
            // size is given in half-points. The final '}' closes the rtf1 group, and
            // SetControlInfoText inserts text just before it.
            strRtf = "{\\rtf1\\ansi\\deff0 {\\fonttbl {\\f0 Tahoma;}}\r\n" + @"{\colortbl;\red9\green168\blue68;\red255\green0\blue0;}" + "\r\n" + @"\fs16" + "\r\n" +
                @"{\ul\b Minimalna wersja programu finansowego obsługiwana przez aktualną wersję Modułu zarządzania biurem }\line" + "\r\n" +
                    @"{WF-Fakir }{\tab" + @"\cf2 " + min_prgFakir + "}\\line\r\n" + @"{WF-Kaper }{\tab" + @"\cf2 " + min_prgKaper+ "}" + 
                "\\line\r\n\\line}";
        }
        #endregion

        /// <summary>
        /// tekst wifomacyjny wyświetlany z prawej strony po najechaniu na wiersz
        /// </summary>
        private string strRtf = "";
        #endregion

        #region public events
        /// <summary>
        /// wywoływany w momencie wybrania nowej wartości w gridzie
        /// </summary>
        public event EventHandler<GenericEventArgs<DiagnosticsOnlineDataBase>> FocusedItemChanged;
        /// <summary>
        /// wywoływany w momencie wybrania nowej wartości w gridzie
        /// </summary>
        /// <param name="focusedItem">wybrany element w gridzie</param>
        protected void OnFocusedItemChanged(DiagnosticsOnlineDataBase focusedItem)
        {
            // The null check skips raising the event when nothing is subscribed. A null
            // focusedItem is passed on as it is, for example when SetGridControlDataSource clears
            // listeners before a refill.
            if (FocusedItemChanged != null)
                FocusedItemChanged(this, new GenericEventArgs<DiagnosticsOnlineDataBase>(focusedItem));
        }
 
        #endregion

        #region public properties
        /// <summary>
        /// The setter only stores the value. Call SetStaticPrgVerTxt afterwards to carry it into
        /// the info text.
        /// </summary>
        public string MIN_PRG_FAKIR
        {
            get { return min_prgFakir; }
            set { min_prgFakir = value; }
        }

        public string MIN_PRG_KAPER
        {
            get { return min_prgKaper; }
            set { min_prgKaper = value; }
        }

        public double MIN_DB_FAKIR
        {
            get { return min_dbFakir; }
            set { min_dbFakir = value; }
        }

        public double MIN_DB_KAPER
        {
            get { return min_dbKaper; }
            set { min_dbKaper = value; }
        }
        #endregion

        /// <summary>
        /// Open connections of the running update, in the order they were opened: the config
        /// database first, then one per updated row. The last entry is always the one in use.
        /// DoWork fills the list and clears it at the end, and OnDatabaseAktualizationFailure
        /// disposes and clears it.
        /// </summary>
        private List<DataBaseConnection> connections = new List<DataBaseConnection>();

        #region constructor
        public DiagnosticsBrowserControl()
        {
            InitializeComponent();

            // dodaj obsługę do zamknij i aktualizuj
            operationButtonZamknij.SetProperties(new MenuOperationItem()
                {
                    ItemShortcutKey = Keys.Escape,
                    OperationName = "Zamknij",
                    OperationKind = EnumOperationKind.Button,
                    OperationHandler = operationButtonZamknij_ButtonClick
                });

            // F10 goes to the update button, whose handler toggles between starting and cancelling
            // the worker. Escape goes to the close button.
            operationButtonAktualizuj.SetProperties(new MenuOperationItem()
                {
                    ItemShortcutKey = Keys.F10,
                    OperationName = "Uruchom aktualizację",
                    OperationKind = EnumOperationKind.Button,
                    OperationHandler = operationButtonAktualizuj_ButtonClick
                });

            gridView.SetStandardGridViewProperties();
            // Set after SetStandardGridViewProperties, so this single-selection setting wins over
            // any value the shared defaults assign.
            gridView.OptionsSelection.MultiSelect = false;
            gridView.FocusedRowChanged += gridView_FocusedRowChanged;

            // strRtf is still empty at this point, so the info box starts blank until
            // SetStaticPrgVerTxt and a focus change fill it.
            richEditControlInfo.RtfText = strRtf;
        }
        #endregion

        #region gridView_FocusedRowChanged
        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // While the worker runs, focus is pulled back to the row being updated, so the user
            // cannot move the grid off it.
            if (backgroundWorker.IsBusy)
                    if (activeDatabase != null)
                        gridView.FocusedRowHandle = GetIndexByItemValue(activeDatabase.DiagnostykaID);

            // The event and the info text use the handle from the event arguments, not one re-read
            // from the view.
            OnFocusedItemChanged(gridView.GetRow(e.FocusedRowHandle) as DiagnosticsOnlineDataBase);
            SetControlInfoText();
        }
        #endregion

        #region SetText
        /// <summary>
        /// Pobranie tekstu do pola RichEdit
        /// </summary>
        private void SetControlInfoText()
        {
            int substringLocation = 0;
            string resultTextRTF = "";

            // With no focused row, nothing is changed and the panel keeps its previous text and
            // caption.
            if (GetFocusedItem() != null)
            {
                if (GetFocusedItem().Diagnostyka == 0)
                {
                    resultTextRTF = strRtf;
                    // LastIndexOf finds the '}' that closes the rtf1 group, so the diagnostic
                    // block is inserted inside the document. On the initial empty strRtf it
                    // returns -1, and Insert throws ArgumentOutOfRangeException.
                    substringLocation = strRtf.LastIndexOf('}');
                    // DiagnostykaInfo goes into the RTF as raw markup, so any braces it contains
                    // must be balanced. The value DoWork writes, for example, is wrapped in {}.
                    // Inside this branch Diagnostyka is 0, so the colour chosen is \cf2, the red
                    // one.
                    resultTextRTF = resultTextRTF.Insert(substringLocation, "{\\ul\\b Komunikat z diagnostyki}\\line\r\n" + (GetFocusedItem().Diagnostyka != 0 ? @"\cf1" : @"\cf2") + GetFocusedItem().DiagnostykaInfo + "}");
                    richEditControlInfo.RtfText = resultTextRTF;
                }
                else
                {
                    // Any non-zero Diagnostyka gets a standalone document without the
                    // minimum-version header. Here the condition is true, so the message prints in
                    // the green \cf1.
                    resultTextRTF = "{\\rtf1\\ansi\\deff0 {\\fonttbl {\\f0 Tahoma;}}\r\n" + @"{\colortbl;\red9\green168\blue68;\red255\green0\blue0;}" + @"\fs16" + "{\\ul\\b Komunikat z diagnostyki}\\line\r\n" + ((GetFocusedItem().Diagnostyka != 0) ? @"\cf1" : @"\cf2") + GetFocusedItem().DiagnostykaInfo + "}";
                    richEditControlInfo.RtfText = resultTextRTF;
                }

                // The group caption names the focused database so the user can see which row the
                // text belongs to.
                groupControlInfo.Text = "Dodatkowe informacje dotyczące bazy danych " + GetFocusedItem().DataBaseName;
            }
        }
        #endregion

        #region RefreshDataSource()
        /// <summary>
        /// Uzupełnienie danymi pola gridcontrol
        /// </summary>
        public void RefreshDataSource()
        {
            bool created;
            // created is true only when no list was bound yet, which on the first call creates a
            // new list attached to gridControl.
            DiagnosticsOnlineDataBasesList itemsList = GetDataSource(out created);
            SetGridControlDataSource(itemsList.GetPreparedItems(), itemsList, created);
        }

        /// <summary>
        /// Ustawienie źródła danych dla gridcontrola
        /// </summary>
        /// <param name="preparedItems"></param>
        /// <param name="itemsList"></param>
        /// <param name="created"></param>
        public void SetGridControlDataSource(IEnumerable<DiagnosticsOnlineDataBase> preparedItems, DiagnosticsOnlineDataBasesList itemsList, bool created)
        {
            // Listeners are told first that nothing is focused, so they drop references to rows
            // that may be replaced during the refill.
            OnFocusedItemChanged(null);
            // The two flags are true only when an already bound list is refilled, and false on the
            // first fill of a new list.
            itemsList.FillFromPreparedItems(preparedItems, !created, !created);
            // The binding is set only once. Later refreshes refill the same list object, which
            // stays bound.
            if (created)
                bindingSource.DataSource = itemsList;

            // After the refill the current focused row, or null, is announced again so listeners
            // match the grid.
            EnsureOnFocusedItemChanged();
        }

        private void EnsureOnFocusedItemChanged()
        {
            OnFocusedItemChanged(GetFocusedItem());
        }
        #endregion

        #region GetFocusedItem
        /// <summary>
        /// Pobranie wybranego itemu w gridcontrolu
        /// </summary>
        /// <returns></returns>
        public DiagnosticsOnlineDataBase GetFocusedItem()
        {
            // Returns null when no row is focused or the focused row is not a
            // DiagnosticsOnlineDataBase.
            return gridView.GetFocusedRow() as DiagnosticsOnlineDataBase;
        }
        #endregion

        #region GetCurrentDataSource()
        public DiagnosticsOnlineDataBasesList GetCurrentDataSource()
        {
            // Returns null before the first RefreshDataSource has bound a list.
            return bindingSource.DataSource as DiagnosticsOnlineDataBasesList;
        }
        #endregion

        #region GetDataSource
        public DiagnosticsOnlineDataBasesList GetDataSource(out bool created)
        {
            DiagnosticsOnlineDataBasesList itemsList = GetCurrentDataSource();
            // Later calls return the bound list with created false, so callers can tell whether
            // they must bind it.
            created = (itemsList == null);
            if (created)
                itemsList = new DiagnosticsOnlineDataBasesList(gridControl);
            return itemsList;
        }
        #endregion

        #region StartAktualizationProcess
        private bool StartAktualizationProcess()
        {
            return false;
        }
        #endregion

        #region GetIndexByItemValue
        /// <summary>
        /// zwraca index rekodu w grid na podstawie wartości podstawowej dla zaznaczania w gridzie
        /// </summary>
        /// <param name="IdDiagnostyki">wartość klucza podstawowego rekordu</param>
        /// <returns></returns>
        public int GetIndexByItemValue(int? IdDiagnostyki)
        {
            // Uses MainView, which is the banded gridView set in InitializeComponent.
            ColumnView colView = gridControl.MainView as ColumnView;

            //zablokowanie od eventów i odświerzania danych bez powodu 
            colView.BeginUpdate();

            int colViewIndex = 0;
            // Searches from row handle 0 for the first row whose DiagnostykaID equals the key. If
            // no row matches, the result is not a valid row handle. A null key compares against
            // null column values.
            colViewIndex = colView.LocateByValue(0, gridColumnDiagnostykaID, IdDiagnostyki);

            colView.EndUpdate();
            return colViewIndex;
        }
        #endregion

        #region CheckIfExistsItemWithCriteria
        /// <summary>
        /// Sprawdzenie czy istnieje przynajmniej jeden element w aktualnej kolekcji o podanych kryteriach 
        /// </summary>
        /// <param name="criteria">wartość wyszukiwania</param>
        /// <param name="fieldName">pole w którym nastąpi wyszukiwanie</param>
        /// <returns>zwraca czy istnieje element o tích współrzędnych</returns>
        public bool CheckIfExistsItemWithCriteria(object criteria, string fieldName)
        {
            bool exist = false; 
            // Requires a bound data source; before RefreshDataSource this enumerates null. The
            // loop does not stop at the first match, so every row is converted and compared.
            foreach (DiagnosticsOnlineDataBase dataBase in GetCurrentDataSource())
            {
                switch (fieldName)
                {
                    // Diagnostyka is the only field name handled. Any other fieldName leaves exist
                    // false.
                    case "Diagnostyka":
                        // Convert.ToByte is applied to criteria for each row. A value outside
                        // 0–255 or one that cannot be converted throws here.
                        if (dataBase.Diagnostyka == Convert.ToByte(criteria))
                            exist = true;
                        break;
                }
            }

            return exist;
        }
        #endregion

        #region sekcja inicjacji eventów wszystkich przycisków
        /// <summary>
        /// Skróty przycisków (F10, Esc) przekazane z formularza.
        /// </summary>
        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            // The || operator short-circuits, so the first handler that claims the key stops the
            // chain. The update button is asked first, then the close button, then the base class.
            return operationButtonAktualizuj.HandleOnKeyDown(e) || operationButtonZamknij.HandleOnKeyDown(e) || base.HandleOnKeyDown(e);
        }

        private void operationButtonAktualizuj_ButtonClick(object sender, EventArgs e)
        {
            OnAktualizuj();
        }

        private void operationButtonZamknij_ButtonClick(object sender, EventArgs e)
        {
            OnZamknij();
        }
        #endregion

        #region User event's

        public void OnZamknij()
        {
            // Value 1 marks a database that DoWork would update. If any row still has it, the user
            // must confirm before the whole application exits.
            if (CheckIfExistsItemWithCriteria(Convert.ToByte(1), "Diagnostyka"))
            {
                string message = "Istnieją bazy danych wymagające aktualizacji struktur programu." + Environment.NewLine + "Czy zakończyć działanie aplikacji?";
                string messageCaption = "Pytanie";
                // Answering No does nothing and leaves the control open.
                if (LogEx.Instance.ShowMessage(message, messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ApplicationLauncher.Instance.ApplicationExit();
                }
            }
            else
            {
                // With nothing left to update, only the hosting form is closed, not the
                // application.
                ParentForm.Close();
            }
        }

        public void OnAktualizuj()
        {
            // The same button starts the worker when it is idle and requests cancellation while it
            // runs. Its caption is switched to match.
            if (!backgroundWorker.IsBusy)
            {
                panelControlMainWait.Visible = true;
                // Closing is blocked while the worker runs. RunWorkerCompleted enables it again.
                operationButtonZamknij.Enabled = false;
                operationButtonAktualizuj.SetButtonText("Przerwij aktualizację");
                backgroundWorker.RunWorkerAsync();
            }
            else
            {
                waitControl.SetProgressText("Proszę czekać", string.Format("Anulowanie aktualizacji..."));
                waitControl.SetProgressPanelAnimation(true, true);
                // CancelAsync only sets CancellationPending. DoWork checks it after the config
                // update and after each row, so a database already being updated finishes its step
                // first.
                backgroundWorker.CancelAsync();
            }
        }
        #endregion

        #region User function's
        /// <summary>
        /// Runs on the worker thread. Grid changes are marshalled through gridControl.BeginInvoke
        /// and EndInvoke, so each wait blocks until the UI thread has run the delegate. All updates
        /// share connections in connections, and nothing is committed until the loop ends, so one
        /// failure or a cancel leaves every earlier database uncommitted.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                
                //tworzenie zmiennej i flagi błedu przy aktualizacji Struktur programu
                isDatabaseAktualizationFailed = false;
                // result carries the outcome of each step. A false value skips the remaining steps
                // and selects the dispose path instead of commit.
                bool result = true;
                // Passed unchanged as false to every update call below.
                bool change = false;
                
                #region aktualizacja SP
                // The config database connection is always entry 0 of connections.
                connections.Add(new DataBaseConnection(CommonDatabaseConnectionConfiguration.Instance));

                waitControl.SetProgressText("Proszę czekać", string.Format("Trwa aktualizacja bazy danych {0} na serwerze {1}", CommonDatabaseConnectionConfiguration.Instance.DatabaseName, CommonDatabaseConnectionConfiguration.Instance.ServerName));
                waitControl.SetProgressPanelAnimation(true, true);
                // The config database is updated first, on the connection added just above.
                // FindLast(_ => true) always returns the most recently added connection, so the
                // last entry in connections is the one in use.
                result = CommonLogicScriptCaller.Instance.UpdateConfigDatabase(connections.FindLast(_ => true).SqlConnectionProp, change, connections.FindLast(_ => true).SqlTransactionProp);
                isDatabaseAktualizationFailed = !result;
                #endregion

                #region anulowanie procesu aktualizacji
                // An early return skips both commit and dispose. RunWorkerCompleted then sees
                // Cancelled and disposes the connections through OnDatabaseAktualizationFailure.
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                #endregion

                MethodInvoker invoker;
                
                #region aktualizacja struktur BOK
                // If the config update failed, no row is touched and control falls through to the
                // dispose branch.
                if (result) {
                    // Enumerates the bound list on the worker thread and changes its items
                    // directly. Only the grid calls are marshalled to the UI thread.
                    foreach (DiagnosticsOnlineDataBase database in GetCurrentDataSource()) {
                        // invoker is null on every pass, so the ?? below always builds a new
                        // delegate bound to this iteration's database.
                        invoker = null;

                        // Only rows marked 1 are updated. Rows with 0, 2 or 100 are skipped but
                        // still pass the cancel check.
                        if (database.Diagnostyka == 1) {
                            // Value 100 shows the fourth image of the status combo while the row
                            // is in progress. The combo maps 0, 1, 2 and 100 to images 0 to 3.
                            database.Diagnostyka = 100; // tutaj ustawiona zostanie tymczasowa dana, aktualizacja battonem nastąpi
                            activeDatabase = database;
                            //to jest proces odświerzania tak zwanego GUI
                            IAsyncResult ar = gridControl.BeginInvoke(
                                invoker
                                ??
                                                                            (invoker =
                                                                             () =>
                                                                             {
                                                                                 gridView.BeginSelection();
                                                                                 gridView.FocusedRowHandle =
                                                                                     GetIndexByItemValue(
                                                                                         database.DiagnostykaID);
                                                                                 gridView.MakeRowVisible(
                                                                                     gridView.FocusedRowHandle);
                                                                                 gridView.RefreshData();
                                                                                 gridView.EndSelection();
                                                                             }));
                            // EndInvoke waits until the UI thread has focused and shown the row,
                            // so activeDatabase and the grid agree before the database work
                            // begins.
                            gridControl.EndInvoke(ar);
                        
                            // Each row gets its own connection, added last, so the FindLast calls
                            // below use it.
                            connections.Add(new DataBaseConnection(database.SerwerName, database.DataBaseName));
                            waitControl.SetProgressText("Proszę czekać", string.Format("Trwa aktualizacja bazy danych {0} na serwerze {1}", database.DataBaseName, database.SerwerName));
                            waitControl.SetProgressPanelAnimation(true, true);
                            result = CommonLogicScriptCaller.Instance.UpdateRalsavelDatabase(connections.FindLast(_ => true).SqlConnectionProp, change, connections.FindLast(_ => true).SqlTransactionProp);

                            // The Fakir and Kaper updates run only after the earlier steps
                            // succeeded, and only when the row reports a non-zero version for that
                            // program.
                            if (result) { if (database.FakirDbWer != 0) result = CommonLogicScriptCaller.Instance.UpdateFakirDatabase(connections.FindLast(_ => true).SqlConnectionProp, change, connections.FindLast(_ => true).SqlTransactionProp); }
                            if (result) { if (database.KaperDbWer != 0) result = CommonLogicScriptCaller.Instance.UpdateKaperDatabase(connections.FindLast(_ => true).SqlConnectionProp, change, connections.FindLast(_ => true).SqlTransactionProp);   }

                            #region jesli nastąpił problem przy aktualizwaniu Fakir-a, Kapera, lub SWM
                            if (!result)
                            {
                                isDatabaseAktualizationFailed = true;
                                // The row keeps status 100. The loop ends and every connection,
                                // including earlier successful ones, goes to the dispose branch
                                // below.
                                break;
                            }
                            #endregion
                            // The row shows success here before its transaction is committed. A
                            // later failure triggers a grid reload in
                            // OnDatabaseAktualizationFailure.
                            database.Diagnostyka = 2;
                            database.DiagnostykaInfo = "{Aktualizacja bazy danych przebiegła pomyślnie}";
                            gridControl.Invoke((MethodInvoker)(() => gridView.RefreshData()));
                        }

                        #region anulowanie procesu aktualizacji
                        if (backgroundWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        #endregion
                    }
                }
                #endregion
       
                #region jesli nastąpi aktualizacja to dokonaj komit-a, jesli nie to rollback
                // Example: rows A and B marked 1, and B's Fakir update fails. connections then
                // holds the config, A and B connections, and all three are disposed without any
                // commit.
                if (!result)
                {
                    foreach (DataBaseConnection connection in connections)
                        connection.Dispose();
                }
                else
                {
                    // Commits happen one connection at a time, in list order, starting with the
                    // config database.
                    foreach (DataBaseConnection connection in connections)
                        connection.Commit();
                }
                #endregion

                // Clearing means the failure handler run later from RunWorkerCompleted finds no
                // connections left to dispose.
                connections.Clear();
            }
            catch (Exception ex)
            {
                // Called on the worker thread. It disposes whatever is in connections, then reloads
                // the grid through Invoke.
                OnDatabaseAktualizationFailure();
                // Because the exception is caught here, RunWorkerCompleted sees neither Cancelled
                // nor an error and takes the failure branch through isDatabaseAktualizationFailed.
                LogEx.Instance.ShowMessage(ex.Message);
                Log.WriteError(ex);
            }
        }

        /// <summary>
        /// metoda wykonywana jak nastapi blad, timeout, lub przerwanie
        /// </summary>
        private void OnDatabaseAktualizationFailure()
        {
            // Called from DoWork's catch block on the worker thread, and from RunWorkerCompleted
            // on the UI thread. In the second case after a caught exception the list is already
            // empty, so only the reload repeats.
            foreach (DataBaseConnection connection in this.connections)
                connection.Dispose();

            connections.Clear();

            isDatabaseAktualizationFailed = true;
            // Invoke runs the reload on the UI thread and blocks until it finishes. When the
            // caller is already on the UI thread, the delegate runs directly.
            gridControl.Invoke((MethodInvoker)delegate {
                gridView.BeginSelection();
                // Refills the existing list from freshly prepared items, which replaces the
                // statuses the worker set, such as 2 or 100.
                RefreshDataSource();
                gridView.RefreshData();
                gridView.EndSelection();
            });
        }
     
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled is true only when DoWork set e.Cancel and returned before committing, so
            // the connections are still open here.
            if (e.Cancelled)
            {
                waitControl.SetProgressText("Informacja z procesu aktualizacji", "Aktualizacja została przerwana");
                waitControl.SetProgressPanelAnimation(true, false); 

                OnDatabaseAktualizationFailure();
            }
            else
            {
                // Set false at the start of DoWork. It becomes true when the config update fails,
                // when a row update fails, or when an exception is caught.
                if (!isDatabaseAktualizationFailed)
                {
                    waitControl.SetProgressText("Informacja z procesu aktualizacji", "Aktualizacja baz danych przebiegła pomyślnie");
                    waitControl.SetProgressPanelAnimation(true, false);
                }
                else
                {
                    waitControl.SetProgressText("Informacja z procesu aktualizacji","Operacja została przerwana."); 
                    waitControl.SetProgressPanelAnimation(true, false);

                    OnDatabaseAktualizationFailure();
                }
            }

            // These resets run on every outcome and return the buttons to their idle state.
            operationButtonZamknij.Enabled = true;
            operationButtonAktualizuj.SetButtonText("Uruchom aktualizację");
            // Cleared only after the worker has stopped, so the focus handler stops pinning the
            // grid to that row.
            activeDatabase = null;
            // Rebuilds the info panel for the row focused after the possible reload.
            SetControlInfoText();
        }

        #endregion

        private void operationButtonAktualizuj_Load(object sender, EventArgs e)
        {
        }
   
    }
}
