// Replacement for the Adyen .NET library's local terminal API subset, written from its callers.
using System.Security.Cryptography;
using System.Text;
using Adyen.Model.TerminalApi;

namespace Adyen.Security
{
    public class EncryptionCredentialDetails
    {
        public int KeyVersion;
        public int AdyenCryptoVersion;
        public string KeyIdentifier;
        public string Password;
    }

    public class SecurityTrailer
    {
        public int AdyenCryptoVersion;
        public string KeyIdentifier;
        public int KeyVersion;
        public string Nonce;
        public string Hmac;
    }

    public class SaleToPoiMessageSecured
    {
        public MessageHeader MessageHeader;
        public string NexoBlob;
        public SecurityTrailer SecurityTrailer;
    }

    /// <summary>
    /// Keys come from PBKDF2-HMAC-SHA1(Password, "AdyenNexoV1Salt", 4000) as 80 bytes: HMAC key 32 | AES key 32 | IV 16.
    /// Each message uses IV XOR a random 16-byte nonce for AES-256-CBC and carries an HMAC-SHA256 of its plain JSON.
    /// </summary>
    public class SaleToPoiMessageSecuredEncryptor
    {
        public SaleToPoiMessageSecured Encrypt(string saleToPoiMessageJson, MessageHeader messageHeader, EncryptionCredentialDetails credentials)
        {
            var keys = DeriveKeys(credentials.Password);
            var nonce = RandomNumberGenerator.GetBytes(16);
            var plain = Encoding.UTF8.GetBytes(saleToPoiMessageJson);
            using var aes = Aes.Create();
            aes.Key = keys[32..64];
            return new SaleToPoiMessageSecured
            {
                MessageHeader = messageHeader,
                NexoBlob = Convert.ToBase64String(aes.EncryptCbc(plain, Iv(keys, nonce))),
                SecurityTrailer = new SecurityTrailer
                {
                    AdyenCryptoVersion = credentials.AdyenCryptoVersion,
                    KeyIdentifier = credentials.KeyIdentifier,
                    KeyVersion = credentials.KeyVersion,
                    Nonce = Convert.ToBase64String(nonce),
                    Hmac = Convert.ToBase64String(HMACSHA256.HashData(keys[..32], plain)),
                },
            };
        }

        /// <summary>Returns the plain JSON; throws CryptographicException when the HMAC does not match.</summary>
        public string Decrypt(SaleToPoiMessageSecured saleToPoiMessageSecured, EncryptionCredentialDetails credentials)
        {
            var keys = DeriveKeys(credentials.Password);
            var trailer = saleToPoiMessageSecured.SecurityTrailer;
            using var aes = Aes.Create();
            aes.Key = keys[32..64];
            var plain = aes.DecryptCbc(Convert.FromBase64String(saleToPoiMessageSecured.NexoBlob), Iv(keys, Convert.FromBase64String(trailer.Nonce)));
            if (!CryptographicOperations.FixedTimeEquals(HMACSHA256.HashData(keys[..32], plain), Convert.FromBase64String(trailer.Hmac)))
            {
                throw new CryptographicException("Hmac validation failed");
            }

            return Encoding.UTF8.GetString(plain);
        }

        private static byte[] DeriveKeys(string password)
        {
            return Rfc2898DeriveBytes.Pbkdf2(password, Encoding.UTF8.GetBytes("AdyenNexoV1Salt"), 4000, HashAlgorithmName.SHA1, 80);
        }

        private static byte[] Iv(byte[] keys, byte[] nonce)
        {
            var iv = keys[64..80];
            for (var i = 0; i < iv.Length; i++)
            {
                iv[i] ^= nonce[i];
            }

            return iv;
        }
    }
}
