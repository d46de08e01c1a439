using System.Xml.XPath;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    public static class XPathNavigableHelper
    {
        /// <summary>
        /// Tworzy nawigator dokumentu. Zarządzany kod .NET nie zmienia stanu koprocesora (FPU),
        /// więc nie ma tu czego ustawiać poza utworzeniem nawigatora.
        /// </summary>
        public static XPathNavigator CreateNavigatorAndInitializeFPU(IXPathNavigable navigable)
        {
            return navigable.CreateNavigator();
        }
    }
}
