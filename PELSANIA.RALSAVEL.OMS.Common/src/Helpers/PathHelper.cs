using System;
using System.IO;
using System.Text.RegularExpressions;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Operacje na ścieżkach. Ścieżki z kodu i ustawień używają '\'; na systemie z innym
    /// separatorem (Mono na Linuksie) jest on zamieniany na separator systemu.
    /// </summary>
    public static class PathHelper
    {
        /// <summary>
        /// Rozwija nazwy folderów w postaci %Nazwa%: PersonalDirectory, CommonAppData oraz nazwy
        /// z Environment.SpecialFolder (np. CommonProgramFilesX86), potem zmienne środowiskowe;
        /// zwraca pełną ścieżkę.
        /// </summary>
        public static string GetFullPath(string pathWithPlaceholders)
        {
            if (string.IsNullOrEmpty(pathWithPlaceholders)) return pathWithPlaceholders;
            string path = Regex.Replace(pathWithPlaceholders, @"%([^%\\/]+)%", match =>
            {
                string name = match.Groups[1].Value;
                Environment.SpecialFolder folder;
                if (name.Equals("PersonalDirectory", StringComparison.OrdinalIgnoreCase)) folder = Environment.SpecialFolder.Personal;
                else if (name.Equals("CommonAppData", StringComparison.OrdinalIgnoreCase)) folder = Environment.SpecialFolder.CommonApplicationData;
                else if (!Enum.TryParse(name, true, out folder)) return match.Value;
                return Environment.GetFolderPath(folder);
            });
            return Path.GetFullPath(ToSystemSeparators(Environment.ExpandEnvironmentVariables(path)));
        }

        /// <summary>
        /// Łączy folder z nazwą lub ścieżką względną; separator na początku drugiej części nie
        /// czyni jej ścieżką bezwzględną.
        /// </summary>
        public static string CombineEx(string directoryPath, string fileOrRelativePath)
        {
            fileOrRelativePath = ToSystemSeparators(fileOrRelativePath ?? string.Empty).TrimStart(Path.DirectorySeparatorChar);
            return string.IsNullOrEmpty(directoryPath) ? fileOrRelativePath : Path.Combine(ToSystemSeparators(directoryPath), fileOrRelativePath);
        }

        /// <summary>
        /// Tworzy folder, jeśli nie istnieje; false, gdy ścieżka jest pusta lub folderu nie da się
        /// utworzyć (błąd trafia do logu).
        /// </summary>
        public static bool EnsureDirectory(string directoryPath)
        {
            if (string.IsNullOrEmpty(directoryPath)) return false;
            try
            {
                Directory.CreateDirectory(ToSystemSeparators(directoryPath));
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteError(ex);
                return false;
            }
        }

        /// <summary>
        /// Folder nadrzędny ścieżki; dla samej nazwy pliku pusty tekst albo null (nullIfEmpty).
        /// </summary>
        public static string GetParentDirectoryPath(string path, bool nullIfEmpty)
        {
            string result = Path.GetDirectoryName(ToSystemSeparators(path));
            return nullIfEmpty && string.IsNullOrEmpty(result) ? null : result;
        }

        public static string GetFileName(string path)
        {
            return Path.GetFileName(ToSystemSeparators(path));
        }

        static string ToSystemSeparators(string path)
        {
            return path == null || Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
