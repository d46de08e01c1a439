/*
 * Holds a service startup mode and a creator name, both kept as unchecked strings.
 */
namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching
{
    public class BOServiceStarupContext
    {
        public string ServiceStartupMode { get; private set; }
        public string CreatedBy { get; private set; }

        /// <summary>
        /// This is the only way to set either property, and before any call both remain null.
        /// </summary>
        public void SetProperties(string serviceStartupMode, string createdBy) 
        {
            ServiceStartupMode = serviceStartupMode;
            CreatedBy = createdBy;
        }

        public bool IsValid()
        {
            return true;
        }

    }
}
