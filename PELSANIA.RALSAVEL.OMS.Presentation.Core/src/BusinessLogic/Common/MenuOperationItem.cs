using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common
{
    /// <summary>
    /// Operacja dostępna z przycisku, elementu rybona lub przycisku wirtualnego, wraz ze skrótem klawiszowym.
    /// </summary>
    public class MenuOperationItem : BaseOperationItem
    {
        #region Properties

        /// <summary>
        /// Klawisz (z modyfikatorami) skrótu operacji lub null, gdy operacja nie ma skrótu.
        /// </summary>
        public Keys? ItemShortcutKey { get; set; }

        /// <summary>
        /// Drugi klawisz skrótu dwuklawiszowego lub null.
        /// </summary>
        public Keys? ItemShortcutSecondKey { get; set; }

        /// <summary>
        /// Tekst wyświetlany jako opis skrótu (null: tekst domyślny).
        /// </summary>
        public string ItemShortcutDisplayText { get; set; }

        #endregion
    }
}
