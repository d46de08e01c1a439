/*
 * Contract for objects that carry a readable and settable selection flag.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic
{
    public interface ISelectable
    {
        bool Selected { get; set; }
    }
}
