using System;
using System.Security.Cryptography;
using System.Text;

namespace Valrirex.Library
{
    /// <summary>
    /// AES-256 in ECB mode, so the same text and key always give the same Base64 text (callers
    /// compare encrypted values). The AES key is the SHA-256 hash of the key text, so any key works.
    /// </summary>
    public static class Encryption
    {
        public static string EncryptData(string data, string key)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform transform = aes.CreateEncryptor())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                return Convert.ToBase64String(transform.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        /// <summary>
        /// Returns "" when the text is not Base64 or its padding fails under this key, as
        /// IniFile.GetPasswordWithSecondKey expects.
        /// </summary>
        public static string DecryptData(string data, string key)
        {
            try
            {
                using (Aes aes = CreateAes(key))
                using (ICryptoTransform transform = aes.CreateDecryptor())
                {
                    byte[] bytes = Convert.FromBase64String(data);
                    return Encoding.UTF8.GetString(transform.TransformFinalBlock(bytes, 0, bytes.Length));
                }
            }
            catch
            {
                return "";
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            return aes;
        }
    }
}
