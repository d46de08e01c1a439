namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Odczyt pliku wskazanego przez użytkownika w oknie dialogowym (implementacja w warstwie
    /// prezentacji).
    /// </summary>
    public interface IFileDialogHelper
    {
        /// <summary>
        /// Zwraca treść wybranego pliku; canceled jest true, gdy użytkownik nie wybrał pliku.
        /// </summary>
        string TryGetFileContentEncodedString(string fileDialogFilter, out bool canceled);
    }
}
