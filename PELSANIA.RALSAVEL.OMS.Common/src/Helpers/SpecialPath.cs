using System;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Umożliwia operowanie na zmiennych tekstowych, które składają się na daną ścieżkę.
    /// </summary>
    public class SpecialPath
    {
        /// <summary>
        /// Both paths start as null, and nothing here keeps them consistent with each other.
        /// </summary>
        public String PartialPath { get; set; }
        public String FullPath { get; set; }
    }
}
