using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers
{
    /// <summary>
    /// Interfejs dla kontrolki mogącej wyłapywać zdarzenie OnKeyDown
    /// </summary>
    public interface ICanHandleOnKeyDown
    {
        /// <summary>
        /// Metoda, która może wyłapywać zdarzenie OnKeyDown
        /// </summary>
        /// <param name="e">Argumenty zdarzenia OnKeyDown</param>
        /// <returns>Czy faktycznie obsłużono to zdarzenie</returns>
        bool HandleOnKeyDown(System.Windows.Forms.KeyEventArgs e);
    }

    /// <summary>
    /// Interfejs dla kontrolek typu "kontrolka edycyjna w oknie".
    /// </summary>
    public interface IEditControl : ICanHandleOnKeyDown
    {
        /// <summary>
        /// Metoda obsługi naciśnięcia przycisku zapisu.
        /// </summary>
        /// <returns>Wartość false, jeżeli nie został wykonany zapis, a true, gdy nastąpił zapis.</returns>
        bool DoSave();

        /// <summary>
        /// Metoda obsługi naciśnięcia przycisku anulowania.
        /// </summary>
        /// <returns>Wynik operacji anulowania.</returns>
        bool DoCancel();

        /// <summary>
        /// Ustala parametry formularza klienta.
        /// </summary>
        void SetParentFormProperties();
        
    }

    /// <summary>
    /// Interfejs dla formularzy, które mogą być rodzicami dzieci implementujących IEditControl
    /// </summary>
    public interface IEditControlParentForm {

        /// <summary>
        /// Metoda ustawiająca stan "włączony" dla akcji save
        /// </summary>
        /// <param name="enabled">Czy akcja zapisu ma być dostępna</param>
        void SetSaveActionEnabled(bool enabled);
    }
}
