using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common
{
    /// <summary>
    /// Bazowa klasa modelująca operację zdefiniowaną na materiale (zazwyczaj będąca opcją menu kontekstowego).
    /// </summary>
    [Serializable()]
    public abstract class BaseOperationItem
    {
        #region Properties

        /// <summary>
        /// Ikona przypisana operacji, wyświetlana w kolekciji (np. w kolekcji przycisków pogrupowanych w palecie dla rybona).
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Zmienna typu <see cref="Nullable{T}" /> (<c> typu <see cref="int" />?</c>) wskazująca indeks ikony, która jest wyświetlana obok
        /// opcji menu kontekstowego lub przycisku toolbara etc. Ikony należy przechowywać w kolekcji <see cref="DevExpress.Utils.ImageCollection" />
        /// i przypisać jej samej obiektowi podklasy <see cref="BaseMenuContainer" />.
        /// </summary>
        public int? ImageIndex { get; set; }

        /// <summary>
        /// Nazwa operacji.
        /// </summary>
        public string OperationName { get; set; }

        /// <summary>
        /// Treść podpowiedzi do operacji.
        /// </summary>
        public string OperationTip { get; set; }

        /// <summary>
        /// Zdarzenie operacji.
        /// </summary>
        public EventHandler OperationHandler { get; set; }

        /// <summary>
        /// Informacja o elemencie.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Typ operacji.
        /// </summary>
        public EnumOperationKind OperationKind { get; set; }

        /// <summary>
        /// Wynik funkcji obsługującej operację.
        /// </summary>
        public DialogResult DialogResult { get; set; }

        #endregion

    }
}
