/*
 * Drives the schedule item edit form and the schedule list view in process against a prepared
 * configuration database and sample client database. The constructor saves a server and an SFTP
 * firm configuration and builds the MainControlsContext that every form and view here is opened
 * with. Tests find controls by name, set their values and press F10 to save. Each check that fails
 * is read back as the last entry of the log's Messages, and each save is read back from the
 * database and compared column by column. Yes/no questions are steered by setting the log's Answer
 * before the key that asks them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.Tests.DataAccess;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Desktop
{
    /// <summary>
    /// The "Harmonogram" view and the schedule item form for an SFTP configuration (firm 1 of the sample client
    /// database, program WF-Mag, direction Wysyłka) on the SQL Server stand-in ("localhost").
    /// </summary>
    public class ScheduleTests
    {
        /// <summary>
        /// Created with the test instance, so each test has its own Messages; tests compare only
        /// the last entry and set Answer before a question is asked.
        /// </summary>
        readonly AnsweringLogEx log = new AnsweringLogEx();
        /// <summary>
        /// Built once per test in the constructor; every form and view below reads its server,
        /// firm, database and program code from it.
        /// </summary>
        readonly MainControlsContext context;

        public ScheduleTests()
        {
            // Called first, before the two saves below write a server and a firm configuration
            // through the configuration callers.
            ConfigurationDatabaseTests.PrepareConfigurationDatabase();
            // The sample client database with the program's procedures, as reading its firms leaves it.
            FirmAndUserOnlineLogicScriptCaller.Instance.SelectFirmsForFirmsOnline(ClientDatabaseTests.PrepareSampleDatabase(), 3);
            // The returned ID is nullable and is passed on as is, both to the firm configuration
            // and to the context.
            int? serverID = ServerLogicScriptCaller.Instance.ZapiszSerwerBazyDanych(new ServerItem { ServerName = "localhost", UseCommonAuthentication = true, DataTransferDirectionName = "Wysyłka" });
            int? sftpFirmID = SaveSampleFirmConfiguration(serverID);
            // The database name, firm ID and firm name repeat the values saved at the firm
            // configuration, and ServerName and the direction repeat the server saved above.
            context = new MainControlsContext { ServerID = serverID, ServerName = "localhost", DataTransferDirectionName = "Wysyłka", SftpFirmID = sftpFirmID,
                DatabaseName = "RALSAVEL_DEMO", FirmName = "Przykładowa Firma Handlowa Sp. z o.o.", FirmID = 1m, Prgkod = 3 };
        }

        /// <summary>The SFTP configuration of firm 1 of the sample client database (program WF-Mag) on the SFTP stand-in.</summary>
        internal static int? SaveSampleFirmConfiguration(int? serverID)
        {
            // Arguments are positional; being internal static, this can also be called from other
            // test classes of the assembly without an instance.
            return FirmSFTPLogicScriptCaller.Instance.ZapiszFirmeSFTP(serverID, null, "127.0.0.1/wymiana", 2222, "ralsavel", "ralsavel-sftp", "RALSAVEL_DEMO", 0,
                "ul. Prosta 1", "00-001", "Warszawa", "klient@example.com", 1m, "Przykładowa Firma Handlowa Sp. z o.o.", "5260000001", 1, 0, 1, 3, 0);
        }

        static T Get<T>(Control form, string name) where T : Control { return Dialogs.Get<T>(form, name); }

        /// <summary>A new form's task: named, with the purchase/sales register (program 3 transfers something).</summary>
        ScheduleItemEditForm NewForm(string name)
        {
            // A null ID opens the form for a new task; the editing tests pass a saved
            // ScheduleItemID instead to load that task.
            var form = new ScheduleItemEditForm(null, context);
            Get<TextEdit>(form, "textEdit_nazwaZadania").EditValue = name;
            // Without a document type chosen, F10 stops at the message asking for document types,
            // as the document type test shows, so every form from here starts with this box
            // checked.
            Get<CheckEdit>(form, "checkEdit_Kupy").Checked = true;
            return form;
        }

        static DataRow Saved(ScheduleItemEditForm form)
        {
            // An OK result is what shows the save succeeded; ScheduleItemID is read only after it.
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // Rows[0] expects the task to be found; an empty table throws here rather than
            // comparing.
            return ScheduleLogicScriptCaller.Instance.PobierzZadanie(form.ScheduleItemID).Rows[0];
        }

        /// <summary>
        /// Convert.ToInt32 on a DBNull cell throws InvalidCastException, so a column the save left
        /// empty fails the test.
        /// </summary>
        static int[] Values(DataRow row, params string[] columns) { return columns.Select(c => Convert.ToInt32(row[c])).ToArray(); }

        /// <summary>
        /// The three code columns checked for every kind; the tests append the columns specific to
        /// each kind.
        /// </summary>
        static readonly string[] Codes = { "ID_RODZAJU_HARMONOGRAMU", "ID_CZESTOTLIWOSCI_HARMONOGRAMU", "ID_CZESTOTLIWOSCI_DZIENNEJ_HARMONOGRAMU" };

        [Fact]
        public void EachScheduleKindIsCheckedAndSavedWithItsCodes()
        {
            // The kind radio groups are left untouched, so the default kind is saved; the editing
            // test shows it as kind 0 when loaded.
            using (var form = NewForm("Jednorazowo"))
            {
                // Clearing the date makes the first F10 fail its check, leaving the form open for
                // the second try.
                Get<DateEdit>(form, "dateEdit_DataJedenRaz").EditValue = null;
                Dialogs.Press(form, Keys.F10);
                Assert.Equal("Ustaw proszę datę dla jednokrotnego uruchomienia.", log.Messages.Last());
                Get<DateEdit>(form, "dateEdit_DataJedenRaz").EditValue = DateTime.Today.AddDays(1);
                Dialogs.Press(form, Keys.F10);
                // One-time saves codes 1, 4, 3.
                Assert.Equal(new[] { 1, 4, 3 }, Values(Saved(form), Codes));
            }
            using (var form = NewForm("Codziennie o godzinie"))
            {
                // Radio values are indexes that differ from the stored codes: kind 1 saves code 2
                // and frequency 0 saves code 1, as asserted below.
                Get<RadioGroup>(form, "radioGroup_rodzajHarmonogramu").EditValue = 1;
                Get<RadioGroup>(form, "radioGroup_Czestotliwosc").EditValue = 0;
                Get<RadioGroup>(form, "radioGroup_czestotliwoscDzienna").EditValue = 0;
                Get<TimeEdit>(form, "timeEdit_GodzinaJedenRaz").EditValue = DateTime.Today.AddHours(7);
                Dialogs.Press(form, Keys.F10);
                // Recurring, daily, once at a time: codes 2, 1, 1.
                Assert.Equal(new[] { 2, 1, 1 }, Values(Saved(form), Codes));
            }
            using (var form = NewForm("Co 3 godziny"))
            {
                Get<RadioGroup>(form, "radioGroup_rodzajHarmonogramu").EditValue = 1;
                Get<RadioGroup>(form, "radioGroup_Czestotliwosc").EditValue = 0;
                Get<RadioGroup>(form, "radioGroup_czestotliwoscDzienna").EditValue = 1;
                Get<TimeEdit>(form, "timeEdit_dzienneCoInterwalGodzinaPoczatku").EditValue = DateTime.Today.AddHours(8);
                Get<TimeEdit>(form, "timeEdit_dzienneCoInterwalGodzinaKonca").EditValue = DateTime.Today.AddHours(17);
                // An interval of 0 is refused; on a new form the message asks to choose the
                // interval.
                Get<NumericUpDown>(form, "numericUpDown_CoTyleGodzinDziennieCoInterwal").Value = 0;
                Dialogs.Press(form, Keys.F10);
                Assert.Equal("Wybierz proszę interwał co ile godzin ma być wykonywane zadanie.", log.Messages.Last());
                Get<NumericUpDown>(form, "numericUpDown_CoTyleGodzinDziennieCoInterwal").Value = 3;
                Dialogs.Press(form, Keys.F10);
                // Daily frequency index 1 saves code 2, and the chosen 3 hours lands in
                // WYKONAJ_CO_TYLE_GODZIN.
                Assert.Equal(new[] { 2, 1, 2, 3 }, Values(Saved(form), Codes.Concat(new[] { "WYKONAJ_CO_TYLE_GODZIN" }).ToArray()));
            }
            using (var form = NewForm("Piętnastego"))
            {
                Get<RadioGroup>(form, "radioGroup_rodzajHarmonogramu").EditValue = 1;
                // Frequency index 2 saves code 3; with neither a week nor a day number chosen, F10
                // is refused.
                Get<RadioGroup>(form, "radioGroup_Czestotliwosc").EditValue = 2;
                Dialogs.Press(form, Keys.F10);
                Assert.Equal("Wybierz proszę tydzień miesiąca wykonywania zadanie lub numer dnia w miesiącu.", log.Messages.Last());
                // A day number replaces a chosen week and weekday; its run time stays editable.
                Get<CheckEdit>(form, "checkEdit_pierwszyTydzien").Checked = true;
                Get<CheckEdit>(form, "checkEdit_Poniedzialek").Checked = true;
                Get<NumericUpDown>(form, "numericUpDown_numerDniaWMiesiacu").Value = 15;
                // The run time is still enabled after a day number has been entered.
                Assert.True(Get<TimeEdit>(form, "timeEdit_GodzinaJedenRaz").Enabled);
                Dialogs.Press(form, Keys.F10);
                // With both a week and a day number set, the save still succeeds, storing day 15;
                // the third code is 3, the same as in the weekday case below.
                Assert.Equal(new[] { 2, 3, 3, 15 }, Values(Saved(form), Codes.Concat(new[] { "NUMER_DNIA_W_MIESIACU" }).ToArray()));
            }
            using (var form = NewForm("W pierwszy poniedziałek"))
            {
                Get<RadioGroup>(form, "radioGroup_rodzajHarmonogramu").EditValue = 1;
                Get<RadioGroup>(form, "radioGroup_Czestotliwosc").EditValue = 2;
                Get<CheckEdit>(form, "checkEdit_pierwszyTydzien").Checked = true;
                // A chosen week without a weekday is refused with its own message.
                Dialogs.Press(form, Keys.F10);
                Assert.Equal("Wybierz proszę dzień tygodnia wykonywania zadanie.", log.Messages.Last());
                Get<CheckEdit>(form, "checkEdit_Poniedzialek").Checked = true;
                Get<TimeEdit>(form, "timeEdit_GodzinaJedenRaz").EditValue = DateTime.Today.AddHours(6);
                Dialogs.Press(form, Keys.F10);
                // The first-week flag and Monday are saved as 1, and an unchecked Tuesday is saved
                // as 0.
                Assert.Equal(new[] { 2, 3, 3, 1, 1, 0 }, Values(Saved(form), Codes.Concat(new[] { "CZY_W_PIERWSZY_TYDZIEN", "URUCHOM_W_PONIEDZIALEK", "URUCHOM_W_WTOREK" }).ToArray()));
            }
        }

        [Fact]
        public void EditingChangesTheKindAfterTheEditChecksAndLoadsItBack()
        {
            int? scheduleItemID;
            using (var form = NewForm("Najpierw jednorazowo"))
            {
                // Only the name and the register are set, so the default one-time kind is saved.
                Dialogs.Press(form, Keys.F10);
                // The ID is kept after the form is disposed so that the next forms can reopen the
                // same task.
                scheduleItemID = form.ScheduleItemID;
            }
            using (var form = new ScheduleItemEditForm(scheduleItemID, context))
            {
                // The loaded one-time task shows kind index 0.
                Assert.Equal(0, Get<RadioGroup>(form, "radioGroup_rodzajHarmonogramu").EditValue);
                Get<RadioGroup>(form, "radioGroup_rodzajHarmonogramu").EditValue = 1;
                Get<RadioGroup>(form, "radioGroup_Czestotliwosc").EditValue = 0;
                Get<RadioGroup>(form, "radioGroup_czestotliwoscDzienna").EditValue = 1;
                Get<TimeEdit>(form, "timeEdit_dzienneCoInterwalGodzinaPoczatku").EditValue = DateTime.Today.AddHours(8);
                Get<TimeEdit>(form, "timeEdit_dzienneCoInterwalGodzinaKonca").EditValue = DateTime.Today.AddHours(16);
                Get<NumericUpDown>(form, "numericUpDown_CoTyleGodzinDziennieCoInterwal").Value = 0;
                Dialogs.Press(form, Keys.F10);
                // For the same 0 interval, the edit path gives a different message from the
                // new-form check in the first test.
                Assert.Equal("Interwał godzin musi być większy od 0 w zadaniach cyklicznych.", log.Messages.Last());
                Get<NumericUpDown>(form, "numericUpDown_CoTyleGodzinDziennieCoInterwal").Value = 4;
                Dialogs.Press(form, Keys.F10);
                // After editing, the task carries the recurring codes in place of the one-time
                // ones, with the same layout as a new task.
                Assert.Equal(new[] { 2, 1, 2, 4 }, Values(Saved(form), Codes.Concat(new[] { "WYKONAJ_CO_TYLE_GODZIN" }).ToArray()));
            }
            using (var form = new ScheduleItemEditForm(scheduleItemID, context))
            {
                // A third form checks that the edited values load back into the controls.
                Assert.Equal(1, Get<RadioGroup>(form, "radioGroup_czestotliwoscDzienna").EditValue);
                Assert.Equal(4, Get<NumericUpDown>(form, "numericUpDown_CoTyleGodzinDziennieCoInterwal").Value);
            }
        }

        /// <summary>
        /// Selects the row of the signature in one document list (DoWyboru: to choose from, Wybrane: assigned).
        /// </summary>
        static void Select(UserControlTypyDokumentow types, string list, string signature)
        {
            // Single expects exactly one grid inside the browser control, and its rows are
            // Dokument objects.
            var view = (GridView)Dialogs.All<GridControl>(Get<DokumentBrowserControl>(types, "dokumentBrowserControl" + list)).Single().MainView;
            // Single throws when the signature is missing from the list or appears more than once.
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => ((Dokument)view.GetRow(i)).Sygnatura == signature);
        }

        /// <summary>A shortcut of the assign buttons (Ctrl+Right assigns the selected, Ctrl+Shift+Right all, Ctrl+Left unassigns).</summary>
        static void Press(UserControlTypyDokumentow types, Keys keys)
        {
            // HandleOnKeyDown returns whether the shortcut was handled; asserting it makes an
            // ignored key fail here instead of later.
            Assert.True(Get<DragDropButtonsControl>(types, "dragDropButtonsControl").HandleOnKeyDown(new KeyEventArgs(keys)));
        }

        static string[] Signatures(UserControlTypyDokumentow types, string list)
        {
            // Sorted so that the comparisons do not depend on the grid's order.
            return Get<DokumentBrowserControl>(types, "dokumentBrowserControl" + list).GetCurrentDataSource().Select(d => d.Sygnatura).OrderBy(s => s).ToArray();
        }

        /// <summary>A drop on the assigned list of what its other list's grid drags out (the selected rows).</summary>
        static void DragToAssigned(UserControlTypyDokumentow types)
        {
            var source = Get<DokumentBrowserControl>(types, "dokumentBrowserControlDoWyboru");
            // The base class is generic; GetGenericTypeDefinition throws if it is not.
            Type droppable = typeof(DokumentBrowserControl).BaseType;
            // A nested type of a generic class is itself a definition over the outer type's
            // parameters, so it is closed with the same type arguments as the base class.
            Type dataType = droppable.GetGenericTypeDefinition().GetNestedType("DragDropData", BindingFlags.NonPublic).MakeGenericType(droppable.GetGenericArguments());
            object data = Activator.CreateInstance(dataType);
            dataType.GetField("Source").SetValue(data, source);
            // The items are the selected rows of the to-choose list, so a Select call must come
            // first.
            dataType.GetField("Items").SetValue(data, source.GetSelectedRowsData());
            var target = Dialogs.All<GridControl>(Get<DokumentBrowserControl>(types, "dokumentBrowserControlWybrane")).Single();
            // Move is the only allowed effect, and the effect starts at None, so a drop that is
            // not accepted stays at None.
            var drag = new DragEventArgs(new DataObject(data), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
            // The protected Control handlers are called in drag order with the same arguments:
            // OnDragOver decides the effect and OnDragDrop acts on it.
            foreach (string handler in new[] { "OnDragOver", "OnDragDrop" })
                typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { drag });
            // Move here shows that the assigned grid accepted the dragged data.
            Assert.Equal(DragDropEffects.Move, drag.Effect);
        }

        [Fact]
        public void DocumentTypesAreAssignedByButtonsOrDraggedAndSavedWithTheTask()
        {
            int? scheduleItemID;
            using (var form = new ScheduleItemEditForm(null, context))
            {
                // The form is opened without NewForm, so no document type is assigned yet.
                Assert.Equal(3, Get<XtraTabControl>(form, "xtraTabControl_pozycjiHarmonogramu").TabPages.Count);
                Get<TextEdit>(form, "textEdit_nazwaZadania").EditValue = "Wybrane dokumenty";
                Dialogs.Press(form, Keys.F10);
                // With no type assigned, the save is refused and the form stays open.
                Assert.Equal("Wybierz proszę rodzaje dokumentów które będą transferowane.", log.Messages.Last());

                var trade = Get<UserControlTypyDokumentow>(form, "userControlTypyDokumentow_DokumentyHandlowe");
                Assert.Equal(new[] { "FV", "PA" }, Signatures(trade, "DoWyboru"));
                Select(trade, "DoWyboru", "FV");
                // Ctrl+Right moves only the selected FV; PA stays to choose.
                Press(trade, Keys.Control | Keys.Right);
                Assert.Equal(new[] { "FV" }, Signatures(trade, "Wybrane"));

                var stock = Get<UserControlTypyDokumentow>(form, "userControlTypyDokumentowDokumentyMagazynowe");
                // Ctrl+Shift+Right assigns every stock type; unassigning PZ then leaves WZ alone.
                Press(stock, Keys.Control | Keys.Shift | Keys.Right);
                Select(stock, "Wybrane", "PZ");
                Press(stock, Keys.Control | Keys.Left);
                Assert.Equal(new[] { "WZ" }, Signatures(stock, "Wybrane"));

                var financial = Get<UserControlTypyDokumentow>(form, "userControlTypyDokumentowDokumentyFinansowe");
                Select(financial, "DoWyboru", "KW");
                // Dragging KW leaves KP as the only financial type to choose.
                DragToAssigned(financial);
                Assert.Equal(new[] { "KP" }, Signatures(financial, "DoWyboru"));

                Dialogs.Press(form, Keys.F10);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                scheduleItemID = form.ScheduleItemID;
            }

            var caller = ScheduleLogicScriptCaller.Instance;
            // The array order is trade, financial, stock, so each list must return exactly one
            // row, matching FV, KW and WZ.
            Assert.Equal(new object[] { "FV", "KW", "WZ" }, new[] { caller.PobierzListeTypowDokumentowHandlowychTransferowanych(scheduleItemID),
                caller.PobierzListeTypowDokumentowFinansowychTransferowanych(scheduleItemID), caller.PobierzListeTypowDokumentowMagazynowychTransferowanych(scheduleItemID) }
                .Select(t => t.Rows.Cast<DataRow>().Single()["Sygnatura"]));

            // Editing shows the assigned types apart from those still to choose.
            using (var form = new ScheduleItemEditForm(scheduleItemID, context))
            {
                var trade = Get<UserControlTypyDokumentow>(form, "userControlTypyDokumentow_DokumentyHandlowe");
                // Reopening splits the trade types again: FV assigned, PA still to choose.
                Assert.Equal(new[] { "PA" }, Signatures(trade, "DoWyboru"));
                Assert.Equal(new[] { "FV" }, Signatures(trade, "Wybrane"));
            }
        }

        static GridView Grid(ScheduleListPreviewControl view) { return (GridView)Dialogs.All<GridControl>(view).Single().MainView; }

        [Fact]
        public void ViewAddsEditsAfterTheQuestionRunsOnlyActiveTasksAndDeletesAfterTheQuestion()
        {
            using (var view = new ScheduleListPreviewControl())
            {
                // The grid starts empty, so there is no focused row and Edit is disabled.
                view.RefreshDataSource(context);
                Assert.Equal(0, Grid(view).RowCount);
                Assert.False(Get<OperationButton>(view, "operationButtonEdit").Enabled);

                // Add: an inactive one-time task, due tomorrow.
                Dialogs.While(() => view.HandleOnKeyDown(new KeyEventArgs(Keys.Insert)), form =>
                {
                    Get<TextEdit>(form, "textEdit_nazwaZadania").EditValue = "Nieaktywne";
                    Get<DateEdit>(form, "dateEdit_DataJedenRaz").EditValue = DateTime.Today.AddDays(1);
                    // Left inactive so that running it now is refused below.
                    Get<CheckEdit>(form, "checkEdit_zadanieAktywne").Checked = false;
                    Get<CheckEdit>(form, "checkEdit_Kupy").Checked = true;
                    Dialogs.Press(form, Keys.F10);
                });
                Assert.Equal(1, Grid(view).RowCount);
                Assert.Equal("Nazwa zadania", Grid(view).Columns["NAZWA_ZADANIA"].Caption);
                // The ID column is not in the grid, yet the row's data still carries ID_ZADANIA,
                // read from the focused DataRowView.
                Assert.Null(Grid(view).Columns["ID_ZADANIA"]);
                int? taskID = (int?)((DataRowView)Grid(view).GetFocusedRow())["ID_ZADANIA"];

                // Run now is refused for an inactive task.
                string refusal = null;
                // Ctrl+U runs the task now; the box's text is captured and the box is closed so
                // the key handler returns.
                Dialogs.While(() => view.HandleOnKeyDown(new KeyEventArgs(Keys.Control | Keys.U)), box => { refusal = Dialogs.MessageBoxText(box); box.Close(); });
                Assert.Equal("Nie można wykonać wysyłki dla nieaktywnego zadania.", refusal);

                // Edit: "No" to the question keeps the form open and the task as it was; "Yes" saves it.
                bool openAfterNo = false;
                Dialogs.While(() => view.HandleOnKeyDown(new KeyEventArgs(Keys.F2)), form =>
                {
                    Get<TextEdit>(form, "textEdit_nazwaZadania").EditValue = "Aktywne";
                    Get<CheckEdit>(form, "checkEdit_zadanieAktywne").Checked = true;
                    // With No, F10 leaves the form visible with no result, and the database still
                    // holds the old name; with Yes, the second F10 saves.
                    log.Answer = DialogResult.No;
                    Dialogs.Press(form, Keys.F10);
                    openAfterNo = form.Visible && form.DialogResult == DialogResult.None
                        && (string)ScheduleLogicScriptCaller.Instance.PobierzZadanie(taskID).Rows[0]["NAZWA_ZADANIA"] == "Nieaktywne";
                    log.Answer = DialogResult.Yes;
                    Dialogs.Press(form, Keys.F10);
                });
                Assert.True(openAfterNo);
                Assert.Equal("Czy chcesz zapisać zmiany w zadaniu harmonogramu?", log.Messages.Last());
                // The grid is refreshed after the edit, so the focused row shows the new name.
                Assert.Equal("Aktywne", Grid(view).GetRowCellValue(Grid(view).FocusedRowHandle, "NAZWA_ZADANIA"));

                // Run now marks an active task; the service's next planning takes it.
                string done = null;
                Dialogs.While(() => view.HandleOnKeyDown(new KeyEventArgs(Keys.Control | Keys.U)), box => { done = Dialogs.MessageBoxText(box); box.Close(); });
                Assert.Equal("Wysyłka dla wybranego zadania została wykonana.", done);
                // Planning for the server must succeed, after which the only confirmation for the
                // SFTP firm is this task.
                Assert.True(SFTPServiceAgentLogicScriptCaller.Instance.ZaplanujRealizacjeZadan(context.ServerID.Value));
                Assert.Equal(new[] { taskID }, SFTPServiceAgentLogicScriptCaller.Instance.PobierzPotwierdzeniaRealizacjiZadan(context.SftpFirmID)
                    .Rows.Cast<DataRow>().Select(r => (int?)Convert.ToInt32(r["ID_ZADANIA"])));

                // No to the delete question keeps the row; Yes removes it from the grid.
                log.Answer = DialogResult.No;
                view.HandleOnKeyDown(new KeyEventArgs(Keys.Delete));
                Assert.Equal("Czy chcesz usunąć zadanie z harmonogramu?", log.Messages.Last());
                Assert.Equal(1, Grid(view).RowCount);
                log.Answer = DialogResult.Yes;
                view.HandleOnKeyDown(new KeyEventArgs(Keys.Delete));
                Assert.Equal(0, Grid(view).RowCount);
            }
        }
    }
}
