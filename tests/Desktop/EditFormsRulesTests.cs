using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Desktop
{
    /// <summary>
    /// Rules of the desktop program's edit forms, checked before anything reaches the database.
    /// </summary>
    public class EditFormsRulesTests
    {
        /// <summary>
        /// Registers itself as LogEx.Instance and keeps the messages instead of showing them.
        /// </summary>
        class RecordingLogEx : LogEx
        {
            public readonly List<string> Messages = new List<string>();
            protected override void RegisterLogExInstances() { RegisterLogExInstanceStatic(this); }
            protected override DialogResult ShowMessage(LogExOutputType outputTypeLocal, string messageText, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                Messages.Add(messageText);
                return DialogResult.OK;
            }
        }

        class ScheduleForm : ScheduleItemEditForm
        {
            public ScheduleForm(int? scheduleItemID, MainControlsContext context) : base(scheduleItemID, context) { }
            public void Press(Keys keys) { OnKeyDown(new KeyEventArgs(keys)); }
            public T Get<T>(string name) where T : Control { return (T)Controls.Find(name, true).Single(); }
        }

        [Fact]
        public void ScheduleItemRefusesAWeeklyTaskWithoutAWeekday()
        {
            var log = new RecordingLogEx();
            var context = new MainControlsContext { SftpFirmID = 7, Prgkod = 1, ServerName = "srv", DatabaseName = "db", FirmName = "Firma" };
            using (var form = new ScheduleForm(null, context))
            {
                // Only program 3 transfers chosen document types; for the others that tab is gone.
                Assert.Equal(2, form.Get<XtraTabControl>("xtraTabControl_pozycjiHarmonogramu").TabPages.Count);

                form.Press(Keys.F10);
                Assert.Equal("Wprowadź proszę nazwę zadania.", log.Messages.Last());

                form.Get<TextEdit>("textEdit_nazwaZadania").EditValue = "Wysyłka co tydzień";
                form.Get<RadioGroup>("radioGroup_rodzajHarmonogramu").EditValue = 1;
                form.Get<RadioGroup>("radioGroup_Czestotliwosc").EditValue = 1;
                // Choosing weekly enables the weekdays and clears the run time.
                Assert.True(form.Get<CheckEdit>("checkEdit_Poniedzialek").Enabled);
                form.Get<TimeEdit>("timeEdit_GodzinaJedenRaz").EditValue = new DateTime(2026, 1, 1, 6, 30, 0);

                form.Press(Keys.F10);

                Assert.Equal("Wybierz proszę dzień tygodnia wykonywania zadanie.", log.Messages.Last());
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
            var log = new RecordingLogEx();
            CommonDatabaseConnectionConfiguration.Instance.SetServerName("localhost");
            Assert.True(CommonLogicScriptCaller.Instance.CreateConfigDatabase("localhost"), string.Join(" | ", log.Messages));
            var context = new MainControlsContext { SftpFirmID = 4711, Prgkod = 1, ServerName = "localhost", DatabaseName = "db", FirmName = "Firma" };

            int? scheduleItemID;
            using (var form = new ScheduleForm(null, context))
            {
                form.Get<TextEdit>("textEdit_nazwaZadania").EditValue = "Co tydzień " + Guid.NewGuid();
                form.Get<RadioGroup>("radioGroup_rodzajHarmonogramu").EditValue = 1;
                form.Get<RadioGroup>("radioGroup_Czestotliwosc").EditValue = 1;
                form.Get<CheckEdit>("checkEdit_Poniedzialek").Checked = true;
                form.Get<CheckEdit>("checkEdit_piatek").Checked = true;
                form.Get<TimeEdit>("timeEdit_GodzinaJedenRaz").EditValue = new DateTime(2026, 1, 1, 6, 30, 0);

                form.Press(Keys.F10);

                Assert.Equal(DialogResult.OK, form.DialogResult);
                scheduleItemID = form.ScheduleItemID;
            }

            DataRow row = ScheduleLogicScriptCaller.Instance.PobierzZadanie(scheduleItemID).Rows[0];
            Assert.Equal(new[] { 2, 2, 1, 0, 1 }, new[] { "ID_RODZAJU_HARMONOGRAMU", "ID_CZESTOTLIWOSCI_HARMONOGRAMU", "URUCHOM_W_PONIEDZIALEK", "URUCHOM_W_WTOREK", "URUCHOM_W_PIATEK" }.Select(c => Convert.ToInt32(row[c])));

            using (var form = new ScheduleForm(scheduleItemID, context))
            {
                Assert.Equal(1, form.Get<RadioGroup>("radioGroup_Czestotliwosc").EditValue);
                Assert.True(form.Get<CheckEdit>("checkEdit_Poniedzialek").Checked);
                Assert.False(form.Get<CheckEdit>("checkEdit_wtorek").Checked);
                Assert.Equal(new TimeSpan(6, 30, 0), ((DateTime)form.Get<TimeEdit>("timeEdit_GodzinaJedenRaz").EditValue).TimeOfDay);
            }
        }

        class AdditionalInfoForm : AdditionalInfoEditForm
        {
            public void Press(Keys keys) { OnKeyDown(new KeyEventArgs(keys)); }
        }

        [Fact]
        public void AdditionalInformationSavedByItsFormIsShownToTheClientPortalView()
        {
            var log = new RecordingLogEx();
            CommonDatabaseConnectionConfiguration.Instance.SetServerName("localhost");
            Assert.True(CommonLogicScriptCaller.Instance.CreateConfigDatabase("localhost"), string.Join(" | ", log.Messages));
            string text = "Biuro czynne do 16:00 " + Guid.NewGuid();

            using (var form = new AdditionalInfoForm())
            {
                form.SetMemoText(text);
                form.Press(Keys.F10);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            using (var view = new AdditionalInfoBrowserControl())
            {
                view.SetMemoText();
                Assert.Equal(text, view.GetMemoText());
            }
        }

        [Fact]
        public void UserOnlineDetailsRefuseAnEmptyEmailAndAShareholderWithoutNip()
        {
            new RecordingLogEx();
            using (var control = new UserOnlineDetailsControl())
            {
                control.UserOnline = new UserOnline { EmailAddress = "", Name = "Jan Kowalski" };
                Assert.False(control.ValidateChildren());
                Assert.False(control.DoSave());

                control.UserOnline = new UserOnline { EmailAddress = "jan@example.com", Name = "Jan Kowalski" };
                Assert.True(control.ValidateChildren());

                control.UserOnline = new UserOnline { EmailAddress = "jan@example.com", Name = "Jan Kowalski", Udzialowiec = 1 };
                Assert.False(control.ValidateChildren());

                control.UserOnline = new UserOnline { EmailAddress = "jan@example.com", Name = "Jan Kowalski", Udzialowiec = 1, Nip = "1234563218" };
                Assert.True(control.ValidateChildren());
                Assert.Equal(1, control.UserOnline.Udzialowiec);
            }
        }
    }
}
