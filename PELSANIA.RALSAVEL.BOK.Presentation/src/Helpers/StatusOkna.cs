namespace PELSANIA.RALSAVEL.BOK.Presentation.Helpers
{
    /// <summary>
    /// Tryb, w którym otwarto formularz edycji pozycji.
    /// </summary>
    public enum StatusOkna
    {
        /// <summary>
        /// Dodawanie nowej pozycji.
        /// </summary>
        Zapis,

        /// <summary>
        /// Poprawianie istniejącej pozycji.
        /// </summary>
        Modyfikacja,

        /// <summary>
        /// Podgląd istniejącej pozycji bez możliwości zapisu.
        /// </summary>
        Prezentacja,

        /// <summary>
        /// Usuwanie pozycji.
        /// </summary>
        Usuwanie
    }
}
