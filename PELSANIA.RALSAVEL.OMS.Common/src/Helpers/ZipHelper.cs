using ICSharpCode.SharpZipLib.Zip;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Archiwa ZIP chronione hasłem (biblioteka SharpZipLib).
    /// </summary>
    public static class ZipHelper
    {
        /// <summary>
        /// Pakuje całą zawartość folderu (z podfolderami) do pliku ZIP z hasłem.
        /// </summary>
        public static void ZipDirectory(string sourceDirectory, string zipFilePath, string password)
        {
            new FastZip { Password = password, CreateEmptyDirectories = true }
                .CreateZip(PathHelper.GetFullPath(zipFilePath), PathHelper.GetFullPath(sourceDirectory), true, null);
        }

        /// <summary>
        /// Rozpakowuje plik ZIP z hasłem do folderu (istniejące pliki są nadpisywane).
        /// </summary>
        public static void UnzipFile(string zipFilePath, string targetDirectory, string password)
        {
            new FastZip { Password = password, CreateEmptyDirectories = true }
                .ExtractZip(PathHelper.GetFullPath(zipFilePath), PathHelper.GetFullPath(targetDirectory), null);
        }
    }
}
