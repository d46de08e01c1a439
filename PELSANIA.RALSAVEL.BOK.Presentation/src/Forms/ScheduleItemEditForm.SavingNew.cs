/*
 * Saves a new schedule item from the form. It checks the fields that the chosen plan needs: a
 * single run, once a day, every few hours within a day, weekly, or monthly. It then turns that
 * plan into one flat set of numeric codes, 0/1 flags and dates, and sends them in a single
 * ZapiszZadanie call on ScheduleLogicScriptCaller.Instance. The id that call returns is stored in
 * the form's ScheduleItemID, and ZapiszWybraneTypyDokumentowDoTransferu passes it to the three
 * document-type user controls before each one saves its own list. The click handler closes the
 * form with DialogResult.OK only when the save method returns 0. Each failed check in
 * ZapiszNoweZadanie shows a message and returns -1, which leaves the form open. Values that a plan
 * does not use are sent as 0, or as dates 100 years ahead.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Ribbon;
using PELSANIA.RALSAVEL.BOK.Presentation.Helpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    public partial class ScheduleItemEditForm : RibbonForm
    {
        /// <summary>
        /// Picks the save path from statusOkna: Zapis calls ZapiszNoweZadanie and Modyfikacja calls
        /// ZapiszZmianyWZadaniu. Neither runs unless context.SftpFirmID has a value, and the
        /// new-item path passes that value straight into ZapiszZadanie. The handler then closes the
        /// form only when the chosen method returns 0.
        /// </summary>
        private void operationButtonSave_ButtonClick(object sender, EventArgs e)
        {
            // -1 means "keep the form open". It stays -1 when SftpFirmID is missing or when
            // statusOkna is neither Zapis nor Modyfikacja, so in those cases the form does not
            // close.
            int rezultat = -1;

            if (context.SftpFirmID.HasValue ==true)
            {
                switch (statusOkna)
                {
                    case StatusOkna.Zapis:
                        rezultat = ZapiszNoweZadanie();
                        break;

                    case StatusOkna.Modyfikacja:
                        rezultat = ZapiszZmianyWZadaniu();
                        break;
                }
            }
            else
            {
                // Uses an error icon and a different caption from the field checks, which use an
                // information icon. rezultat is left at -1 here, so the user stays on the form
                // after dismissing the message.
                LogEx.Instance.ShowMessage("Nie zostało przekazane sftpFirmID. Proszę skontakować się z serwisem Syvafen RALSAVEL.", "Nieprawidłowy stan programu", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Only 0 counts as success. DialogResult is set to OK before Close, so a caller that
            // opened the form with ShowDialog gets OK back. Any other result leaves the form open
            // so the user can correct it.
            if (rezultat == 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Every local that ZapiszZadanie needs is declared up front with a neutral default. Each
        /// plan branch overwrites only the values its plan uses, then makes the same call with the
        /// full list. The method returns -1 as soon as one check fails, after showing its message,
        /// so the user fixes one field at a time. It returns 0 once the branches have run.
        /// </summary>
        private int ZapiszNoweZadanie()
        {
            // Plan category code sent to ZapiszZadanie: 1 in the single-run branch and 2 in every
            // repeating branch.
            int rodzajZadania = 0;
            // These DateTime locals have no initial value, and C# definite assignment requires
            // each branch that reaches ZapiszZadanie to set every one of them. That is why the
            // branches give the unused ones a value 100 years ahead instead of leaving them out. A
            // new branch must do the same or it will not compile.
            DateTime dataUruchomienia, godzinaUruchomienia;
            // Set to 1 in both daily branches, 2 in the weekly branch, 3 in both monthly modes and
            // 4 in the single-run branch.
            int frequencyType = 0;
            // Never changed in this method, so every new item is sent with a frequencyInterval of
            // 1.
            int? frequencyInterval = 1;
            // Set to 1 for once a day, 2 for every few hours, and 3 for the single-run, weekly and
            // monthly plans. The two daily branches share frequencyType 1, so this value is the
            // only code that tells them apart.
            int czestotliwoscWykonywania = 0;
            DateTime dailyHour;
            int hourInterval = 0;
            DateTime endHour, startHour;
            // recurrenceFactor, monthInterval and the three parametrDodatkowy values are not
            // assigned anywhere below, so every plan sends them as 0.
            int recurrenceFactor = 0;
            // The weekday flags are ints that hold 0 or 1, not bools. Only the weekly branch and
            // the week-based monthly mode set them, so the single-run, daily and day-number
            // monthly plans send all seven as 0.
            int poniedzialek_Schedule = 0;
            int wtorek_Schedule = 0;
            int sroda_Schedule = 0;
            int czwartek_Schedule = 0;
            int piatek_Schedule = 0;
            int sobota_Schedule = 0;
            int niedziela_Schedule = 0;
            int monthInterval = 0;
            int dayOfMonth = 0;
            DateTime dataWaznoscZadania, dataPoczatkuZadania;
            // Read once here and sent unchanged by every branch. Ticking or clearing the box later
            // has no effect on a save already in progress.
            bool isActive = checkEdit_zadanieAktywne.Checked;
            int parametrDodatkowy1 = 0;
            int parametrDodatkowy2 = 0;
            int parametrDodatkowy3 = 0;


            // These flags are filled from their checkboxes before any branch runs. They are
            // therefore sent with whatever is ticked even for single-run, daily and weekly plans,
            // and in the day-number monthly mode as well.
            int pierwszyTydzienMiesiaca = 0;
            int drugiTydzienMiesiaca = 0;
            int trzeciTydzienMiesiaca = 0;
            int czwartyTydzienMiesiaca = 0;
            int ostatniTydzienMiesiaca = 0;


            if (checkEdit_pierwszyTydzien.Checked==true)
            {
                pierwszyTydzienMiesiaca = 1;
            }

            if (checkEdit_drugiTydzien.Checked == true)
            {
                drugiTydzienMiesiaca = 1;
            }

            if (checkEdit_trzeciTydzien.Checked == true)
            {
                trzeciTydzienMiesiaca = 1;
            }

            if (checkEdit_czwartyTydzien.Checked == true)
            {
                czwartyTydzienMiesiaca = 1;
            }

            if (checkEdit_ostatniTydzien.Checked == true)
            {
                ostatniTydzienMiesiaca = 1;
            }


            // 0/1 flag for the Kupy checkbox, sent with every plan. In the document-type check, a
            // ticked Kupy is enough on its own, even when all three document lists are empty.
            int kupy = 0;
            if (checkEdit_Kupy.Checked == true)
            {
                kupy = 1;
            }


            // Shared title for all the field-check messages below. The program-state error in the
            // click handler uses its own caption.
            string caption = "Uwaga";

            // The name must be non-null and not the empty string. A name made only of spaces
            // passes this check. EditValue is converted with ToString again inside each
            // ZapiszZadanie call.
            if (textEdit_nazwaZadania.EditValue == null || textEdit_nazwaZadania.EditValue.ToString() == "")
            {
                LogEx.Instance.ShowMessage("Wprowadź proszę nazwę zadania.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return -1;
            }

            // The plan kind is compared as text: "0" is a single run and "1" is a repeating plan.
            // The radio group's item values must therefore convert to exactly these strings.
            if (radioGroup_rodzajHarmonogramu.EditValue.ToString() == "0")
            {
                //JEDEN RAZ
                if (dateEdit_DataJedenRaz.EditValue == null)
                {
                    LogEx.Instance.ShowMessage("Ustaw proszę datę dla jednokrotnego uruchomienia.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                }

                // This single-run hour check tests only for null. The repeating branches also
                // reject an empty string in the same editor.
                if (timeEdit_GodzinaJedenRaz.EditValue == null)
                {
                    LogEx.Instance.ShowMessage("Ustaw proszę godzinę dla jednokrotnego uruchomienia.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                }

                // At least one document type (or Kupy) is required only when context.Prgkod is SECURITY_KEY_CONTROL_CENTER.
                // Other program codes can save with none chosen. Every branch repeats this check
                // after its own field checks, so the user sees the plan's missing fields first.
                if (context.Prgkod == (short)EnumerationApplicationType.SECURITY_KEY_CONTROL_CENTER
                    && (userControlTypyDokumentow_DokumentyHandlowe.GetDokumentList().Count == 0
                    && userControlTypyDokumentowDokumentyFinansowe.GetDokumentList().Count == 0
                    && userControlTypyDokumentowDokumentyMagazynowe.GetDokumentList().Count == 0
                    && !checkEdit_Kupy.Checked
                    ))
                {
                    LogEx.Instance.ShowMessage("Wybierz proszę rodzaje dokumentów które będą transferowane.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                }

                // The date and the hour come from two editors and are sent as two separate values.
                // The time editor's value is a full DateTime whose date part is not merged with
                // dataUruchomienia here.
                dataUruchomienia = Convert.ToDateTime(dateEdit_DataJedenRaz.EditValue);
                godzinaUruchomienia = Convert.ToDateTime(timeEdit_GodzinaJedenRaz.EditValue);

                // The single run sends the chosen hour in godzinaUruchomienia, dailyHour and
                // startHour alike. All three time fields therefore carry the same value for this
                // plan.
                dailyHour = godzinaUruchomienia;

                startHour = godzinaUruchomienia;

                // Single run: rodzajZadania 1, frequencyType 4, czestotliwoscWykonywania 3.
                rodzajZadania = 1;
                frequencyType = 4;
                czestotliwoscWykonywania = 3;


                // Convert.ToDateTime of a null object returns DateTime.MinValue, so an empty start
                // editor reaches ZapiszZadanie as that value rather than throwing.
                dataPoczatkuZadania = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);
                // The active-period end is used only when it is set and later than 100 years
                // before now. An empty editor, or one holding DateTime.MinValue, falls back to the
                // start date plus 100 years. For example, with no end date and a start in year Y,
                // the item is valid until year Y+100. Every branch repeats this rule.
                if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                {
                    dataWaznoscZadania = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                }
                else
                {
                    dataWaznoscZadania = dataPoczatkuZadania.AddYears(100);
                }


                // A single run has no end hour, so endHour is pushed 100 years past the current
                // moment.
                endHour = DateTime.Now.AddYears(100);


                // 0 marks that the plan has no repeat step within the day.
                hourInterval = 0;

                // The returned id goes into the form field ScheduleItemID. After the branches,
                // that field decides whether the document-type lists are saved, and those lists
                // are linked to it.
                ScheduleItemID = ScheduleLogicScriptCaller.Instance.ZapiszZadanie(textEdit_nazwaZadania.EditValue.ToString(),
                                                       context.SftpFirmID,
                                                       rodzajZadania,
                                                       dataUruchomienia,
                                                       godzinaUruchomienia,
                                                       frequencyType,
                                                       frequencyInterval,
                                                       czestotliwoscWykonywania,
                                                       dailyHour,
                                                       hourInterval,
                                                       startHour,
                                                       endHour,
                                                       recurrenceFactor,
                                                       poniedzialek_Schedule,
                                                       wtorek_Schedule,
                                                       sroda_Schedule,
                                                       czwartek_Schedule,
                                                       piatek_Schedule,
                                                       sobota_Schedule,
                                                       niedziela_Schedule,
                                                       monthInterval,
                                                       dayOfMonth,
                                                       dataPoczatkuZadania,
                                                       dataWaznoscZadania,
                                                       isActive,
                                                       parametrDodatkowy1,
                                                       parametrDodatkowy2,
                                                       parametrDodatkowy3,
                                                       pierwszyTydzienMiesiaca,
                                                       drugiTydzienMiesiaca,
                                                       trzeciTydzienMiesiaca,
                                                       czwartyTydzienMiesiaca,
                                                       ostatniTydzienMiesiaca,
                                                       kupy
                                                       );

            }
            else if (radioGroup_rodzajHarmonogramu.EditValue.ToString() == "1")
            {
                // A repeating plan needs a frequency: "0" is daily, "1" is weekly and "2" is
                // monthly, all compared as text.
                if (radioGroup_Czestotliwosc.EditValue == null)
                {
                    LogEx.Instance.ShowMessage("Wybierz proszę częstotliwość dla której zadanie zostanie wykonane.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return -1;
                }

                if (radioGroup_Czestotliwosc.EditValue.ToString() == "0")
                {
                    //DZIENNIE
                    if (radioGroup_czestotliwoscDzienna.EditValue == null)
                    {
                        LogEx.Instance.ShowMessage("Wybierz proszę częstotliwość dzienną dla której zadanie zostanie wykonane.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }
                    // Daily has two modes: "0" runs once a day at a fixed hour, and "1" repeats
                    // every few hours between a start hour and an end hour.
                    if (radioGroup_czestotliwoscDzienna.EditValue.ToString() == "0")
                    {
                        //DZIENNIE jeden raz
                        if (timeEdit_GodzinaJedenRaz.EditValue == null || timeEdit_GodzinaJedenRaz.EditValue.ToString() == "")
                        {
                            LogEx.Instance.ShowMessage("Wybierz proszę godzinę dla której zadanie zostanie wykonane.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return -1;
                        }

                        if (context.Prgkod == (short)EnumerationApplicationType.SECURITY_KEY_CONTROL_CENTER
                                && (userControlTypyDokumentow_DokumentyHandlowe.GetDokumentList().Count == 0
                                && userControlTypyDokumentowDokumentyFinansowe.GetDokumentList().Count == 0
                                && userControlTypyDokumentowDokumentyMagazynowe.GetDokumentList().Count == 0
                                && !checkEdit_Kupy.Checked
                                ))
                        {
                            LogEx.Instance.ShowMessage("Wybierz proszę rodzaje dokumentów które będą transferowane.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return -1;
                        }

                        // In the once-a-day plan, the hour goes into dailyHour. The
                        // weekly and monthly plans send the same editor's hour in
                        // startHour instead. Keep this mapping in step with the
                        // receiving side when changing either one.
                        dailyHour = Convert.ToDateTime(timeEdit_GodzinaJedenRaz.EditValue);
                        // Daily, once a day: rodzajZadania 2, frequencyType 1,
                        // czestotliwoscWykonywania 1.
                        rodzajZadania = 2;
                        frequencyType = 1;
                        czestotliwoscWykonywania = 1;


                        // Same active-period rule as the single run: if the end date is missing or
                        // more than 100 years old, the item runs until the start date plus 100
                        // years.
                        dataPoczatkuZadania = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);
                        if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                        {
                            dataWaznoscZadania = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                        }
                        else
                        {
                            dataWaznoscZadania = dataPoczatkuZadania.AddYears(100);
                        }

                        // The single-run date and hour, startHour and endHour all belong to other
                        // plans, so they are sent 100 years ahead. The hour for this plan travels
                        // only in dailyHour.
                        dataUruchomienia = DateTime.Now.AddYears(100);
                        godzinaUruchomienia = DateTime.Now.AddYears(100);
                        startHour = DateTime.Now.AddYears(100);
                        endHour = DateTime.Now.AddYears(100);


                        // This mode has no repeat step within the day.
                        hourInterval = 0;



                        // Same call as in the other branches. Only the codes and time fields set
                        // just above differ.
                        ScheduleItemID = ScheduleLogicScriptCaller.Instance.ZapiszZadanie(textEdit_nazwaZadania.EditValue.ToString(),
                                                       context.SftpFirmID,
                                                       rodzajZadania,
                                                       dataUruchomienia,
                                                       godzinaUruchomienia,
                                                       frequencyType,
                                                       frequencyInterval,
                                                       czestotliwoscWykonywania,
                                                       dailyHour,
                                                       hourInterval,
                                                       startHour,
                                                       endHour,
                                                       recurrenceFactor,
                                                       poniedzialek_Schedule,
                                                       wtorek_Schedule,
                                                       sroda_Schedule,
                                                       czwartek_Schedule,
                                                       piatek_Schedule,
                                                       sobota_Schedule,
                                                       niedziela_Schedule,
                                                       monthInterval,
                                                       dayOfMonth,
                                                       dataPoczatkuZadania,
                                                       dataWaznoscZadania,
                                                       isActive,
                                                       parametrDodatkowy1,
                                                       parametrDodatkowy2,
                                                       parametrDodatkowy3,
                                                       pierwszyTydzienMiesiaca,
                                                       drugiTydzienMiesiaca,
                                                       trzeciTydzienMiesiaca,
                                                       czwartyTydzienMiesiaca,
                                                       ostatniTydzienMiesiaca,
                                                       kupy
                                                       );
                    }
                    else
                    if (radioGroup_czestotliwoscDzienna.EditValue.ToString() == "1")
                    {
                        //DZIENNIE CO IKS GODZ PRZEZ DANY CZAS
                        if (timeEdit_dzienneCoInterwalGodzinaPoczatku.EditValue == null || timeEdit_dzienneCoInterwalGodzinaPoczatku.EditValue.ToString() == "")
                        {
                            LogEx.Instance.ShowMessage("Wybierz proszę godzinę początku wykonywania zadanie.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return -1;
                        }

                        // Both ends of the window must be filled in before the step size is
                        // checked.
                        if (timeEdit_dzienneCoInterwalGodzinaKonca.EditValue == null || timeEdit_dzienneCoInterwalGodzinaKonca.EditValue.ToString() == "")
                        {
                            LogEx.Instance.ShowMessage("Wybierz proszę godzinę końca wykonywania zadanie.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return -1;
                        }

                        // A zero step is rejected, so hourInterval is at least 1 whenever
                        // this check sees a whole number.
                        if (this.numericUpDown_CoTyleGodzinDziennieCoInterwal.Value.ToString() == ""
                            || this.numericUpDown_CoTyleGodzinDziennieCoInterwal.Value.ToString() == "0" )
                        {
                            LogEx.Instance.ShowMessage("Wybierz proszę interwał co ile godzin ma być wykonywane zadanie.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return -1;
                        }

                    if (context.Prgkod == (short)EnumerationApplicationType.SECURITY_KEY_CONTROL_CENTER
                              && (userControlTypyDokumentow_DokumentyHandlowe.GetDokumentList().Count == 0
                              && userControlTypyDokumentowDokumentyFinansowe.GetDokumentList().Count == 0
                              && userControlTypyDokumentowDokumentyMagazynowe.GetDokumentList().Count == 0
                              && !checkEdit_Kupy.Checked
                              ))
                        {
                            LogEx.Instance.ShowMessage("Wybierz proszę rodzaje dokumentów które będą transferowane.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return -1;
                        }
                        // The window runs from the start hour (startHour) to the end
                        // hour (endHour), with hourInterval hours between
                        // runs.
                        startHour = Convert.ToDateTime(timeEdit_dzienneCoInterwalGodzinaPoczatku.EditValue);
                        endHour = Convert.ToDateTime(timeEdit_dzienneCoInterwalGodzinaKonca.EditValue);
                        // Convert.ToInt32 rounds the decimal to the nearest whole number, and a
                        // value exactly halfway goes to the even number, so 2.5 becomes 2. For
                        // example, start 08:00, end 18:00 and a step of 2 send startHour 08:00,
                        // endHour 18:00 and hourInterval 2.
                        hourInterval = Convert.ToInt32(this.numericUpDown_CoTyleGodzinDziennieCoInterwal.Value);


                        // Every few hours: rodzajZadania 2, frequencyType 1,
                        // czestotliwoscWykonywania 2. Only the last code differs from the
                        // once-a-day mode.
                        rodzajZadania = 2;
                        frequencyType = 1;
                        czestotliwoscWykonywania = 2;


                        // Same active-period rule as the other branches.
                        dataPoczatkuZadania = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);
                        if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                        {
                            dataWaznoscZadania = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                        }
                        else
                        {
                            dataWaznoscZadania = dataPoczatkuZadania.AddYears(100);
                        }

                        // The single-run date and hour fields, and dailyHour, are not
                        // used here. They are set 100 years ahead.
                        dataUruchomienia = DateTime.Now.AddYears(100);
                        dailyHour = DateTime.Now.AddYears(100);
                        godzinaUruchomienia = DateTime.Now.AddYears(100);

                        // Sends the window and the step. dailyHour and the single-run fields hold
                        // values 100 years ahead.
                        ScheduleItemID = ScheduleLogicScriptCaller.Instance.ZapiszZadanie(textEdit_nazwaZadania.EditValue.ToString(),
                                                       context.SftpFirmID,
                                                       rodzajZadania,
                                                       dataUruchomienia,
                                                       godzinaUruchomienia,
                                                       frequencyType,
                                                       frequencyInterval,
                                                       czestotliwoscWykonywania,
                                                       dailyHour,
                                                       hourInterval,
                                                       startHour,
                                                       endHour,
                                                       recurrenceFactor,
                                                       poniedzialek_Schedule,
                                                       wtorek_Schedule,
                                                       sroda_Schedule,
                                                       czwartek_Schedule,
                                                       piatek_Schedule,
                                                       sobota_Schedule,
                                                       niedziela_Schedule,
                                                       monthInterval,
                                                       dayOfMonth,
                                                       dataPoczatkuZadania,
                                                       dataWaznoscZadania,
                                                       isActive,
                                                       parametrDodatkowy1,
                                                       parametrDodatkowy2,
                                                       parametrDodatkowy3,
                                                       pierwszyTydzienMiesiaca,
                                                       drugiTydzienMiesiaca,
                                                       trzeciTydzienMiesiaca,
                                                       czwartyTydzienMiesiaca,
                                                       ostatniTydzienMiesiaca,
                                                       kupy
                                                       );
                    }
                }
                else if (radioGroup_Czestotliwosc.EditValue.ToString() == "1")
                {
                    //TYGODNIOWO
                    if (checkEdit_Poniedzialek.Checked == false
                        && checkEdit_wtorek.Checked == false
                        && checkEdit_sroda.Checked == false
                        && checkEdit_czwartek.Checked == false
                        && checkEdit_piatek.Checked == false
                        && checkEdit_sobota.Checked == false
                        && checkEdit_niedziela.Checked == false)
                    {
                        // Reached when no weekday box is ticked, because a weekly plan needs at
                        // least one day.
                        LogEx.Instance.ShowMessage("Wybierz proszę dzień tygodnia wykonywania zadanie.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }

                    // The weekly hour is read from the same editor that the single-run and
                    // once-a-day plans use.
                    if (timeEdit_GodzinaJedenRaz.EditValue == null || timeEdit_GodzinaJedenRaz.EditValue.ToString() == "")
                    {
                        LogEx.Instance.ShowMessage("Wybierz proszę godzinę wykonywania zadanie.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }


                    if (context.Prgkod == (short)EnumerationApplicationType.SECURITY_KEY_CONTROL_CENTER
                             && (userControlTypyDokumentow_DokumentyHandlowe.GetDokumentList().Count == 0
                             && userControlTypyDokumentowDokumentyFinansowe.GetDokumentList().Count == 0
                             && userControlTypyDokumentowDokumentyMagazynowe.GetDokumentList().Count == 0
                              && !checkEdit_Kupy.Checked
                             ))
                    {
                        LogEx.Instance.ShowMessage("Wybierz proszę rodzaje dokumentów które będą transferowane.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }
                    // Weekly: rodzajZadania 2, frequencyType 2, czestotliwoscWykonywania 3.
                    rodzajZadania = 2;
                    frequencyType = 2;
                    czestotliwoscWykonywania = 3;


                    // Each weekday is sent as its own 0/1 flag.
                    // monthInterval stays 0.
                    if (checkEdit_Poniedzialek.Checked == true) { poniedzialek_Schedule = 1; } else { poniedzialek_Schedule = 0; }
                    // The flags go into the call in Monday-to-Sunday order. For example, with
                    // Monday and Friday ticked the seven values sent are 1,0,0,0,1,0,0.
                    if (checkEdit_wtorek.Checked == true) { wtorek_Schedule = 1; } else { wtorek_Schedule = 0; }
                    if (checkEdit_sroda.Checked == true) { sroda_Schedule = 1; } else { sroda_Schedule = 0; }
                    if (checkEdit_czwartek.Checked == true) { czwartek_Schedule = 1; } else { czwartek_Schedule = 0; }
                    if (checkEdit_piatek.Checked == true) { piatek_Schedule = 1; } else { piatek_Schedule = 0; }
                    if (checkEdit_sobota.Checked == true) { sobota_Schedule = 1; } else { sobota_Schedule = 0; }
                    if (checkEdit_niedziela.Checked == true) { niedziela_Schedule = 1; } else { niedziela_Schedule = 0; }


                    //definicja godziny
                    startHour = Convert.ToDateTime(timeEdit_GodzinaJedenRaz.EditValue);

                    // Same active-period rule as the other branches.
                    dataPoczatkuZadania = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);
                    if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                    {
                        dataWaznoscZadania = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                    }
                    else
                    {
                        dataWaznoscZadania = dataPoczatkuZadania.AddYears(100);
                    }

                    // For the weekly plan only startHour carries the time. endHour, dailyHour and
                    // the single-run fields are set 100 years ahead, and hourInterval stays 0.
                    endHour = DateTime.Now.AddYears(100);


                    hourInterval = 0;


                    dataUruchomienia = DateTime.Now.AddYears(100);
                    dailyHour = DateTime.Now.AddYears(100);
                    godzinaUruchomienia = DateTime.Now.AddYears(100);


                    // Sends the weekday flags with startHour. The week-of-month flags read at the
                    // top go along unchanged.
                    ScheduleItemID = ScheduleLogicScriptCaller.Instance.ZapiszZadanie(textEdit_nazwaZadania.EditValue.ToString(),
                                                       context.SftpFirmID,
                                                       rodzajZadania,
                                                       dataUruchomienia,
                                                       godzinaUruchomienia,
                                                       frequencyType,
                                                       frequencyInterval,
                                                       czestotliwoscWykonywania,
                                                       dailyHour,
                                                       hourInterval,
                                                       startHour,
                                                       endHour,
                                                       recurrenceFactor,
                                                       poniedzialek_Schedule,
                                                       wtorek_Schedule,
                                                       sroda_Schedule,
                                                       czwartek_Schedule,
                                                       piatek_Schedule,
                                                       sobota_Schedule,
                                                       niedziela_Schedule,
                                                       monthInterval,
                                                       dayOfMonth,
                                                       dataPoczatkuZadania,
                                                       dataWaznoscZadania,
                                                       isActive,
                                                       parametrDodatkowy1,
                                                       parametrDodatkowy2,
                                                       parametrDodatkowy3,
                                                       pierwszyTydzienMiesiaca,
                                                       drugiTydzienMiesiaca,
                                                       trzeciTydzienMiesiaca,
                                                       czwartyTydzienMiesiaca,
                                                       ostatniTydzienMiesiaca,
                                                       kupy
                                                       );
                }
                else if (radioGroup_Czestotliwosc.EditValue.ToString() == "2")
                {
                    //MIESIECZNIE
                    if (checkEdit_pierwszyTydzien.Checked == false
                        && checkEdit_drugiTydzien.Checked == false
                        && checkEdit_trzeciTydzien.Checked == false
                        && checkEdit_czwartyTydzien.Checked == false
                        && checkEdit_ostatniTydzien.Checked == false
                        &&  numericUpDown_numerDniaWMiesiacu.Value == 0
                        )
                    {
                        // Reached when no week of the month is ticked and the day number is 0. A
                        // monthly plan needs either a week choice or a day number.
                        LogEx.Instance.ShowMessage("Wybierz proszę tydzień miesiąca wykonywania zadanie lub numer dnia w miesiącu.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }

                    // When a day number is set, this check passes. When the day number is 0 it
                    // also needs a weekday, so the week-based mode needs at least one week and at
                    // least one weekday, for example the second week and Tuesday.
                    if (checkEdit_Poniedzialek.Checked == false
                       && checkEdit_wtorek.Checked == false
                       && checkEdit_sroda.Checked == false
                       && checkEdit_czwartek.Checked == false
                       && checkEdit_piatek.Checked == false
                       && checkEdit_sobota.Checked == false
                       && checkEdit_niedziela.Checked == false
                       && numericUpDown_numerDniaWMiesiacu.Value==(decimal)0
                       )
                    {
                        LogEx.Instance.ShowMessage("Wybierz proszę dzień tygodnia wykonywania zadanie.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }

                    // The monthly hour comes from the same editor as the weekly and once-a-day
                    // hour.
                    if (timeEdit_GodzinaJedenRaz.EditValue == null || timeEdit_GodzinaJedenRaz.EditValue.ToString() == "")
                    {
                        LogEx.Instance.ShowMessage("Wybierz proszę godzinę wykonywania zadanie.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }

                    if (context.Prgkod == (short)EnumerationApplicationType.SECURITY_KEY_CONTROL_CENTER
                              && (userControlTypyDokumentow_DokumentyHandlowe.GetDokumentList().Count == 0
                              && userControlTypyDokumentowDokumentyFinansowe.GetDokumentList().Count == 0
                              && userControlTypyDokumentowDokumentyMagazynowe.GetDokumentList().Count == 0
                              && !checkEdit_Kupy.Checked
                              ))
                    {
                        LogEx.Instance.ShowMessage("Wybierz proszę rodzaje dokumentów które będą transferowane.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return -1;
                    }


                    // 0 means the plan is built from weeks and weekdays. Any other value is the
                    // day of the month. Both modes send the same codes, so only
                    // dayOfMonth tells them apart: 0 in this mode, the day number
                    // in the other.
                    if (numericUpDown_numerDniaWMiesiacu.Value == 0)
                    {
                        //naliczanie wg. dni tygodnia
                        rodzajZadania = 2;
                        frequencyType = 3;
                        czestotliwoscWykonywania = 3;


                        // Weekdays and weeks are combined into runs, for example ticking Tuesday
                        // with the second and last week sends those three flags as 1 and the rest
                        // as 0.
                        if (checkEdit_Poniedzialek.Checked == true) { poniedzialek_Schedule = 1; } else { poniedzialek_Schedule = 0; }
                        if (checkEdit_wtorek.Checked == true) { wtorek_Schedule = 1; } else { wtorek_Schedule = 0; }
                        if (checkEdit_sroda.Checked == true) { sroda_Schedule = 1; } else { sroda_Schedule = 0; }
                        if (checkEdit_czwartek.Checked == true) { czwartek_Schedule = 1; } else { czwartek_Schedule = 0; }
                        if (checkEdit_piatek.Checked == true) { piatek_Schedule = 1; } else { piatek_Schedule = 0; }
                        if (checkEdit_sobota.Checked == true) { sobota_Schedule = 1; } else { sobota_Schedule = 0; }
                        if (checkEdit_niedziela.Checked == true) { niedziela_Schedule = 1; } else { niedziela_Schedule = 0; }

                        // These read again the week boxes already read at the top of the method,
                        // so the values sent are the same as before.
                        if (checkEdit_pierwszyTydzien.Checked == true) { pierwszyTydzienMiesiaca = 1; } else { pierwszyTydzienMiesiaca = 0; }
                        if (checkEdit_drugiTydzien.Checked == true) { drugiTydzienMiesiaca = 1; } else { drugiTydzienMiesiaca = 0; }
                        if (checkEdit_trzeciTydzien.Checked == true) { trzeciTydzienMiesiaca = 1; } else { trzeciTydzienMiesiaca = 0; }
                        if (checkEdit_czwartyTydzien.Checked == true) { czwartyTydzienMiesiaca = 1; } else { czwartyTydzienMiesiaca = 0; }
                        if (checkEdit_ostatniTydzien.Checked == true) { ostatniTydzienMiesiaca = 1; } else { ostatniTydzienMiesiaca = 0; }


                        //definicja godziny
                        startHour = Convert.ToDateTime(timeEdit_GodzinaJedenRaz.EditValue);

                        // Same active-period rule as the other branches.
                        dataPoczatkuZadania = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);
                        if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                        {
                            dataWaznoscZadania = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                        }
                        else
                        {
                            dataWaznoscZadania = dataPoczatkuZadania.AddYears(100);
                        }


                        // Only the hour in startHour is used for the time of day. The
                        // other time fields are set 100 years ahead.
                        endHour = DateTime.Now.AddYears(100);


                        // No repeat step within the day for a monthly plan.
                        hourInterval = 0;


                        dataUruchomienia = DateTime.Now.AddYears(100);
                        dailyHour = DateTime.Now.AddYears(100);
                        godzinaUruchomienia = DateTime.Now.AddYears(100);
                    }
                    else
                    {
                        //naliczanie wg danego dnia miesiąca
                        rodzajZadania = 2;
                        // The codes match the week-based mode. dayOfMonth, set below, is what
                        // tells the two modes apart.
                        frequencyType = 3;
                        czestotliwoscWykonywania = 3;

                        // As in the other monthly mode, the time of day travels in startHour.
                        startHour = Convert.ToDateTime(timeEdit_GodzinaJedenRaz.EditValue);
                        // The day of the month is sent in dayOfMonth.
                        // Week-of-month flags read at the top of the method are still sent in this
                        // mode.
                        dayOfMonth = Convert.ToInt32(numericUpDown_numerDniaWMiesiacu.Value);


                        // Same active-period rule as the other branches.
                        dataPoczatkuZadania = Convert.ToDateTime(dateEdit_okresAktywnosciPoczatek.EditValue);
                        if (dateEdit_okresAktywnosciKoniec.EditValue != null && Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue) > DateTime.Now.AddYears(-100))
                        {
                            dataWaznoscZadania = Convert.ToDateTime(dateEdit_okresAktywnosciKoniec.EditValue);
                        }
                        else
                        {
                            dataWaznoscZadania = dataPoczatkuZadania.AddYears(100);
                        }


                        // As in the week-based mode, endHour, dailyHour and the single-run fields
                        // are sent 100 years ahead, and hourInterval is 0. The weekday flags stay
                        // 0 because this mode never sets them.
                        endHour = DateTime.Now.AddYears(100);


                        hourInterval = 0;


                        dataUruchomienia = DateTime.Now.AddYears(100);
                        dailyHour = DateTime.Now.AddYears(100);
                        godzinaUruchomienia = DateTime.Now.AddYears(100);

                    }


                    // One call serves both monthly modes. It sits after the inner if/else because
                    // both modes fill the same locals.
                    ScheduleItemID = ScheduleLogicScriptCaller.Instance.ZapiszZadanie(textEdit_nazwaZadania.EditValue.ToString(),
                                                       context.SftpFirmID,
                                                       rodzajZadania,
                                                       dataUruchomienia,
                                                       godzinaUruchomienia,
                                                       frequencyType,
                                                       frequencyInterval,
                                                       czestotliwoscWykonywania,
                                                       dailyHour,
                                                       hourInterval,
                                                       startHour,
                                                       endHour,
                                                       recurrenceFactor,
                                                       poniedzialek_Schedule,
                                                       wtorek_Schedule,
                                                       sroda_Schedule,
                                                       czwartek_Schedule,
                                                       piatek_Schedule,
                                                       sobota_Schedule,
                                                       niedziela_Schedule,
                                                       monthInterval,
                                                       dayOfMonth,
                                                       dataPoczatkuZadania,
                                                       dataWaznoscZadania,
                                                       isActive,
                                                       parametrDodatkowy1,
                                                       parametrDodatkowy2,
                                                       parametrDodatkowy3,
                                                       pierwszyTydzienMiesiaca,
                                                       drugiTydzienMiesiaca,
                                                       trzeciTydzienMiesiaca,
                                                       czwartyTydzienMiesiaca,
                                                       ostatniTydzienMiesiaca,
                                                       kupy
                                                       );
                }
            }


            // When ZapiszZadanie returns null, the document-type lists are not saved, because
            // there is no item id to attach them to.
            if (ScheduleItemID != null)
            {
                ZapiszWybraneTypyDokumentowDoTransferu();
            }

            // 0 tells the click handler to set DialogResult.OK and close the form.
            return 0;
        }

        /// <summary>
        /// Gives each of the three document-type user controls the id of the item just saved, then
        /// asks each one to save its own selection. All the ids are assigned before any DoSave
        /// runs, so every control already holds the new id when it saves.
        /// </summary>
        private void ZapiszWybraneTypyDokumentowDoTransferu()
        {
            userControlTypyDokumentow_DokumentyHandlowe.ScheduleItemID = ScheduleItemID;
            userControlTypyDokumentowDokumentyFinansowe.ScheduleItemID = ScheduleItemID;
            userControlTypyDokumentowDokumentyMagazynowe.ScheduleItemID = ScheduleItemID;

            // The saves run one after another in this fixed order. If one throws, the later ones
            // are not reached, and the schedule item saved earlier by ZapiszZadanie is not removed
            // here.
            userControlTypyDokumentow_DokumentyHandlowe.DoSave();
            userControlTypyDokumentowDokumentyFinansowe.DoSave();
            userControlTypyDokumentowDokumentyMagazynowe.DoSave();
        }
    }
}
