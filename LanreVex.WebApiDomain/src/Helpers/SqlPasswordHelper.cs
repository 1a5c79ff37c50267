using Newtonsoft.Json.Linq;
using System.Text;

namespace LanreVex.WebApiDomain.Helpers
{
    public static class SqlPasswordHelper
    {
        private const int nEncrypt1 = 20867, nEncrypt2 = 20795;
        private const string prefix = "Data", sufix = "Lab";
        private const string Wprefix = "Seltatix", Wsufix = "Web";

        // Windows-1250, which the password encoding uses, is served by the code-pages provider.
        static SqlPasswordHelper() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

        /// <summary>
        /// Wraps the password in the non-web prefix and suffix, with no encoding.
        /// </summary>
        public static string FullPasswordPrefixSufix(string plainTextPassword)
        {
            return prefix + plainTextPassword + sufix;
        }

        /// <summary>
        /// Returns null for blank input; otherwise "a" followed by at most 29 characters, so the
        /// result is at most 30 long.
        /// </summary>
        public static string FullPasswordEncrypt(string plainTextPassword, bool PaWeb)
        {
            if (string.IsNullOrWhiteSpace(plainTextPassword))
            {
                return null;
            }

            // Padding uses the full password, before the length cut below.
            string paddedPassword = PaWeb ? Wprefix + plainTextPassword + Wsufix : prefix + plainTextPassword + sufix;

            if (plainTextPassword.Length > 20)
            {
                plainTextPassword = plainTextPassword.Substring(1, 20);
            }

            // concat stores password, 'fingerprint'
            string longPasswords = _encryptToHex(paddedPassword!, 16371) + plainTextPassword;

            // trim to length of prefix+pass+sufix 
            string sPasswords = longPasswords;

            // Keeps the last 29 characters. Non-web "abc" pads to 10 characters, which hex-encode
            // to 20; adding "abc" gives 23, so nothing is cut and the result is "a" plus 23
            // characters.
            if (longPasswords.Length > 29)
            {
                sPasswords = longPasswords.Substring(longPasswords.Length - 29, 29);
            }


            return "a" + sPasswords; // pridej a
        }



        /// <summary>
        /// Gets full plain-text encryption string in format: SRC=SELTATIX;SN=...;BLD=...;OBLD=...;UID=...;DS=...;IME=...;DB=...;UN=...
        /// </summary>
        /// <returns>Full plain-text encryption string with concatenated variables</returns>
        public static string GenerateEncString(string serialNo, int buildNo, int oldBuildNo, string userId, string code, string workerContact, string databaseName, string databaseUserName, string src = "SELTATIX")
        {
            // A null part becomes empty, because the ?. result interpolates as nothing.
            return $"SRC={src};" +
                   $"SN={serialNo?.Trim()};" +
                   $"BLD={buildNo};" +
                   $"OBLD={oldBuildNo};" +
                   $"UID={userId?.Trim()};" +
                   $"DS={code?.Trim()};" +
                   $"IME={workerContact?.Trim()};" +
                   $"DB={databaseName?.Trim()};" +
                   $"UN={databaseUserName?.Trim()}";
        }

        /// <summary>
        /// Encrypts full encryption string with magic constant
        /// </summary>
        /// <param name="encString">Encryption string with data about SN, build number, certCompany, etc...</param>
        /// <returns>Hex-encoded string of the input string encrypted with seed key 16371</returns>
        public static string EncryptEncString(string encString)
        {
            return _encryptToHex(encString, 16371);
        }

        /// <summary>
        /// Encrypt string and convert it to hex-string
        /// </summary>
        /// <param name="paddedPassword">Already padded password</param>
        /// <param name="someIdioticNumber">Seed key by which the algorithm encrypts the string</param>
        /// <returns>Hex-encoded string of the input string encrypted with given seed key</returns>
        private static string _encryptToHex(string paddedPassword, ushort someIdioticNumber)
        {
            // Every encrypted char is below 256, so "X2" yields exactly two hex digits and the
            // output is twice the byte count.
            var encryptedBytes = _encrypt(paddedPassword, someIdioticNumber);
            StringBuilder hexStrBldr = new StringBuilder();
            for (int i = 0; i < encryptedBytes.Length; i++)
            {
                int encryptedCharAsInt = encryptedBytes[i];
                string hex = encryptedCharAsInt.ToString("X2");
                hexStrBldr.Append(hex);
            }
            return hexStrBldr.ToString();
        }

