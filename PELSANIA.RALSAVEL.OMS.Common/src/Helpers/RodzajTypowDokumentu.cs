namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Rodzaj typów dokumentów prezentowanych i zapisywanych dla zadania harmonogramu.
    /// Skróty DF, DH i DM mają te same wartości co pełne nazwy (interfejs ustawia pełne nazwy,
    /// zapis porównuje ze skrótami).
    /// </summary>
    public enum RodzajTypowDokumentu
    {
        Autogenerowane = 0,
        DokumentyHandlowe = 1,
        DokumentyFinansowe = 2,
        DokumentyMagazynowe = 3,

        DH = DokumentyHandlowe,
        DF = DokumentyFinansowe,
        DM = DokumentyMagazynowe,
    }
}
