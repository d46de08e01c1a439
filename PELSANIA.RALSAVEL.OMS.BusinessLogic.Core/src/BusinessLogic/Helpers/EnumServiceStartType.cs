using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
    /// <summary>
    /// How a Windows service starts; the values are those of the service manager (sc start=).
    /// </summary>
    public enum EnumServiceStartType
    {
        [EnumDescription("Automatyczny")]
        Automatic = 2,

        [EnumDescription("Ręczny")]
        OnDemand = 3,

        [EnumDescription("Wyłączony")]
        Disabled = 4
    }
}