        /// <summary>
        /// Encrypts input string with encryption seed key
        /// </summary>
        /// <param name="paddedPassword">Already padded password</param>
        /// <param name="seedKey">Key by which the algorithm encrypts the string</param>
        /// <returns>String of encrypted characters</returns>
        private static string _encrypt(string paddedPassword, ushort seedKey)
        {
            // convert UTF8 to windows 1250 encoding
            var plainTextBytes = Encoding.Convert(Encoding.UTF8, Encoding.GetEncoding(1250), Encoding.UTF8.GetBytes(paddedPassword));

            // Each byte is XORed with the key's high byte, then the key advances from the output
            // byte; _decrypt must advance from the same encrypted byte to stay in step.
            ushort key = seedKey;
            char[] charList = new char[plainTextBytes.Length];

            for (int i = 0; i < plainTextBytes.Length; i++)
            {
                byte b = Convert.ToByte(plainTextBytes[i]);
                int keyShft = key >> 8;
                int bAsInt = b;
                int res = bAsInt ^ keyShft;
                charList[i] = (char)res;
                // The int product stays below 2^31, at most (255+65535)*20867+20795 = 1372860725,
                // and the ushort cast keeps its low 16 bits.
                key = (ushort)((res + key) * nEncrypt1 + nEncrypt2);
            }

            return new string(charList);
        }

        /// <summary>
        /// Decrypts hex-encoded string 
        /// </summary>
        /// <param name="hexEncryptedString">Hex-encoded string</param>
        /// <returns>Decrypted plain text string</returns>
        public static string DecryptEncString(string hexEncryptedString)
        {
            // Inverse of EncryptEncString; both must use the same seed.
            return _decryptFromHex(hexEncryptedString, 16371);
        }

        /// <summary>
        /// Converts hex-encoded string into plain-text using decryption function
        /// </summary>
        /// <param name="hexString">Hex-encoded string</param>
        /// <param name="seedKey">Key by which the algorithm encrypts the string</param>
        /// <returns>Decrypted plain text string</returns>
        private static string _decryptFromHex(string hexString, ushort seedKey)
        {
            // Input must have even length; an odd length makes the last Substring throw.
            var plainTextBytes = new byte[hexString.Length / 2];

            for (int i = 0; i < hexString.Length; i += 2)
            {
                plainTextBytes[i / 2] = Convert.ToByte(hexString.Substring(i, 2), 16);
            }

            // Decode the Windows 1250 bytes to a string 
            var decryptedPassword = _decrypt(plainTextBytes, seedKey);

            // Convert the decrypted Windows 1250 bytes to UTF-8 bytes 
            var utf8Bytes = Encoding.Convert(Encoding.GetEncoding(1250), Encoding.UTF8, Encoding.GetEncoding(1250).GetBytes(decryptedPassword));

            // Decode the UTF-8 bytes to a string 
            return Encoding.UTF8.GetString(utf8Bytes);
        }

        /// <summary>
        /// Decrypts encrypted bytes into string using private decryption function
        /// </summary>
        /// <param name="encryptedBytes">Encrypted bytes</param>
        /// <param name="seedKey">Key by which the algorithm encrypts the string</param>
        /// <returns></returns>
        private static string _decrypt(byte[] encryptedBytes, ushort seedKey)
        {
            // Mirrors _encrypt with the same seed and XOR, advancing the key from the encrypted
            // byte rather than the decrypted one.
            ushort key = seedKey;
            char[] decryptedChars = new char[encryptedBytes.Length];

            for (int i = 0; i < encryptedBytes.Length; i++)
            {
                byte b = (byte)(encryptedBytes[i] ^ (key >> 8));
                decryptedChars[i] = (char)b;
                key = (ushort)((encryptedBytes[i] + key) * nEncrypt1 + nEncrypt2);
            }

            return new string(decryptedChars);
        }
    }
}
