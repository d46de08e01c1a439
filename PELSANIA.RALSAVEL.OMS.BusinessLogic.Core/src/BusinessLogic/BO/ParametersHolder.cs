/*
 * Declares a two-value transfer direction enum with display descriptions, and a contract for
 * looking up a parameter value by code with a fallback default and for reloading the values.
 */
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    public enum EnumDataTransferDirection : int
    {
        [EnumDescription("Wysyłka")]
        ToPrimaries = 1
        ,
        [EnumDescription("Odbiór")]
        ToSecondaries = 2
    }

    public interface IParametersHolder
    {
        string GetParameterValue(string code, string defaultValue);
        void Refresh();
    }
}
