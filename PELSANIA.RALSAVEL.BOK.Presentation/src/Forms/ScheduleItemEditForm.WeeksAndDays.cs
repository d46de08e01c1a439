/*
 * Keeps the schedule editor's day-of-month, week-of-month, weekday and one-time run controls
 * consistent with each other. A change to the day number sets the week boxes, which in turn set
 * the weekday group, and weekday changes then decide the one-time date and time editors.
 * Programmatic unchecking raises the same CheckedChanged handlers as a click, so one edit can
 * cascade through every level. Each level resets the level below it, so picking a fixed day
 * discards week and weekday choices.
 */
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    public partial class ScheduleItemEditForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // Funkcje pomocnicze do obsługi metody takiej działania Harmonogramu jak ostatni dzień tygodniach miesięca (Wybór ostanit piątek marca) dniami w miesiącu
        private void WyczyscDniTygodnia()
        {
            // Unchecking a box that was checked raises its handler, so
            // WysterujKontrolkiDniTygodnia runs again; once the last box is cleared it sees no
            // weekday checked.
            this.checkEdit_Poniedzialek.Checked = false;
            this.checkEdit_wtorek.Checked = false;
            this.checkEdit_sroda.Checked = false;
            this.checkEdit_czwartek.Checked = false;
            this.checkEdit_piatek.Checked = false;
            this.checkEdit_sobota.Checked = false;
            this.checkEdit_niedziela.Checked = false;
        }

        /// <summary>
        /// The weekday group is usable only while at least one week of the month is chosen.
        /// </summary>
        private void UstawKontrolkiDlaTygodnia()
        {
            // For example, with only the last week checked the group stays enabled, and unchecking
            // it takes the else branch.
            if (this.checkEdit_pierwszyTydzien.Checked == true ||
                this.checkEdit_drugiTydzien.Checked == true ||
                this.checkEdit_trzeciTydzien.Checked == true ||
                this.checkEdit_czwartyTydzien.Checked == true ||
                checkEdit_ostatniTydzien.Checked == true)
            {
                this.groupControl_dniTygodnia.Enabled = true;
            }
            else
            {
                // Weekdays are cleared before the group is disabled so that no hidden selection
                // stays behind the disabled group.
                WyczyscDniTygodnia();
                this.groupControl_dniTygodnia.Enabled = false;
            }
        }

        /// <summary>
        /// All five week handlers share one method because the result depends only on the combined
        /// state of the boxes, not on which one changed.
        /// </summary>
        private void checkEdit_pierwszyTydzien_CheckedChanged(object sender, EventArgs e)
        {
            UstawKontrolkiDlaTygodnia();
        }

        private void checkEdit_drugiTydzien_CheckedChanged(object sender, EventArgs e)
        {
            UstawKontrolkiDlaTygodnia();
        }

        private void checkEdit_trzeciTydzien_CheckedChanged(object sender, EventArgs e)
        {
            UstawKontrolkiDlaTygodnia();
        }

        private void checkEdit_czwartyTydzien_CheckedChanged(object sender, EventArgs e)
        {
            UstawKontrolkiDlaTygodnia();
        }

        private void checkEdit_ostatniTydzien_CheckedChanged(object sender, EventArgs e)
        {
            UstawKontrolkiDlaTygodnia();
        }

        /// <summary>
        /// A day number of 0 means no fixed day, so the week boxes become selectable; any other
        /// value locks them.
        /// </summary>
        private void WysterujKontrolkiTygodniMiesiaca()
        {
            if (this.numericUpDown_numerDniaWMiesiacu.Value == 0)
            {
                this.checkEdit_pierwszyTydzien.Enabled = true;
                this.checkEdit_drugiTydzien.Enabled = true;
                this.checkEdit_trzeciTydzien.Enabled = true;
                this.checkEdit_czwartyTydzien.Enabled = true;
                this.checkEdit_ostatniTydzien.Enabled = true;
            }
            else
            {
                this.checkEdit_pierwszyTydzien.Enabled = false;
                this.checkEdit_drugiTydzien.Enabled = false;
                this.checkEdit_trzeciTydzien.Enabled = false;
                this.checkEdit_czwartyTydzien.Enabled = false;
                this.checkEdit_ostatniTydzien.Enabled = false;
            }

            // Weeks are unchecked in both branches, so changing the day number always discards
            // earlier week choices.
            this.checkEdit_pierwszyTydzien.Checked = false;
            this.checkEdit_drugiTydzien.Checked = false;
            this.checkEdit_trzeciTydzien.Checked = false;
            this.checkEdit_czwartyTydzien.Checked = false;
            this.checkEdit_ostatniTydzien.Checked = false;

            // With every week just unchecked this always takes the clearing path. It is called
            // directly because no week handler fires when no week was checked beforehand.
            UstawKontrolkiDlaTygodnia();
        }

        private void numericUpDown_numerDniaWMiesiacu_ValueChanged(object sender, EventArgs e)
        {
            string caption = "Uwaga";

            // The week controls are set first: clearing a chosen week clears its weekdays, whose
            // handler switches the one-time group off, so a fixed day enables it only afterwards.
            WysterujKontrolkiTygodniMiesiaca();

            // At 0 the one-time group is left as the weekday logic set it.
            if (this.numericUpDown_numerDniaWMiesiacu.Value != 0)
            {
                // For example, 40 shows the warning and resets to 0, while 15 takes the else
                // branch.
                if ((this.numericUpDown_numerDniaWMiesiacu.Value < 1) ||
                   (this.numericUpDown_numerDniaWMiesiacu.Value > 31))
                {
                    LogEx.Instance.ShowMessage("Numer dnia nie może przekraczać zakresu wartości od 1 do 31.", caption,
                          System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    // Assigning 0 raises ValueChanged again. The nested call takes the 0 path and
                    // sets the week controls once more.
                    this.numericUpDown_numerDniaWMiesiacu.Value = 0;
                }
                else
                {
                    // A fixed day keeps only the run time editable: the date is cleared and
                    // locked, and the time defaults to the current moment.
                    this.groupControl_uruchomienieJedenRaz.Enabled = true;
                    this.dateEdit_DataJedenRaz.Enabled = false;
                    this.dateEdit_DataJedenRaz.EditValue = null;
                    this.timeEdit_GodzinaJedenRaz.EditValue = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Picks the state of the one-time editors from two inputs: whether any weekday is checked
        /// and the schedule kind value.
        /// </summary>
        private void WysterujKontrolkiDniTygodnia()
        {
            if (this.checkEdit_Poniedzialek.Checked == true ||
                this.checkEdit_wtorek.Checked == true ||
                this.checkEdit_sroda.Checked == true ||
                this.checkEdit_czwartek.Checked == true ||
                this.checkEdit_piatek.Checked == true ||
                this.checkEdit_sobota.Checked == true ||
                this.checkEdit_niedziela.Checked == true)
            {
                // Any weekday enables the group, but the date stays empty and locked because the
                // weekdays determine the run date.
                this.groupControl_uruchomienieJedenRaz.Enabled = true;
                this.dateEdit_DataJedenRaz.EditValue = null;
                this.dateEdit_DataJedenRaz.Enabled = false;
                this.timeEdit_GodzinaJedenRaz.EditValue = DateTime.Now;
            }
            else
            {
                // With no weekday checked, a kind other than "0" disables the whole one-time
                // group.
                if (this.radioGroup_rodzajHarmonogramu.EditValue.ToString() != "0")
                {
                    this.groupControl_uruchomienieJedenRaz.Enabled = false;
                    this.dateEdit_DataJedenRaz.EditValue = null;
                    this.dateEdit_DataJedenRaz.Enabled = false;
                    this.timeEdit_GodzinaJedenRaz.EditValue = DateTime.Now;
                }
                else
                {
                    // For kind "0" the date becomes editable and defaults to now; the group's
                    // Enabled state is left unchanged here.
                    this.dateEdit_DataJedenRaz.Enabled = true;
                    this.dateEdit_DataJedenRaz.EditValue = DateTime.Now;
                    this.timeEdit_GodzinaJedenRaz.EditValue = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// All seven weekday handlers share one method because only the combined state of the boxes
        /// matters.
        /// </summary>
        private void checkEdit_Poniedzialek_CheckedChanged(object sender, EventArgs e)
        {
            WysterujKontrolkiDniTygodnia();
        }

        private void checkEdit_wtorek_CheckedChanged(object sender, EventArgs e)
        {
            WysterujKontrolkiDniTygodnia();
        }

        private void checkEdit_sroda_CheckedChanged(object sender, EventArgs e)
        {
            WysterujKontrolkiDniTygodnia();
        }

        private void checkEdit_czwartek_CheckedChanged(object sender, EventArgs e)
        {
            WysterujKontrolkiDniTygodnia();
        }

        private void checkEdit_piatek_CheckedChanged(object sender, EventArgs e)
        {
            WysterujKontrolkiDniTygodnia();
        }

        private void checkEdit_sobota_CheckedChanged(object sender, EventArgs e)
        {
            WysterujKontrolkiDniTygodnia();
        }

        private void checkEdit_niedziela_CheckedChanged(object sender, EventArgs e)
        {
            WysterujKontrolkiDniTygodnia();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is released only on an explicit dispose, before
            // the base form disposes itself.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
