/*
 * Encrypts and decrypts text with AES in ECB mode, keyed directly by the UTF-8 bytes of a
 * password, and carries the ciphertext as Base64. Decrypt reverses Encrypt only when both use the
 * same password; the class constant is used when none is passed.
 */
using System.Security.Cryptography;
using System.Text;

namespace LanreVex.WebApi.Helpers
{
    public class PasswordEncrypt
    {
        private const string EncryptSecret = "REPLACE_WITH_32_CHAR_SECRET_KEY!";

        public static string Encrypt(string plaintext, string password = EncryptSecret)
        {
            var securePassword = Encoding.UTF8.GetBytes(password);

            // The key must be 16, 24 or 32 bytes long, or setting Key throws. ECB takes no IV, and
            // the default PKCS7 padding accepts text of any length.
            AesManaged aes = new AesManaged
            {
                Key = securePassword,
                Mode = CipherMode.ECB
            };

            var textBytes = System.Text.Encoding.UTF8.GetBytes(plaintext);

            var encryptor = aes.CreateEncryptor();
            var encrypted = encryptor.TransformFinalBlock(textBytes, 0, textBytes.Length);

            return Convert.ToBase64String(encrypted);
        }

        public static string Decrypt(string ciphertext, string password = EncryptSecret)
        {
            var securePassword = Encoding.UTF8.GetBytes(password);

            AesManaged aes = new()
            {
                Key = securePassword,
                Mode = CipherMode.ECB
            };
            var cipherBytes = Convert.FromBase64String(ciphertext);

            var decryptor = aes.CreateDecryptor();
            var unEncrypted = decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);

            return System.Text.Encoding.UTF8.GetString(unEncrypted);
        }
    }
}
