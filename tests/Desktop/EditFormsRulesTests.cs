/*
 * Drives the schedule item edit form and the user-online details control without showing them.
 * Editor values are set by control name, keys go to the form's OnKeyDown through Dialogs.Press,
 * and messages go to an AnsweringLogEx created first. One test checks that validation messages
 * stop a save. Another saves a weekly task in the configuration database and reopens it to check
 * the values come back. The last checks the e-mail and NIP rules of a user.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.Tests.DataAccess;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Desktop
{
    /// <summary>
    /// Rules of the desktop program's edit forms, checked before anything reaches the database.
    /// </summary>
    public class EditFormsRulesTests
    {
        [Fact]
        public void ScheduleItemRefusesAWeeklyTaskWithoutAWeekday()
        {
            // Creating the log registers it as LogEx.Instance before the form exists, so the
            // form's messages land in log.Messages.
            var log = new AnsweringLogEx();
            var context = new MainControlsContext { SftpFirmID = 7, Prgkod = 1, ServerName = "srv", DatabaseName = "db", FirmName = "Firma" };
            using (var form = new ScheduleItemEditForm(null, context))
            {
                // Only program 3 transfers chosen document types; for the others that tab is gone.
                Assert.Equal(2, Dialogs.Get<XtraTabControl>(form, "xtraTabControl_pozycjiHarmonogramu").TabPages.Count);

                // On the empty form, F10 reports the missing name first, so the name is checked
                // before the weekday.
                Dialogs.Press(form, Keys.F10);
                Assert.Equal("Wprowadź proszę nazwę zadania.", log.Messages.Last());

                Dialogs.Get<TextEdit>(form, "textEdit_nazwaZadania").EditValue = "Wysyłka co tydzień";
                Dialogs.Get<RadioGroup>(form, "radioGroup_rodzajHarmonogramu").EditValue = 1;
                Dialogs.Get<RadioGroup>(form, "radioGroup_Czestotliwosc").EditValue = 1;
                // Choosing weekly enables the weekdays and clears the run time.
                Assert.True(Dialogs.Get<CheckEdit>(form, "checkEdit_Poniedzialek").Enabled);
                // The run time is set after the frequency because choosing weekly clears it.
                Dialogs.Get<TimeEdit>(form, "timeEdit_GodzinaJedenRaz").EditValue = new DateTime(2026, 1, 1, 6, 30, 0);

                Dialogs.Press(form, Keys.F10);

                Assert.Equal("Wybierz proszę dzień tygodnia wykonywania zadanie.", log.Messages.Last());
                // DialogResult stays None, so the form is still open and nothing was saved.
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        /// <summary>
        /// Against the SQL Server stand-in that tests/run starts ("localhost"): the configuration
        /// database is created (or completed) first, as the "Baza konfiguracji" dialog does.
        /// </summary>
        [Fact]
        public void ScheduleItemSavesAWeeklyTaskAndLoadsItBackForEditing()
        {
            // The log is created only so that it registers itself; its messages are not checked.
            new AnsweringLogEx();
            ConfigurationDatabaseTests.PrepareConfigurationDatabase();
            var context = new MainControlsContext { SftpFirmID = 4711, Prgkod = 1, ServerName = "localhost", DatabaseName = "db", FirmName = "Firma" };

            int? scheduleItemID;
            using (var form = new ScheduleItemEditForm(null, context))
            {
                Dialogs.Get<TextEdit>(form, "textEdit_nazwaZadania").EditValue = "Co tydzień " + Guid.NewGuid();
                Dialogs.Get<RadioGroup>(form, "radioGroup_rodzajHarmonogramu").EditValue = 1;
                Dialogs.Get<RadioGroup>(form, "radioGroup_Czestotliwosc").EditValue = 1;
                Dialogs.Get<CheckEdit>(form, "checkEdit_Poniedzialek").Checked = true;
                Dialogs.Get<CheckEdit>(form, "checkEdit_piatek").Checked = true;
                Dialogs.Get<TimeEdit>(form, "timeEdit_GodzinaJedenRaz").EditValue = new DateTime(2026, 1, 1, 6, 30, 0);

                Dialogs.Press(form, Keys.F10);

                // OK means the save succeeded; ScheduleItemID is read while the form still exists.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                scheduleItemID = form.ScheduleItemID;
            }

            DataRow row = ScheduleLogicScriptCaller.Instance.PobierzZadanie(scheduleItemID).Rows[0];
            // A radio group value of 1 is stored as ID 2 for both schedule type and frequency, and
            // the day flags are stored as Monday 1, Tuesday 0 and Friday 1.
            Assert.Equal(new[] { 2, 2, 1, 0, 1 }, new[] { "ID_RODZAJU_HARMONOGRAMU", "ID_CZESTOTLIWOSCI_HARMONOGRAMU", "URUCHOM_W_PONIEDZIALEK", "URUCHOM_W_WTOREK", "URUCHOM_W_PIATEK" }.Select(c => Convert.ToInt32(row[c])));

            // Passing the saved ID opens the form for editing, with the stored values loaded into
            // the editors.
            using (var form = new ScheduleItemEditForm(scheduleItemID, context))
            {
                Assert.Equal(1, Dialogs.Get<RadioGroup>(form, "radioGroup_Czestotliwosc").EditValue);
                Assert.True(Dialogs.Get<CheckEdit>(form, "checkEdit_Poniedzialek").Checked);
                Assert.False(Dialogs.Get<CheckEdit>(form, "checkEdit_wtorek").Checked);
                // Only the time of day is compared; the date part of the loaded value is not
                // checked.
                Assert.Equal(new TimeSpan(6, 30, 0), ((DateTime)Dialogs.Get<TimeEdit>(form, "timeEdit_GodzinaJedenRaz").EditValue).TimeOfDay);
            }
        }

        [Fact]
        public void UserOnlineDetailsRefuseAnEmptyEmailAndAShareholderWithoutNip()
        {
            new AnsweringLogEx();
            using (var control = new UserOnlineDetailsControl())
            {
                // An empty e-mail fails both ValidateChildren and DoSave.
                control.UserOnline = new UserOnline { EmailAddress = "", Name = "Jan Kowalski" };
                Assert.False(control.ValidateChildren());
                Assert.False(control.DoSave());

                control.UserOnline = new UserOnline { EmailAddress = "jan@example.com", Name = "Jan Kowalski" };
                Assert.True(control.ValidateChildren());

                // A shareholder flag without a NIP fails validation; once a NIP is given,
                // validation passes and the flag keeps the value 1.
                control.UserOnline = new UserOnline { EmailAddress = "jan@example.com", Name = "Jan Kowalski", Udzialowiec = 1 };
                Assert.False(control.ValidateChildren());

                control.UserOnline = new UserOnline { EmailAddress = "jan@example.com", Name = "Jan Kowalski", Udzialowiec = 1, Nip = "1234563218" };
                Assert.True(control.ValidateChildren());
                Assert.Equal(1, control.UserOnline.Udzialowiec);
            }
        }
    }
}
