using System.Windows.Forms;

using DevExpress.XtraEditors;

using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    /// <summary>
    /// Bazowa kontrolka użytkownika dla widoków aplikacji, mogąca obsługiwać skróty klawiszowe
    /// przekazywane z formularza (<see cref="ICanHandleOnKeyDown" />).
    /// </summary>
    public class BaseUserControl : XtraUserControl, ICanHandleOnKeyDown
    {
        #region ICanHandleOnKeyDown Members

        /// <summary>
        /// Obsługuje naciśnięcie klawisza przekazane z formularza. Podklasy sprawdzają swoje przyciski
        /// operacji, a na końcu wywołują tę metodę, która niczego nie obsługuje.
        /// </summary>
        /// <param name="e">Argumenty zdarzenia OnKeyDown.</param>
        /// <returns>Czy obsłużono zdarzenie (tu zawsze false).</returns>
        public virtual bool HandleOnKeyDown(KeyEventArgs e)
        {
            return false;
        }

        #endregion
    }
}
