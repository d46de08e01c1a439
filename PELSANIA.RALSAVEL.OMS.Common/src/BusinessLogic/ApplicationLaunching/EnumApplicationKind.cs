namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching
{
    /// <summary>
    /// Edycja uruchomionej aplikacji. Nazwa wartości trafia do nazwy zdarzenia blokującego drugą
    /// kopię oraz do przełącznika /by linii poleceń usługi.
    /// </summary>
    public enum EnumApplicationKind
    {
        BOK = 0,
        MZB = 1,
    }
}
