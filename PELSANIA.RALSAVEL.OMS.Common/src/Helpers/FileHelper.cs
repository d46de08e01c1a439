using System;
using System.IO;
using System.Linq;
using System.Text;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Odczyt treści plików tekstowych z rozpoznaniem kodowania oraz scalanie plików folderu.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Czyta plik jako tekst. Kodowanie: ze znacznika BOM (UTF-8, UTF-16), a bez niego, gdy
        /// detectEncoding, UTF-8 jeśli bajty są poprawnym UTF-8 z znakami spoza ASCII, w pozostałych
        /// przypadkach defaultEncoding. stripBomIfExist usuwa znacznik z wyniku. Brak pliku przy
        /// tryReadFileEvenIfFileNotExist daje null zamiast wyjątku. Szyfrowana treść
        /// (encryptSecretKey) nie jest obsługiwana.
        /// </summary>
        public static string GetFileContentEncodedString(string filePath, bool detectEncoding, Encoding defaultEncoding, bool stripBomIfExist,
            string encryptSecretKey, bool tryReadFileEvenIfFileNotExist, out Encoding sourceEncoding)
        {
            sourceEncoding = null;
            if (encryptSecretKey != null) throw new NotSupportedException("Odczyt zaszyfrowanej treści pliku nie jest obsługiwany.");
            if (tryReadFileEvenIfFileNotExist && !File.Exists(filePath)) return null;

            byte[] bytes = File.ReadAllBytes(filePath);
            int bomLength = 0;
            foreach (Encoding candidate in new Encoding[] { new UTF8Encoding(true), new UnicodeEncoding(false, true), new UnicodeEncoding(true, true) })
            {
                byte[] preamble = candidate.GetPreamble();
                if (bytes.Length >= preamble.Length && preamble.SequenceEqual(bytes.Take(preamble.Length)))
                {
                    sourceEncoding = candidate;
                    bomLength = preamble.Length;
                    break;
                }
            }
            if (sourceEncoding == null)
            {
                sourceEncoding = defaultEncoding ?? new UTF8Encoding(false);
                if (detectEncoding && bytes.Any(b => b > 0x7F))
                {
                    try
                    {
                        new UTF8Encoding(false, true).GetString(bytes);
                        sourceEncoding = new UTF8Encoding(false);
                    }
                    catch (ArgumentException)
                    { }
                }
            }
            string text = sourceEncoding.GetString(bytes, bomLength, bytes.Length - bomLength);
            return stripBomIfExist || bomLength == 0 ? text : "\uFEFF" + text;
        }

        /// <summary>
        /// Scala pliki folderu o podanych rozszerzeniach (w kolejności nazw) w jeden plik UTF-8.
        /// Przed treścią każdego pliku zapisuje readTextFormat z {0} = nazwa pliku i
        /// {1} = nowa linia (np. "GO -- {0}{1}").
        /// </summary>
        public static void MergeDirectoryFiles(string inputDirectory, string[] filesExtensionsArray, SearchOption searchOption, string outputFilePath, string readTextFormat)
        {
            string outputFullPath = Path.GetFullPath(outputFilePath);
            var filePaths = Directory.GetFiles(inputDirectory, "*", searchOption)
                .Where(filePath => filesExtensionsArray.Any(extension => extension.Equals(Path.GetExtension(filePath), StringComparison.OrdinalIgnoreCase)))
                .Where(filePath => !Path.GetFullPath(filePath).Equals(outputFullPath, StringComparison.OrdinalIgnoreCase))
                .OrderBy(filePath => filePath, StringComparer.OrdinalIgnoreCase).ToList();

            var merged = new StringBuilder();
            foreach (string filePath in filePaths)
            {
                Encoding sourceEncoding;
                merged.AppendFormat(readTextFormat, Path.GetFileName(filePath), Environment.NewLine);
                merged.AppendLine(GetFileContentEncodedString(filePath, true, Encoding.GetEncoding("windows-1250"), true, null, false, out sourceEncoding));
            }

            PathHelper.EnsureDirectory(Path.GetDirectoryName(outputFullPath));
            File.WriteAllText(outputFullPath, merged.ToString(), new UTF8Encoding(true));
        }
    }
}
