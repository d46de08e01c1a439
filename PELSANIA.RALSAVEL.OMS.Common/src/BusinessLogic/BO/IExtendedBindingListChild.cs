namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO
{
    /// <summary>
    /// Element listy ChildLimitedExtendedBindingList; zna listę, do której aktualnie należy.
    /// </summary>
    public interface IExtendedBindingListChild<T>
    {
        ExtendedBindingList<T> ParentList { get; set; }
    }
}
