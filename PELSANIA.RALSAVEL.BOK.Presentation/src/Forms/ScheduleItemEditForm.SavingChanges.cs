/*
 * Saves the edits made on the schedule-task form. After a Yes/No confirmation it validates the
 * inputs for the chosen schedule kind and frequency, then makes one ModyfikujZadanie call on
 * ScheduleLogicScriptCaller.Instance with every schedule parameter. The schedule-kind radio group
 * chooses between a one-time branch and a recurring branch. The recurring branch splits into daily
 * (at a set hour or every N hours), weekly, and monthly (by week of month or by day number). Each
 * branch fills the same locals, puts a time one hundred years ahead of now into fields it does not
 * use, and passes them in one fixed order with ScheduleItemID, the task name and
 * context.SftpFirmID. When ScheduleItemID has a value, ZapiszWybraneTypyDokumentowDoTransferu is
 * called afterwards.
 */
#region Using Directives

using System;
using PELSANIA.RALSAVEL.OMS.Common;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using DevExpress.XtraBars.Ribbon;
using PELSANIA.RALSAVEL.OMS.Presentation.Core;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.BOK.Presentation.Helpers;

#endregion

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    public partial class ScheduleItemEditForm : RibbonForm
    {
        #region Private Methods
        /// <summary>
        /// Returns -1 when the user declines or any check fails, otherwise retVal. Within each
        /// branch the checks run in a fixed order: task name first, then the branch's own fields,
        /// then the document-type rule. The user therefore sees one message per attempt, about the
        /// first problem found. At most one ModyfikujZadanie call runs per invocation.
        /// </summary>
        private int ZapiszZmianyWZadaniu()
        {
            // The confirmation comes before any check, so a user who answers Yes can still be
            // stopped by a message below. Answering No returns -1 without saving anything, so the
            // form stays open.
            if (LogEx.Instance.ShowMessage(
                        "Czy chcesz zapisać zmiany w zadaniu harmonogramu?",
                        "Zmiana w zadaniu",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question
                    ) == System.Windows.Forms.DialogResult.No)
                return -1;

            var retVal = 0;

            // Every schedule parameter starts with a default that the branches overwrite only
            // where they need to. No line below assigns frequencyInterval, recurrenceFactor,
            // monthInterval or option1 to option3, so every branch sends 1 for the first and 0 for
            // the rest.
            int scheduleKind = 0;
            // The DateTime locals have no initial value. C# definite assignment therefore makes
            // each branch set every one of them before its ModyfikujZadanie call, and a branch
            // that leaves one unset will not compile.
            DateTime oneTimeDate, oneTimeHour;
            int frequencyType = 0;
            Nullable<int> frequencyInterval = 1;
            int subdayType = 0;
            DateTime dailyHour;
            int hourInterval = 0;
            DateTime startHour, endHour;
            int recurrenceFactor = 0, monday = 0
                , tuesday = 0, wednesday = 0
                , thursday = 0, friday = 0
                , saturday = 0, sunday = 0
                , monthInterval = 0, dayOfMonth = 0;
            DateTime activeFrom, activeTo;
            // The active flag is read once, before any validation, and the same value reaches
            // whichever branch makes the call.
            bool isActive = checkEdit_zadanieAktywne.Checked;
            int option1 = 0, option2 = 0
                , option3 = 0, firstWeek = 0
                , secondWeek = 0, thirdWeek = 0
                , fourthWeek = 0, lastWeek = 0, kupy = 0;

            // The week flags are read here for every branch, not only the monthly one. Ticked week
            // boxes are therefore also sent for one-time, daily and weekly tasks, and for the
            // monthly day-number variant, which never resets them.
            if (checkEdit_pierwszyTydzien.Checked)
                firstWeek = 1;

            if (checkEdit_drugiTydzien.Checked)
                secondWeek = 1;

            if (checkEdit_trzeciTydzien.Checked)
                thirdWeek = 1;

            if (checkEdit_czwartyTydzien.Checked)
                fourthWeek = 1;

            if (checkEdit_ostatniTydzien.Checked)
                lastWeek = 1;

            // kupy is used twice: it is sent as the last parameter, and when checked it lets the
            // document-type rule pass even with all three document lists empty.
            if (checkEdit_Kupy.Checked)
                kupy = 1;

            // Shared title for every validation message below.
            string capt = "Uwaga";

            // sprawdzanie poprawności wprowadzonych danych

            if (textEdit_nazwaZadania.EditValue == null || textEdit_nazwaZadania.EditValue.ToString() == "")
            {
                // A null name and an empty string both count as missing; a name made only of
                // spaces passes this check and is sent as it is.
                LogEx.Instance.ShowMessage(
                    "Wprowadź proszę nazwę zadania.",
                    capt,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk
                );

                return -1;
            }
            else if (radioGroup_rodzajHarmonogramu.EditValue.ToString() == "0")
            {
                // The one-time branch runs when the schedule-kind group's value prints as "0". Its
                // date and its hour are required separately, each with its own message.
                if (dateEdit_DataJedenRaz.EditValue == null)
                {
                    LogEx.Instance.ShowMessage(
                        "Ustaw proszę datę dla jednokrotnego uruchomienia.",
                        capt,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk
                    );

                    return -1;
                }

                if (timeEdit_GodzinaJedenRaz.EditValue == null)
                {
                    LogEx.Instance.ShowMessage(
                        "Ustaw proszę godzinę dla jednokrotnego uruchomienia.",
                        capt,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk
                    );

                    return -1;
                }

                // This check applies only when context.Prgkod is SECURITY_KEY_CONTROL_CENTER. At least one of the three
                // document lists must be non-empty, or kupy must be checked. The same check is
                // repeated in every branch before its save.
                if (context.Prgkod == (short)EnumerationApplicationType.SECURITY_KEY_CONTROL_CENTER)
                {
                    if (userControlTypyDokumentow_DokumentyHandlowe.GetDokumentList().Count == 0
                        && userControlTypyDokumentowDokumentyFinansowe.GetDokumentList().Count == 0
                        && userControlTypyDokumentowDokumentyMagazynowe.GetDokumentList().Count == 0
                        && checkEdit_Kupy.Checked == false)
                    {
                        LogEx.Instance.ShowMessage(
                            "Wybierz proszę rodzaje dokumentów które będą transferowane.",
                            capt,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );

                        return -1;
                    }
                }

                // Both editor values are known to be non-null here because of the checks above.
                // dailyHour and startHour copy the one-time hour, so the same time reaches three
                // parameters of the call.
                oneTimeDate = Convert.ToDateTime(dateEdit_DataJedenRaz.EditValue);
                oneTimeHour = Convert.ToDateTime(timeEdit_GodzinaJedenRaz.EditValue);
                dailyHour = oneTimeHour;

                startHour = oneTimeHour;

                // The codes sent differ per branch as scheduleKind/frequencyType/subdayType: 1/4/3
                // here, 2/1/1 daily at an hour, 2/1/2 every N hours, 2/2/3 weekly, and 2/3/3 for
                // both monthly variants.
                scheduleKind = 1;
                frequencyType = 4;
                subdayType = 3;
                // Convert.ToDateTime turns a null object into DateTime.MinValue, and no check
                // above stops an empty start editor, so activeFrom can arrive as
                // DateTime.MinValue.
                activeFrom = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);

                // The end of the active period is kept only when it is set and later than 100
                // years before now; otherwise it becomes activeFrom plus 100 years. For example,
                // an empty end editor (null) or one holding DateTime.MinValue fails the test, so
                // with activeFrom at day D the task is sent as active until D plus 100 years.
                if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                    activeTo = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                else
                    activeTo = activeFrom.AddYears(100);
                // endHour and hourInterval have no role in the one-time branch, so they get a time
                // 100 years ahead and 0.
                endHour = DateTime.Now.AddYears(100);
                hourInterval = 0;

                // Arguments are positional and many share a type, so swapping two int or two
                // DateTime arguments still compiles. Keep this order identical in every branch's
                // call.
                ScheduleLogicScriptCaller.Instance.ModyfikujZadanie(
                    this.ScheduleItemID,
                    textEdit_nazwaZadania.EditValue.ToString(),
                    context.SftpFirmID
                    , scheduleKind, oneTimeDate, oneTimeHour, frequencyType, frequencyInterval, subdayType, dailyHour, hourInterval, startHour, endHour, recurrenceFactor, monday, tuesday, wednesday, thursday, friday, saturday, sunday, monthInterval, dayOfMonth, activeFrom, activeTo,
                    isActive, option1, option2, option3, firstWeek, secondWeek, thirdWeek, fourthWeek, lastWeek, kupy);
            }

            else if (radioGroup_rodzajHarmonogramu.EditValue.ToString() == "1")
            {
                // Cykliczny

                if (radioGroup_Czestotliwosc.EditValue == null)
                {
                    // A null frequency stops here. A value other than "0", "1" or "2" passes this
                    // check but matches no branch below, so no modification call is made, yet the
                    // method still reaches the final steps and returns 0.
                    LogEx.Instance.ShowMessage(
                        "Wybierz proszę częstotliwość dla której zadanie zostanie wykonane.",
                        capt,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk
                    );

                    return -1;
                }

                if (radioGroup_Czestotliwosc.EditValue.ToString() == "0")
                {
                    // dzienna

                    if (radioGroup_czestotliwoscDzienna.EditValue == null)
                    {
                        // A null daily sub-choice stops here. A value other than "0" or "1" skips
                        // both daily branches and so skips the modification call, as with an
                        // unknown frequency.
                        LogEx.Instance.ShowMessage(
                            "Wybierz proszę częstotliwość dzienną dla której zadanie zostanie wykonane.",
                            capt,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );

                        return -1;
                    }

                    if (radioGroup_czestotliwoscDzienna.EditValue.ToString() == "0")
                    {
                        // w określonym czasie

                        if (timeEdit_GodzinaJedenRaz.EditValue == null || timeEdit_GodzinaJedenRaz.EditValue.ToString() == "")
                        {
                            // The daily-at-an-hour branch reads the same hour editor as the
                            // one-time, weekly and monthly branches; unlike the one-time branch,
                            // it also treats an empty string as missing.
                            LogEx.Instance.ShowMessage(
                                "Wybierz proszę godzinę dla której zadanie zostanie wykonane.",
                                capt,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk
                            );

                            return -1;
                        }

                        if (context.Prgkod == (short)EnumerationApplicationType.SECURITY_KEY_CONTROL_CENTER)
                        {
                            if (userControlTypyDokumentow_DokumentyHandlowe.GetDokumentList().Count == 0
                            && userControlTypyDokumentowDokumentyFinansowe.GetDokumentList().Count == 0
                            && userControlTypyDokumentowDokumentyMagazynowe.GetDokumentList().Count == 0
                            && checkEdit_Kupy.Checked == false)
                            {
                                LogEx.Instance.ShowMessage(
                                    "Wybierz proszę rodzaje dokumentów które będą transferowane.",
                                    capt,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk
                                );

                                return -1;
                            }
                        }

                        // Only dailyHour carries the chosen time here. oneTimeDate, oneTimeHour,
                        // startHour and endHour get the far-future value because this variant does
                        // not use them.
                        dailyHour = Convert.ToDateTime(timeEdit_GodzinaJedenRaz.EditValue);
                        scheduleKind = 2;
                        frequencyType = 1;
                        subdayType = 1;
                        activeFrom = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);

                        if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                            activeTo = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                        else
                            activeTo = activeFrom.AddYears(100);
                        // DateTime.Now is read separately on each of these lines, so the
                        // far-future values can differ by a few ticks from one another.
                        oneTimeDate = DateTime.Now.AddYears(100);
                        oneTimeHour = DateTime.Now.AddYears(100);
                        startHour = DateTime.Now.AddYears(100);
                        endHour = DateTime.Now.AddYears(100);
                        hourInterval = 0;

                        ScheduleLogicScriptCaller.Instance.ModyfikujZadanie(
                            this.ScheduleItemID,
                            textEdit_nazwaZadania.EditValue.ToString(),
                            context.SftpFirmID
                            , scheduleKind, oneTimeDate, oneTimeHour, frequencyType, frequencyInterval, subdayType, dailyHour, hourInterval, startHour, endHour, recurrenceFactor, monday, tuesday, wednesday,
                            thursday, friday, saturday, sunday, monthInterval, dayOfMonth, activeFrom, activeTo, isActive, option1, option2, option3, firstWeek, secondWeek,
                            thirdWeek, fourthWeek, lastWeek, kupy);
                    }
                    else if (radioGroup_czestotliwoscDzienna.EditValue.ToString() == "1")
                    {
                        // co X godzin

                        if (timeEdit_dzienneCoInterwalGodzinaPoczatku.EditValue == null || timeEdit_dzienneCoInterwalGodzinaPoczatku.EditValue.ToString() == "")
                        {
                            // The every-N-hours branch needs three inputs: a start hour, an end
                            // hour and a non-zero interval, checked in that order.
                            LogEx.Instance.ShowMessage(
                                "Wybierz proszę godzinę początku wykonywania zadanie.",
                                capt,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk
                            );

                            return -1;
                        }

                        if (timeEdit_dzienneCoInterwalGodzinaKonca.EditValue == null || timeEdit_dzienneCoInterwalGodzinaKonca.EditValue.ToString() == "")
                        {
                            LogEx.Instance.ShowMessage(
                                "Wybierz proszę godzinę końca wykonywania zadanie.",
                                capt,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk
                            );

                            return -1;
                        }

                        // The numeric control's Value is a decimal, so in practice only a value
                        // printing as "0" is stopped by this test, matching the message that the
                        // interval must be above zero.
                        if (numericUpDown_CoTyleGodzinDziennieCoInterwal.Value.ToString() == ""
                         || numericUpDown_CoTyleGodzinDziennieCoInterwal.Value.ToString() == "0")
                        {
                            LogEx.Instance.ShowMessage(
                                "Interwał godzin musi być większy od 0 w zadaniach cyklicznych.",
                                capt,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk
                            );

                            return -1;
                        }

                        if (context.Prgkod == (short)EnumerationApplicationType.SECURITY_KEY_CONTROL_CENTER)
                        {
                            if (userControlTypyDokumentow_DokumentyHandlowe.GetDokumentList().Count == 0
                                && userControlTypyDokumentowDokumentyFinansowe.GetDokumentList().Count == 0
                                && userControlTypyDokumentowDokumentyMagazynowe.GetDokumentList().Count == 0
                                && checkEdit_Kupy.Checked == false)
                            {
                                LogEx.Instance.ShowMessage(
                                    "Wybierz proszę rodzaje dokumentów które będą transferowane.",
                                    capt,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk
                                );

                                return -1;
                            }
                        }

                        // The range and step come from three separate editors. dailyHour,
                        // oneTimeDate and oneTimeHour get the far-future value below because this
                        // variant does not use them.
                        startHour = Convert.ToDateTime(timeEdit_dzienneCoInterwalGodzinaPoczatku.EditValue);
                        endHour = Convert.ToDateTime(timeEdit_dzienneCoInterwalGodzinaKonca.EditValue);
                        // Convert.ToInt32 on a decimal rounds to the nearest whole number, with
                        // halves going to the even one: 2.5 becomes 2 and 3.5 becomes 4.
                        hourInterval = Convert.ToInt32(numericUpDown_CoTyleGodzinDziennieCoInterwal.Value);
                        scheduleKind = 2;
                        frequencyType = 1;
                        subdayType = 2;
                        activeFrom = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);

                        if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                            activeTo = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                        else
                            activeTo = activeFrom.AddYears(100);
                        dailyHour = DateTime.Now.AddYears(100);
                        oneTimeDate = DateTime.Now.AddYears(100);
                        oneTimeHour = DateTime.Now.AddYears(100);

                        ScheduleLogicScriptCaller.Instance.ModyfikujZadanie(
                            this.ScheduleItemID,
                            textEdit_nazwaZadania.EditValue.ToString(),
                            context.SftpFirmID
                            , scheduleKind, oneTimeDate, oneTimeHour, frequencyType, frequencyInterval, subdayType, dailyHour, hourInterval, startHour, endHour, recurrenceFactor, monday, tuesday, wednesday,
                            thursday, friday, saturday, sunday, monthInterval, dayOfMonth, activeFrom, activeTo, isActive, option1, option2, option3, firstWeek, secondWeek,
                            thirdWeek, fourthWeek, lastWeek, kupy
                        );
                    }
                }
                else if (radioGroup_Czestotliwosc.EditValue.ToString() == "1")
                {
                    // tygodniowa

                    if (checkEdit_Poniedzialek.Checked == false
                        && checkEdit_wtorek.Checked == false
                        && checkEdit_sroda.Checked == false
                        && checkEdit_czwartek.Checked == false
                        && checkEdit_piatek.Checked == false
                        && checkEdit_sobota.Checked == false
                        && checkEdit_niedziela.Checked == false)
                    {
                        // A weekly task needs at least one weekday. The same seven boxes are
                        // turned into the 0/1 day flags below.
                        LogEx.Instance.ShowMessage(
                            "Wybierz proszę dzień tygodnia wykonywania zadanie.",
                            capt,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );

                        return -1;
                    }

                    // The weekly run time comes from the same hour editor as the one-time branch.
                    if (timeEdit_GodzinaJedenRaz.EditValue == null || timeEdit_GodzinaJedenRaz.EditValue.ToString() == "")
                    {
                        LogEx.Instance.ShowMessage(
                            "Wybierz proszę godzinę wykonywania zadanie.",
                            capt,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );

                        return -1;
                    }

                    if (context.Prgkod == (short)EnumerationApplicationType.SECURITY_KEY_CONTROL_CENTER)
                    {
                        if (userControlTypyDokumentow_DokumentyHandlowe.GetDokumentList().Count == 0
                            && userControlTypyDokumentowDokumentyFinansowe.GetDokumentList().Count == 0
                            && userControlTypyDokumentowDokumentyMagazynowe.GetDokumentList().Count == 0
                            && checkEdit_Kupy.Checked == false)
                        {
                            LogEx.Instance.ShowMessage(
                                "Wybierz proszę rodzaje dokumentów które będą transferowane.",
                                capt,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk
                            );

                            return -1;
                        }
                    }

                    // Weekly codes; the weekday flags set next are what select the days.
                    scheduleKind = 2;
                    frequencyType = 2;
                    subdayType = 3;

                    // Each weekday box maps to a 0/1 flag. The else keeps the flag at 0, which is
                    // also its starting value.
                    if (checkEdit_Poniedzialek.Checked) monday = 1;
                    else monday = 0;
                    if (checkEdit_wtorek.Checked) tuesday = 1;
                    else tuesday = 0;
                    if (checkEdit_sroda.Checked) wednesday = 1;
                    else wednesday = 0;
                    if (checkEdit_czwartek.Checked) thursday = 1;
                    else thursday = 0;
                    if (checkEdit_piatek.Checked) friday = 1;
                    else friday = 0;
                    if (checkEdit_sobota.Checked) saturday = 1;
                    else saturday = 0;
                    if (checkEdit_niedziela.Checked) sunday = 1;
                    else sunday = 0;

                    // Weekly tasks send their time as startHour, whereas the daily-at-an-hour
                    // branch sends it as dailyHour.
                    startHour = Convert.ToDateTime(timeEdit_GodzinaJedenRaz.EditValue);
                    activeFrom = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);

                    if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                        activeTo = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                    else
                        activeTo = activeFrom.AddYears(100);
                    endHour = DateTime.Now.AddYears(100);
                    hourInterval = 0;
                    dailyHour = DateTime.Now.AddYears(100);
                    oneTimeDate = DateTime.Now.AddYears(100);
                    oneTimeHour = DateTime.Now.AddYears(100);

                    ScheduleLogicScriptCaller.Instance.ModyfikujZadanie(
                        this.ScheduleItemID,
                        textEdit_nazwaZadania.EditValue.ToString(),
                        context.SftpFirmID
                        , scheduleKind, oneTimeDate, oneTimeHour, frequencyType, frequencyInterval, subdayType, dailyHour, hourInterval, startHour, endHour, recurrenceFactor, monday, tuesday, wednesday, thursday, friday,
                        saturday, sunday, monthInterval, dayOfMonth, activeFrom, activeTo, isActive, option1, option2, option3, firstWeek, secondWeek, thirdWeek, fourthWeek, lastWeek, kupy);
                }
                else if (radioGroup_Czestotliwosc.EditValue.ToString() == "2")
                {
                    // miesięczna

                    if (checkEdit_pierwszyTydzien.Checked == false
                        && checkEdit_drugiTydzien.Checked == false
                        && checkEdit_trzeciTydzien.Checked == false
                        && checkEdit_czwartyTydzien.Checked == false
                        && checkEdit_ostatniTydzien.Checked == false
                        && numericUpDown_numerDniaWMiesiacu.Value == 0
                        )
                    {
                        // This check and the next work together. A day number above 0 satisfies
                        // both, so no week or weekday box is needed. With a day number of 0, at
                        // least one week box and at least one weekday box must be ticked. For
                        // example, day number 15 with no boxes passes both, while day number 0
                        // with only the first week ticked stops at the second check.
                        LogEx.Instance.ShowMessage(
                            "Wybierz proszę tydzień miesiąca wykonywania zadanie lub numer dnia w miesiącu.",
                            capt,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );

                        return -1;
                    }

                    if (checkEdit_Poniedzialek.Checked == false
                        && checkEdit_wtorek.Checked == false
                        && checkEdit_sroda.Checked == false
                        && checkEdit_czwartek.Checked == false
                        && checkEdit_piatek.Checked == false
                        && checkEdit_sobota.Checked == false
                        && checkEdit_niedziela.Checked == false
                        && numericUpDown_numerDniaWMiesiacu.Value == 0
                        )
                    {
                        LogEx.Instance.ShowMessage(
                            "Wybierz proszę dzień tygodnia wykonywania zadanie.",
                            capt,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );

                        return -1;
                    }

                    // Both monthly variants need a run time from the shared hour editor.
                    if (timeEdit_GodzinaJedenRaz.EditValue == null || timeEdit_GodzinaJedenRaz.EditValue.ToString() == "")
                    {
                        LogEx.Instance.ShowMessage(
                            "Wybierz proszę godzinę wykonywania zadanie.",
                            capt,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk
                        );

                        return -1;
                    }

                    if (context.Prgkod == (short)EnumerationApplicationType.SECURITY_KEY_CONTROL_CENTER)
                    {
                        if (userControlTypyDokumentow_DokumentyHandlowe.GetDokumentList().Count == 0
                            && userControlTypyDokumentowDokumentyFinansowe.GetDokumentList().Count == 0
                            && userControlTypyDokumentowDokumentyMagazynowe.GetDokumentList().Count == 0
                            && checkEdit_Kupy.Checked == false)
                        {
                            LogEx.Instance.ShowMessage(
                                "Wybierz proszę rodzaje dokumentów które będą transferowane.",
                                capt,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk
                            );

                            return -1;
                        }
                    }

                    // The day number picks the variant: 0 means week-of-month with weekday flags,
                    // anything else means that day of the month. In the week variant, dayOfMonth
                    // stays 0.
                    if (numericUpDown_numerDniaWMiesiacu.Value == 0)
                    {
                        // odpowiedni tydzień

                        scheduleKind = 2;
                        frequencyType = 3;
                        subdayType = 3;

                        // The weekday flags are filled only in this variant and in the weekly
                        // branch.
                        if (checkEdit_Poniedzialek.Checked) monday = 1;
                        else monday = 0;
                        if (checkEdit_wtorek.Checked) tuesday = 1;
                        else tuesday = 0;
                        if (checkEdit_sroda.Checked) wednesday = 1;
                        else wednesday = 0;
                        if (checkEdit_czwartek.Checked) thursday = 1;
                        else thursday = 0;
                        if (checkEdit_piatek.Checked) friday = 1;
                        else friday = 0;
                        if (checkEdit_sobota.Checked) saturday = 1;
                        else saturday = 0;
                        if (checkEdit_niedziela.Checked) sunday = 1;
                        else sunday = 0;

                        // The week flags are re-read from the same boxes already read at the top,
                        // so their values do not change here.
                        if (checkEdit_pierwszyTydzien.Checked) firstWeek = 1;
                        else firstWeek = 0;
                        if (checkEdit_drugiTydzien.Checked) secondWeek = 1;
                        else secondWeek = 0;
                        if (checkEdit_trzeciTydzien.Checked) thirdWeek = 1;
                        else thirdWeek = 0;
                        if (checkEdit_czwartyTydzien.Checked) fourthWeek = 1;
                        else fourthWeek = 0;
                        if (checkEdit_ostatniTydzien.Checked) lastWeek = 1;
                        else lastWeek = 0;

                        // As in the weekly branch, the run time goes into startHour, and the
                        // unused time fields get the far-future value.
                        startHour = Convert.ToDateTime(timeEdit_GodzinaJedenRaz.EditValue);
                        activeFrom = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);

                        if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                            activeTo = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                        else
                            activeTo = activeFrom.AddYears(100);
                        endHour = DateTime.Now.AddYears(100);
                        hourInterval = 0;
                        dailyHour = DateTime.Now.AddYears(100);
                        oneTimeDate = DateTime.Now.AddYears(100);
                        oneTimeHour = DateTime.Now.AddYears(100);
                    }
                    else
                    {
                        // numer dnia w miesiącu

                        scheduleKind = 2;
                        // In the day-number variant the weekday flags stay 0 even when boxes are
                        // ticked. The week flags set at the top still carry any ticked week boxes.
                        frequencyType = 3;
                        subdayType = 3;
                        startHour = Convert.ToDateTime(timeEdit_GodzinaJedenRaz.EditValue);
                        // The decimal day number is converted with the same rounding as the hour
                        // interval.
                        dayOfMonth = Convert.ToInt32(numericUpDown_numerDniaWMiesiacu.Value);
                        activeFrom = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);

                        if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                            activeTo = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                        else
                            activeTo = activeFrom.AddYears(100);
                        endHour = DateTime.Now.AddYears(100);
                        hourInterval = 0;
                        dailyHour = DateTime.Now.AddYears(100);
                        oneTimeDate = DateTime.Now.AddYears(100);
                        oneTimeHour = DateTime.Now.AddYears(100);
                    }

                    // Unlike the other branches, both monthly variants share this single call
                    // after their if/else, so each variant must have set every DateTime local
                    // before reaching it.
                    ScheduleLogicScriptCaller.Instance.ModyfikujZadanie(
                        this.ScheduleItemID,
                        textEdit_nazwaZadania.EditValue.ToString(),
                        context.SftpFirmID, scheduleKind, oneTimeDate, oneTimeHour, frequencyType, frequencyInterval, subdayType, dailyHour, hourInterval, startHour, endHour, recurrenceFactor,
                        monday, tuesday, wednesday, thursday, friday, saturday, sunday, monthInterval, dayOfMonth, activeFrom, activeTo, isActive, option1, option2, option3, firstWeek, secondWeek, thirdWeek,
                        fourthWeek, lastWeek, kupy);
                }
            }

            // ScheduleItemID is nullable, and this call runs only when it has a value. It runs
            // whether or not a branch above made the modification call, since an unknown frequency
            // or daily sub-choice also arrives here.
            if (ScheduleItemID.HasValue)
            {
                ZapiszWybraneTypyDokumentowDoTransferu();
            }

            // retVal is never changed, so this is always 0. The caller gets 0 after a save, and -1
            // when the user answered No or a check failed.
            return retVal;
        }
        #endregion Private Methods
    }
}
