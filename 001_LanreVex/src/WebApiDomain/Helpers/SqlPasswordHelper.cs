/*
 * Turns passwords and key=value strings into hex text using a byte-wise XOR cipher driven by a
 * 16-bit rolling key. FullPasswordEncrypt wraps the password in one of two fixed prefix/suffix
 * pairs, ciphers it, appends the plain password and keeps a fixed-length tail. GenerateEncString
 * builds a semicolon-separated key=value string, and EncryptEncString ciphers it with the same
 * routine and seed.
 */
using System.Text;

namespace LanreVex.WebApiDomain.Helpers
{
    // ReSharper disable once InconsistentNaming
    public static class SqlPasswordHelper
    {
        private const int nEncrypt1 = 20867;
        private const int nEncrypt2 = 20795;

        private const string prefix = "Data";
        private const string sufix = "Lab";

        private const string Wprefix = "Seltatix";
        private const string Wsufix = "Web";

        public static string FullPasswordPrefixSufix(string plainTextPassword)
        {
            return prefix + plainTextPassword + sufix;
        }

        public static string FullPasswordEncrypt(string plainTextPassword, bool PaWeb)
        {
            if (string.IsNullOrWhiteSpace(plainTextPassword))
            {
                // Null, empty or whitespace input yields null rather than a ciphered value.
                return null;
            }

            string fullPass;
            if (PaWeb)
            {
                fullPass = Wprefix + plainTextPassword + Wsufix;
            }
            else
            {
                fullPass = prefix + plainTextPassword + sufix;
            }
            if (plainTextPassword.Length > 20)
            {
                plainTextPassword = plainTextPassword.Substring(1, 20);
            }

            var myHex = _encryptToHex(fullPass, 16371);
            var temp = myHex + plainTextPassword;
            string pwdOk = temp;
            // Hex takes two characters per byte. For example, a 5-character password with the
            // non-web pair gives 12 bytes, 24 hex characters plus 5 = 29, so nothing is trimmed
            // and the result is 30 characters long. Longer text keeps only its last 29 characters.
            if (temp.Length > 29)
            {
                pwdOk = temp.Substring(temp.Length - 29, 29);
            }

            return "a" + pwdOk;
        }

        public static string GenerateEncString(string serialNo, int buildNo, int oldBuildNo, string userId, string code, string workerContact, string databaseName, string databaseUserName, string src = "SELTATIX")
        {
            // Text fields are trimmed, and a null field becomes an empty value because ?. feeds
            // null into string concatenation.
            return $"SRC={src};SN={serialNo?.Trim()};" + $"BLD={buildNo};" + $"OBLD={oldBuildNo};" + "UID=" + userId?.Trim() + ";DS=" + code?.Trim() + ";IME=" + workerContact?.Trim() + ";DB=" + databaseName?.Trim() + ";UN=" + databaseUserName?.Trim();
        }

        public static string EncryptEncString(string encString)
        {
            return _encryptToHex(encString, 16371);
        }

        private static string _encryptToHex(string paddedPassword, ushort someIdioticNumber)
        {
            var result = _encrypt(paddedPassword, someIdioticNumber);
            var buffer = new StringBuilder();
            for (var i = 0; i < result.Length; i++)
            {
                int i1 = result[i];
                // Cipher outputs range from 0 to 255, so X2 always yields exactly two hex digits
                // per character.
                string hexVal = i1.ToString("X2");
                buffer.Append(hexVal);
            }
            return buffer.ToString();
        }

        private static string _encrypt(string paddedPassword, ushort seedKey)
        {
            // The bytes come from code page 1250, so each character that page can hold becomes
            // exactly one byte.
            byte[] buf1 = Encoding.Convert(Encoding.UTF8, Encoding.GetEncoding(1250), Encoding.UTF8.GetBytes(paddedPassword));

            ushort cryptKey = seedKey;

            var result = new char[buf1.Length];

            for (var i = 0; i < buf1.Length; i++)
            {
                var val = System.Convert.ToByte(buf1[i]);
                // Each byte is XORed with the key's high byte; seed 16371 gives a first mask of
                // 63. The key then advances from the output byte and wraps to 16 bits through the
                // ushort cast.
                var encb = (byte)(cryptKey >> 8);
                var k = val ^ encb;
                result[i] = (char)k;
                cryptKey = (ushort)(((k + cryptKey) * (nEncrypt1) + (nEncrypt2)));
            }

            return new string(result);
        }
    }
}
