using DevExpress.XtraBars;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Properties;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common
{
    /// <summary>
    /// Klasa reprezentująca wirtualny przycisk w oknach.
    /// </summary>
    public class VirtualButton
    {
        #region Fields

        bool enabled;
        MenuOperationItem operationItem;
        BarShortcut shortcut;

        #endregion

        #region Properties

        /// <summary>
        /// Wskazuje, czy wirtualny przycisk jest dostępny (Domyślnie: true).
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Operacja powiązana z wirtualnym przyciskiem.
        /// </summary>
        protected MenuOperationItem OperationItem
        {
            get { return operationItem; }
            set { operationItem = value; }
        }

        /// <summary>
        /// Skrót klawiszowy pobrany z obiektu typu <see cref="MenuOperationItem" />.
        /// </summary>
        protected BarShortcut Shortcut
        {
            get { return shortcut; }
            private set 
            { 
                shortcut = value; 
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Inicjalizuje obiekt typu <see cref="VirtualButton" />.
        /// </summary>
        /// <param name="menuOperationItem">Element operacji.</param>
        public VirtualButton(MenuOperationItem menuOperationItem)
        {
            // New buttons start enabled; while disabled, a matching shortcut still counts as
            // handled but runs nothing.
            Enabled = true;

            SetProperties(menuOperationItem);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Ustawia właściwości na podstawie parametru <paramref name="menuOperationItem" />.
        /// </summary>
        /// <param name="menuOperationItem">Element operacji.</param>
        public void SetProperties(MenuOperationItem menuOperationItem)
        {
            OperationItem = menuOperationItem;
            // The shortcut is read once here. A later change to the item's shortcut has no effect
            // until SetProperties is called again.
            Shortcut = menuOperationItem.GetItemShortcutFromMenuOperationItem();
        }

        /// <summary>
        /// Zdarzenie realizowane w przypadku naciśnięcia skrótu klawiszowego.
        /// </summary>
        /// <param name="e">Argument zdarzenia.</param>
        /// <returns>prawda, gdy obsłużono skrót</returns>
        public bool HandleOnKeyDown(KeyEventArgs e)
        {
            bool result = true;

            // The whole KeyData is compared, modifiers included, so Ctrl+Shift+S does not trigger
            // a Ctrl+S shortcut.
            if ((Shortcut != null) && (e.KeyData == Shortcut.Key))
            {
                // A matching key returns true even when the button is disabled or has no handler,
                // so the caller treats the key as consumed.
                PerformSafeClick();
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Zdarzenie realizowane po naciśnięciu skrótu klawiszowego.
        /// </summary>
        public void PerformSafeClick()
        {
            if (this.Enabled)
            {
                if ((operationItem != null) && (operationItem.OperationHandler != null))
                {
                    // The button is passed as the sender, not the operation item.
                    operationItem.OperationHandler(this, System.EventArgs.Empty);
                }
            }
        }

        #endregion
    }

}
