/*
 * Encrypts and decrypts strings with AES in ECB mode, using the UTF-8 bytes of a password as the
 * key and Base64 as the text form of the ciphertext. The password defaults to a built-in constant,
 * and Decrypt reverses Encrypt only when both calls use the same password.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace LanreVex.WebApi.Helpers
{
    public class PasswordEncrypt
    {
        private const string EncryptSecret = "REPLACE_WITH_32_CHAR_SECRET_KEY!";

        public static String Encrypt(String plaintext, string password = EncryptSecret)
        {
            AesManaged aes = new AesManaged();
            // The key is the raw UTF-8 bytes, so the password must encode to exactly 16, 24 or 32
            // bytes, or assigning Key throws.
            aes.Key = Encoding.UTF8.GetBytes(password);
            aes.Mode = CipherMode.ECB;
            ICryptoTransform AESEncrypt = aes.CreateEncryptor();
            byte[] buffer = Encoding.UTF8.GetBytes(plaintext);
            return Convert.ToBase64String(AESEncrypt.TransformFinalBlock(buffer, 0, buffer.Length));
        }
        
        public static String Decrypt(String ciphertext, string password = EncryptSecret)
        {
            AesManaged aes = new AesManaged();
            aes.Key = Encoding.UTF8.GetBytes(password);
            aes.Mode = CipherMode.ECB;
            ICryptoTransform AESDecrypt = aes.CreateDecryptor();
            byte[] buffer = Convert.FromBase64String(ciphertext);
            return Encoding.UTF8.GetString(AESDecrypt.TransformFinalBlock(buffer, 0, buffer.Length));
        }
    }
}
