/*
 * Carries a file location, several boolean flags, an encoding and a key string as settable
 * properties; the class performs no reading itself, and its constructor sets only one flag.
 */
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    public class FileContentRequest
    {
        /// <summary>
        /// Fizyczna lokalizacja pliku.
        /// </summary>
        public FileInfo Info { get; set; }

        public bool GetHash { get; set; }

        public bool GetBytes { get; set; }

        public bool DetectEncoding { get; set; }

        public bool TryDetectEncodingFromXmlBinaryData { get; set; }

        public Encoding DefaultEncoding { get; set; }
        
        public string EncryptSecretKey { get; set; }

        public bool GetEncodedString { get; set; }

        /// <summary>
        /// Blokuje wyjątki podczas odczytywania pliku.
        /// </summary>
        public bool TryReadFileEvenIfFileNotExist { get; set; }

        /// <summary>
        /// Usuwa znak kodowania za pomocą BOM.
        /// </summary>
        public bool StripBomIfExist { get; set; }

        public FileContentRequest()
        {
            // Only this flag starts true; the other flags start false, and DefaultEncoding and
            // EncryptSecretKey start null until a caller sets them.
            this.TryDetectEncodingFromXmlBinaryData = true;
        }
    }
}
