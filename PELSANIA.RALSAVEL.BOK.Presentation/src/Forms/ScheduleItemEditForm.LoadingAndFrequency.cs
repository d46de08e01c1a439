/*
 * Fills the schedule item editor's controls and switches them on and off as the user's choices
 * change. One method loads a stored item's row into the editors, one sets defaults for a new item,
 * and three radio-group handlers clear values and enable only the groups that match the chosen
 * kind, frequency and daily mode. Database ids start at 1 while the radio groups use 0-based
 * indexes, so id 1 maps to index 0. The choices nest: kind (one-time or recurring), then frequency
 * (daily, weekly, monthly) under recurring, then daily mode (once or every N hours) under daily.
 * The loader sets each radio value before the fields beneath it, so any reset a handler below
 * makes on that change happens before the stored values are written.
 */
#region Using Directives

using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System;
using System.Data;

#endregion

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    public partial class ScheduleItemEditForm : RibbonForm
    {
        #region == [Metody] ==
        /// <summary>
        /// Loads one schedule item by id and copies its columns into the editors, then sets each
        /// group's enabled state to match the stored kind, frequency and daily mode. The Convert
        /// calls throw on DBNull, so each column read by the chosen branch must hold a value.
        /// </summary>
        private void ZaladowanieKontrolekDlaPozycjiHarmonogramu(int? scheduleItemID)
        {
            // The using block disposes the returned table once the values have been copied into
            // the controls.
            using (DataTable daneHarmScheduleItem = PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess.ScheduleLogicScriptCaller.Instance.PobierzZadanie(scheduleItemID))
            {
                // Only the first row is used, and at least one row is required: Rows[0] throws
                // IndexOutOfRangeException on an empty table.
                DataRow harmScheduleItem = daneHarmScheduleItem.Rows[0];

                textEdit_nazwaZadania.EditValue = harmScheduleItem["NAZWA_ZADANIA"].ToString();
                // Runs right after the name is set and before any schedule fields are filled.
                ZaladujKontekstNaForme();

                // A kind that is neither 1 nor 2, null included, matches no branch below, because
                // a lifted comparison with null is false. The kind-specific controls then keep
                // whatever state they already had.
                int? iDRodzajuHarmonogramu = PELSANIA.RALSAVEL.OMS.Common.DbHelpers.MsSqlHelper.Instance.GetNullableStructValue<int>(harmScheduleItem["ID_RODZAJU_HARMONOGRAMU"]);

                dateEdit_okresAktywnosciPoczatek.EditValue = Convert.ToDateTime(harmScheduleItem["OKRES_AKTYWNOSCI_POCZATEK"]);
                // End dates later than 2100-01-01 are shown as an empty editor, meaning no end.
                // For example, 9999-12-31 appears blank, while 2099-12-31 is displayed as stored.
                if (Convert.ToDateTime(harmScheduleItem["OKRES_AKTYWNOSCI_KONIEC"]) > Convert.ToDateTime("2100-01-01"))
                {
                    dateEdit_okresAktywnosciKoniec.EditValue = null;
                }
                else
                {
                    dateEdit_okresAktywnosciKoniec.EditValue = Convert.ToDateTime(harmScheduleItem["OKRES_AKTYWNOSCI_KONIEC"]);
                }

                checkEdit_zadanieAktywne.Checked = Convert.ToBoolean(harmScheduleItem["ZADANIE_AKTYWNE"]);
                // The flag is stored as an integer, and only exactly 1 ticks the box: 0 or 2 both
                // leave it unticked.
                if (Convert.ToInt32(harmScheduleItem["CZY_EXPORTOWAC_KUPY"]) == 1)
                {
                    checkEdit_Kupy.Checked = true;
                }
                else
                {
                    checkEdit_Kupy.Checked = false;
                }

                // Kind id 1 is a single run, selected as radio index 0. Its date and time are
                // loaded after the radio value is set.
                if (iDRodzajuHarmonogramu == 1)
                {
                    radioGroup_rodzajHarmonogramu.EditValue = 0;

                    dateEdit_DataJedenRaz.EditValue = Convert.ToDateTime(harmScheduleItem["DATA_URUCHOMIENIA_JEDEN_RAZ"]);
                    timeEdit_GodzinaJedenRaz.EditValue = Convert.ToDateTime(harmScheduleItem["CZAS_URUCHOMIENIA_JEDEN_RAZ"]);

                    // Every recurrence group is turned off. The one-time group's enabled state is
                    // not set on this path.
                    groupControl_czestotliwosc.Enabled = false;
                    groupControl_czestotliwoscDzienna.Enabled = false;
                    groupControl_tygodnieMiesiaca.Enabled = false;
                    groupControl_dniTygodnia.Enabled = false;
                    groupControl_czestotliwoscDziennaCoInterwal.Enabled = false;
                }
                else if (iDRodzajuHarmonogramu == 2)
                {
                    // Kind id 2 is a recurring schedule, radio index 1. Its frequency id chooses
                    // among the three branches below.
                    radioGroup_rodzajHarmonogramu.EditValue = 1;

                    int? iDCzestotliwosciHarmonogramu = PELSANIA.RALSAVEL.OMS.Common.DbHelpers.MsSqlHelper.Instance.GetNullableStructValue<int>(harmScheduleItem["ID_CZESTOTLIWOSCI_HARMONOGRAMU"]);

                    // Frequency id 1 is daily, selected as index 0 of the frequency radio.
                    if (iDCzestotliwosciHarmonogramu == 1)
                    {
                        radioGroup_Czestotliwosc.EditValue = 0;

                        int? iDCzestotliwosciDziennejHarmonogramu = PELSANIA.RALSAVEL.OMS.Common.DbHelpers.MsSqlHelper.Instance.GetNullableStructValue<int>(harmScheduleItem["ID_CZESTOTLIWOSCI_DZIENNEJ_HARMONOGRAMU"]);
                        // Daily mode id 1 means one run per day. Any other value, null included,
                        // leaves the daily-mode radio and its fields unset.
                        if (iDCzestotliwosciDziennejHarmonogramu == 1)
                        {
                            radioGroup_czestotliwoscDzienna.EditValue = 0;

                            // The once-a-day time shares the time editor used for one-time runs,
                            // but is read from CZAS_URUCHOMIENIA_GODZINA instead of the one-time
                            // column.
                            timeEdit_GodzinaJedenRaz.EditValue = Convert.ToDateTime(harmScheduleItem["CZAS_URUCHOMIENIA_GODZINA"]);

                            groupControl_czestotliwosc.Enabled = true;
                            groupControl_czestotliwoscDzienna.Enabled = true;
                            groupControl_tygodnieMiesiaca.Enabled = false;
                            groupControl_dniTygodnia.Enabled = false;
                            groupControl_czestotliwoscDziennaCoInterwal.Enabled = false;
                            // Recurring runs have no single date, so the date editor is disabled
                            // and emptied while the time editor keeps its value.
                            dateEdit_DataJedenRaz.Enabled = false;
                            dateEdit_DataJedenRaz.EditValue = null;
                        }
                        else if (iDCzestotliwosciDziennejHarmonogramu == 2)
                        {
                            // Daily mode id 2 runs every N hours between a start time and a stop
                            // time.
                            radioGroup_czestotliwoscDzienna.EditValue = 1;

                            timeEdit_dzienneCoInterwalGodzinaPoczatku.EditValue = Convert.ToDateTime(harmScheduleItem["START_GODZINA"]);
                            timeEdit_dzienneCoInterwalGodzinaKonca.EditValue = Convert.ToDateTime(harmScheduleItem["STOP_GODZINA"]);
                            // NumericUpDown.Value throws ArgumentOutOfRangeException when the
                            // stored hour count lies outside the control's Minimum to Maximum
                            // range.
                            numericUpDown_CoTyleGodzinDziennieCoInterwal.Value = Convert.ToInt32(harmScheduleItem["WYKONAJ_CO_TYLE_GODZIN"]);

                            groupControl_czestotliwosc.Enabled = true;
                            groupControl_czestotliwoscDzienna.Enabled = true;
                            groupControl_tygodnieMiesiaca.Enabled = false;
                            groupControl_dniTygodnia.Enabled = false;
                            groupControl_uruchomienieJedenRaz.Enabled = false;
                            groupControl_czestotliwoscDziennaCoInterwal.Enabled = true;
                            dateEdit_DataJedenRaz.Enabled = false;
                            dateEdit_DataJedenRaz.EditValue = null;

                            // The single-time editor is still filled from
                            // CZAS_URUCHOMIENIA_GODZINA, although its group was disabled above.
                            timeEdit_GodzinaJedenRaz.EditValue = Convert.ToDateTime(harmScheduleItem["CZAS_URUCHOMIENIA_GODZINA"]);
                        }

                    }
                    else if (iDCzestotliwosciHarmonogramu == 2)
                    {
                        // Frequency id 2 is weekly, index 1. Each weekday column is an integer
                        // flag that ticks its box only when it equals 1.
                        radioGroup_Czestotliwosc.EditValue = 1;

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_PONIEDZIALEK"]) == 1)
                        {
                            checkEdit_Poniedzialek.EditValue = true;
                        }
                        else
                        {
                            checkEdit_Poniedzialek.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_WTOREK"]) == 1)
                        {
                            checkEdit_wtorek.EditValue = true;
                        }
                        else
                        {
                            checkEdit_wtorek.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_SRODE"]) == 1)
                        {
                            checkEdit_sroda.EditValue = true;
                        }
                        else
                        {
                            checkEdit_sroda.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_CZWARTEK"]) == 1)
                        {
                            checkEdit_czwartek.EditValue = true;
                        }
                        else
                        {
                            checkEdit_czwartek.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_PIATEK"]) == 1)
                        {
                            checkEdit_piatek.EditValue = true;
                        }
                        else
                        {
                            checkEdit_piatek.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_SOBOTE"]) == 1)
                        {
                            checkEdit_sobota.EditValue = true;
                        }
                        else
                        {
                            checkEdit_sobota.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_NIEDZIELE"]) == 1)
                        {
                            checkEdit_niedziela.EditValue = true;
                        }
                        else
                        {
                            checkEdit_niedziela.EditValue = false;
                        }

                        // The weekly path enables the day-of-week group and the one-time group,
                        // which holds the run time. The date editor stays disabled and empty.
                        groupControl_czestotliwosc.Enabled = true;
                        groupControl_czestotliwoscDzienna.Enabled = false;
                        groupControl_tygodnieMiesiaca.Enabled = false;
                        groupControl_dniTygodnia.Enabled = true;
                        groupControl_uruchomienieJedenRaz.Enabled = true;
                        groupControl_czestotliwoscDziennaCoInterwal.Enabled = false;
                        dateEdit_DataJedenRaz.Enabled = false;
                        dateEdit_DataJedenRaz.EditValue = null;

                        // For weekly runs the time comes from START_GODZINA, not from the one-time
                        // time column.
                        timeEdit_GodzinaJedenRaz.EditValue = Convert.ToDateTime(harmScheduleItem["START_GODZINA"]);
                    }
                    else if (iDCzestotliwosciHarmonogramu == 3)
                    {
                        // Frequency id 3 is monthly, index 2. The same range rule as the hour
                        // count applies to the day number.
                        radioGroup_Czestotliwosc.EditValue = 2;
                        numericUpDown_numerDniaWMiesiacu.Value = Convert.ToInt32(harmScheduleItem["NUMER_DNIA_W_MIESIACU"]);

                        // Five week-of-month flags follow, the last one covering the month's last
                        // week. Each ticks only on exactly 1.
                        if (Convert.ToInt32(harmScheduleItem["CZY_W_PIERWSZY_TYDZIEN"]) == 1)
                        {
                            checkEdit_pierwszyTydzien.EditValue = true;
                        }
                        else
                        {
                            checkEdit_pierwszyTydzien.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["CZY_W_DRUGI_TYDZIEN"]) == 1)
                        {
                            checkEdit_drugiTydzien.EditValue = true;
                        }
                        else
                        {
                            checkEdit_drugiTydzien.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["CZY_W_TRZECI_TYDZIEN"]) == 1)
                        {
                            checkEdit_trzeciTydzien.EditValue = true;
                        }
                        else
                        {
                            checkEdit_trzeciTydzien.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["CZY_W_CZWARTY_TYDZIEN"]) == 1)
                        {
                            checkEdit_czwartyTydzien.EditValue = true;
                        }
                        else
                        {
                            checkEdit_czwartyTydzien.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["CZY_W_OSTATNI_TYDZIEN"]) == 1)
                        {
                            checkEdit_ostatniTydzien.EditValue = true;
                        }
                        else
                        {
                            checkEdit_ostatniTydzien.EditValue = false;
                        }

                        // The weekday flags are loaded here as on the weekly path, so a monthly
                        // item can name weekdays inside the ticked weeks.
                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_PONIEDZIALEK"]) == 1)
                        {
                            checkEdit_Poniedzialek.EditValue = true;
                        }
                        else
                        {
                            checkEdit_Poniedzialek.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_WTOREK"]) == 1)
                        {
                            checkEdit_wtorek.EditValue = true;
                        }
                        else
                        {
                            checkEdit_wtorek.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_SRODE"]) == 1)
                        {
                            checkEdit_sroda.EditValue = true;
                        }
                        else
                        {
                            checkEdit_sroda.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_CZWARTEK"]) == 1)
                        {
                            checkEdit_czwartek.EditValue = true;
                        }
                        else
                        {
                            checkEdit_czwartek.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_PIATEK"]) == 1)
                        {
                            checkEdit_piatek.EditValue = true;
                        }
                        else
                        {
                            checkEdit_piatek.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_SOBOTE"]) == 1)
                        {
                            checkEdit_sobota.EditValue = true;
                        }
                        else
                        {
                            checkEdit_sobota.EditValue = false;
                        }

                        if (Convert.ToInt32(harmScheduleItem["URUCHOM_W_NIEDZIELE"]) == 1)
                        {
                            checkEdit_niedziela.EditValue = true;
                        }
                        else
                        {
                            checkEdit_niedziela.EditValue = false;
                        }

                        timeEdit_GodzinaJedenRaz.EditValue = Convert.ToDateTime(harmScheduleItem["START_GODZINA"]);

                        // A positive day number means a fixed day of the month. The week
                        // checkboxes keep their loaded values but each is disabled, and the
                        // day-of-week group is turned off. For example, day 15 shows 15 with weeks
                        // and weekdays locked, while day 0 takes the else branch, where both can
                        // be edited.
                        if (Convert.ToInt32(harmScheduleItem["NUMER_DNIA_W_MIESIACU"]) > 0)
                        {
                            groupControl_czestotliwosc.Enabled = true;
                            groupControl_czestotliwoscDzienna.Enabled = false;
                            groupControl_tygodnieMiesiaca.Enabled = true;
                            groupControl_dniTygodnia.Enabled = false;
                            groupControl_uruchomienieJedenRaz.Enabled = true;
                            dateEdit_DataJedenRaz.Enabled = false;
                            dateEdit_DataJedenRaz.EditValue = null;

                            timeEdit_GodzinaJedenRaz.EditValue = Convert.ToDateTime(harmScheduleItem["START_GODZINA"]);

                            groupControl_czestotliwoscDziennaCoInterwal.Enabled = false;

                            // The week checkboxes are disabled one by one while their group stays
                            // enabled, so the loaded ticks remain visible but cannot be changed.
                            checkEdit_pierwszyTydzien.Enabled = false;
                            checkEdit_drugiTydzien.Enabled = false;
                            checkEdit_trzeciTydzien.Enabled = false;
                            checkEdit_czwartyTydzien.Enabled = false;
                            checkEdit_ostatniTydzien.Enabled = false;

                        }
                        else
                        {
                            // With a day number of zero or less, the run is set by ticked weeks
                            // and weekdays, so both of those groups are enabled.
                            groupControl_czestotliwosc.Enabled = true;
                            groupControl_czestotliwoscDzienna.Enabled = false;
                            groupControl_tygodnieMiesiaca.Enabled = true;
                            groupControl_dniTygodnia.Enabled = true;
                            groupControl_uruchomienieJedenRaz.Enabled = true;
                            dateEdit_DataJedenRaz.Enabled = false;
                            dateEdit_DataJedenRaz.EditValue = null;

                            timeEdit_GodzinaJedenRaz.EditValue = Convert.ToDateTime(harmScheduleItem["START_GODZINA"]);

                            groupControl_czestotliwoscDziennaCoInterwal.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the kind handler below, passing the radio group that raised the change.
        /// </summary>
        private void radioGroup_rodzajHarmonogramu_EditValueChanged(object sender, EventArgs e)
        {
            WysterujFormularzPoWybraniuRodzajuHarmonogramu(sender);
        }

        /// <summary>
        /// Clears every value that depends on the schedule kind, then enables the controls for the
        /// selected kind, so choices made under the previous kind do not carry over.
        /// </summary>
        private void WysterujFormularzPoWybraniuRodzajuHarmonogramu(object sender)
        {
            // The sender must be a RadioGroup. Otherwise control is null and reading SelectedIndex
            // throws NullReferenceException.
            RadioGroup control = sender as RadioGroup;

            // The frequency radio is cleared before the enable logic runs. If its own change
            // handler reacts to this, that handler also sees no selection.
            radioGroup_Czestotliwosc.EditValue = null;
            radioGroup_czestotliwoscDzienna.EditValue = null;           
            checkEdit_pierwszyTydzien.EditValue = false;
            checkEdit_drugiTydzien.EditValue = false;
            checkEdit_trzeciTydzien.EditValue = false;            
            checkEdit_czwartyTydzien.EditValue = false;            
            checkEdit_ostatniTydzien.EditValue = false;            
            checkEdit_Poniedzialek.EditValue = false;
            checkEdit_wtorek.EditValue = false;
            checkEdit_sroda.EditValue = false;
            checkEdit_czwartek.EditValue = false;
            checkEdit_piatek.EditValue = false;
            checkEdit_sobota.EditValue = false;
            checkEdit_niedziela.EditValue = false;

            timeEdit_dzienneCoInterwalGodzinaPoczatku.EditValue = null;
            timeEdit_dzienneCoInterwalGodzinaKonca.EditValue = null;
            // The hour count resets to 0. This requires 0 to lie within the control's Minimum to
            // Maximum range, or the assignment throws.
            numericUpDown_CoTyleGodzinDziennieCoInterwal.Value = 0;


            // Index 0 is a single run. The frequency groups are switched off, and the date and
            // time default to the current moment.
            if (control.SelectedIndex == 0)
            {
                groupControl_czestotliwosc.Enabled = false;
                groupControl_czestotliwoscDzienna.Enabled = false;
                groupControl_tygodnieMiesiaca.Enabled = false;
                groupControl_dniTygodnia.Enabled = false;
                groupControl_czestotliwoscDziennaCoInterwal.Enabled = false;

                groupControl_uruchomienieJedenRaz.Enabled = true;
                dateEdit_DataJedenRaz.Enabled = true;
                dateEdit_DataJedenRaz.EditValue = DateTime.Now;
                timeEdit_GodzinaJedenRaz.EditValue = DateTime.Now;
            }
            else if (control.SelectedIndex == 1)
            {
                // Index 1 is recurring. Only the frequency group opens until a frequency is
                // picked, and the one-time date and time are emptied. Any other index changes no
                // enabled state.
                groupControl_czestotliwosc.Enabled = true;
                groupControl_czestotliwoscDzienna.Enabled = false;
                groupControl_tygodnieMiesiaca.Enabled = false;
                groupControl_dniTygodnia.Enabled = false;
                groupControl_uruchomienieJedenRaz.Enabled = false;
                dateEdit_DataJedenRaz.EditValue = null;
                timeEdit_GodzinaJedenRaz.EditValue = null;
                groupControl_czestotliwoscDziennaCoInterwal.Enabled = false;
            }
        }

        /// <summary>
        /// Delegates to the frequency handler below with the radio group that changed.
        /// </summary>
        private void radioGroup_Czestotliwosc_EditValueChanged(object sender, EventArgs e)
        {
            WysterujFormularzPoWybraniuCzestotliwosci(sender);
        }

        /// <summary>
        /// Enables the groups for the chosen frequency, then clears every dependent value whatever
        /// index is selected, so a new frequency always starts empty.
        /// </summary>
        private void WysterujFormularzPoWybraniuCzestotliwosci(object sender)
        {
            RadioGroup control = sender as RadioGroup;


            // Index 0 is daily. Only the daily-mode group opens, and the interval group waits
            // until "every N hours" is chosen.
            if (control.SelectedIndex == 0)
            {
                groupControl_czestotliwoscDzienna.Enabled = true;
                groupControl_tygodnieMiesiaca.Enabled = false;
                groupControl_dniTygodnia.Enabled = false;
                groupControl_czestotliwoscDziennaCoInterwal.Enabled = false;
            }
            else if (control.SelectedIndex == 1)
            {
                // Index 1 is weekly, so the day-of-week group is the only one enabled.
                groupControl_czestotliwoscDzienna.Enabled = false;
                groupControl_tygodnieMiesiaca.Enabled = false;
                groupControl_dniTygodnia.Enabled = true;
                groupControl_czestotliwoscDziennaCoInterwal.Enabled = false;
            }
            else if (control.SelectedIndex == 2)
            {
                // Index 2 is monthly. Only the week-of-month group is switched on here, and the
                // interval group's state is left as it was.
                groupControl_czestotliwoscDzienna.Enabled = false;
                groupControl_tygodnieMiesiaca.Enabled = true;
                groupControl_dniTygodnia.Enabled = false;
            }

            // The reset runs after the enabling step, even when nothing is selected. It also
            // empties the one-time date and time, so a new frequency starts without a run time.
            radioGroup_czestotliwoscDzienna.EditValue = null;
            checkEdit_pierwszyTydzien.EditValue = false;
            checkEdit_drugiTydzien.EditValue = false;
            checkEdit_trzeciTydzien.EditValue = false;
            checkEdit_czwartyTydzien.EditValue = false;
            checkEdit_ostatniTydzien.EditValue = false;
            checkEdit_Poniedzialek.EditValue = false;
            checkEdit_wtorek.EditValue = false;
            checkEdit_sroda.EditValue = false;
            checkEdit_czwartek.EditValue = false;
            checkEdit_piatek.EditValue = false;
            checkEdit_sobota.EditValue = false;
            checkEdit_niedziela.EditValue = false;
            dateEdit_DataJedenRaz.EditValue = null;
            timeEdit_GodzinaJedenRaz.EditValue = null;
            timeEdit_dzienneCoInterwalGodzinaPoczatku.EditValue = null;
            timeEdit_dzienneCoInterwalGodzinaKonca.EditValue = null;
            numericUpDown_CoTyleGodzinDziennieCoInterwal.Value = 0;

        }

        /// <summary>
        /// Sets defaults for a schedule item that has no stored row: a single run at the current
        /// moment, active, starting now, with the recurrence groups off.
        /// </summary>
        private void WysterowanieKontrolekDlaNowejPozycjiHarmonogramu()
        {
            groupControl_czestotliwosc.Enabled = false;
            groupControl_czestotliwoscDzienna.Enabled = false;
            groupControl_tygodnieMiesiaca.Enabled = false;
            groupControl_dniTygodnia.Enabled = false;
            groupControl_uruchomienieJedenRaz.Enabled = true;
            groupControl_czestotliwoscDziennaCoInterwal.Enabled = false;

            dateEdit_okresAktywnosciPoczatek.EditValue = DateTime.Now;
            dateEdit_DataJedenRaz.EditValue = DateTime.Now;
            timeEdit_GodzinaJedenRaz.EditValue = DateTime.Now;

            checkEdit_zadanieAktywne.Checked = true;
            // The context is loaded last here, while the load path loads it right after the name.
            ZaladujKontekstNaForme();
        }
        
        /// <summary>
        /// Delegates to the daily-mode handler below with the radio group that changed.
        /// </summary>
        private void radioGroup_czestotliwoscDzienna_EditValueChanged(object sender, EventArgs e)
        {
            WysterujFormularzPoWybraniuCzestotliwosciDziennej(sender);
        }

        /// <summary>
        /// Switches between one run per day and runs at an interval within each day, and fills
        /// default times for the mode chosen.
        /// </summary>
        private void WysterujFormularzPoWybraniuCzestotliwosciDziennej(object sender)
        {
            RadioGroup control = sender as RadioGroup;

            if (control.SelectedIndex == 0)
            {
                // Once a day uses only the time in the one-time group. The date is emptied and
                // locked, and the time defaults to now.
                groupControl_uruchomienieJedenRaz.Enabled = true;
                groupControl_czestotliwoscDziennaCoInterwal.Enabled = false;

                dateEdit_DataJedenRaz.EditValue = null;
                dateEdit_DataJedenRaz.Enabled = false;
                timeEdit_GodzinaJedenRaz.EditValue = DateTime.Now;
            }
            else if (control.SelectedIndex == 1)
            {
                // The interval mode hides the single time and opens the start, stop and hour-count
                // editors.
                groupControl_uruchomienieJedenRaz.Enabled = false;
                groupControl_czestotliwoscDziennaCoInterwal.Enabled = true;

                DateTime czas = DateTime.Now;
                // Start and stop reuse today's date and the current minute and second, but fix the
                // hour. For example, at 14:37:12 start becomes 00:37:12 and stop 23:37:12;
                // milliseconds are dropped by this constructor.
                DateTime startDzienGodzinyPrac = new DateTime(czas.Year, czas.Month, czas.Day, 0, czas.Minute, czas.Second);
                DateTime stopDzienGodzinyPrac = new DateTime(czas.Year, czas.Month, czas.Day, 23, czas.Minute, czas.Second);

                timeEdit_dzienneCoInterwalGodzinaPoczatku.EditValue = startDzienGodzinyPrac;
                timeEdit_dzienneCoInterwalGodzinaKonca.EditValue = stopDzienGodzinyPrac;
            }
        }
        #endregion
    }
}
