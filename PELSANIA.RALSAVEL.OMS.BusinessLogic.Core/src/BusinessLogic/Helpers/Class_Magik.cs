/*
 * Starts the executable at ParametersSettings.MagikExecutableFileFullPath with the given argument
 * string, then blocks the calling thread until that process exits.
 */
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
    public static class Class_Magik
    {
        public static void UruchomMagika(string parametry)
        {
            var Magik = new System.Diagnostics.Process { StartInfo = new System.Diagnostics.ProcessStartInfo(ParametersSettings.MagikExecutableFileFullPath) { Arguments = parametry } };
            Magik.Start();
            Magik.WaitForExit();
       }
    }
}
