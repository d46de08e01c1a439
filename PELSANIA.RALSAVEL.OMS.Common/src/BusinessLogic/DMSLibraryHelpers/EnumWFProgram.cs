namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.DMSLibraryHelpers
{
    /// <summary>
    /// Program, w którego kontekście działa biblioteka archiwum dokumentów; wartość to kod
    /// programu (PRGKOD) przekazywany do biblioteki jako short.
    /// </summary>
    public enum EnumWFProgram : short
    {
        FKPRoGA = 1,
    }
}
