using System.Linq;
using System.Text;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
    /// <summary>
    /// Encode and Decode run the same byte-wise XOR, and XOR with k twice restores each byte, so
    /// Decode undoes Encode only when both use the same k.
    /// </summary>
    public class Szyfrowanie_XOR
    {
        /// <summary>
        /// klucz szyfrowania (digit must be different from '0')
        /// To nie jest super bezpieczne ale do szyfrowania hasła do bramy SFTP wystarcza, chodzi po prostu o to że hasło nie będzie widoczne w plain text w xml konfiguracyjnym
        /// </summary>
        public static byte k = 7;

        public static string Encode(string toEncode)
        {
            //translate string value to bytes using UTF8 encoding type
            byte[] tmp = System.Text.Encoding.UTF8.GetBytes(toEncode);

            //translate each byte with XOR
            for (int i = 0; i < tmp.Length; i++)
            {
                // For example 'a' (0x61) XOR 7 gives 0x66, which is 'f'. A null input throws in
                // GetBytes, and an empty one returns empty.
                tmp[i] ^= k;
            }

            return System.Text.Encoding.UTF8.GetString(tmp);
        }

        public static string Decode(string encodedData)
        {
            //translate string value to bytes using UTF8 encoding type
            byte[] tmp = System.Text.Encoding.UTF8.GetBytes(encodedData);

            //translate each byte with XOR
            for (int i = 0; i < tmp.Length; i++)
            {
                tmp[i] ^= k;
            }

            return System.Text.Encoding.UTF8.GetString(tmp);
        }
    }
}
