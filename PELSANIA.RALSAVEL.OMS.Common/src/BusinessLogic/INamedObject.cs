namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic
{
    /// <summary>
    /// Obiekt posiadający nazwę (np. nazwana lista powiązań).
    /// </summary>
    public interface INamedObject
    {
        string Name { get; }
    }
}
