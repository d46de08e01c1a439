using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers
{
    /// <summary>
    /// Rodzaj (poziom) komunikatu statusu. Opis wartości jest nagłówkiem okna komunikatu.
    /// </summary>
    public enum StatusMessageType
    {
        /// <summary>
        /// Brak komunikatu (czyszczenie paska statusu).
        /// </summary>
        [EnumDescription("Komunikat")]
        Clear,

        /// <summary>
        /// Informacja.
        /// </summary>
        [EnumDescription("Informacja")]
        Information,

        /// <summary>
        /// Ostrzeżenie.
        /// </summary>
        [EnumDescription("Uwaga")]
        Warning,

        /// <summary>
        /// Błąd.
        /// </summary>
        [EnumDescription("Błąd")]
        Error
    }
}
