using System.Security.Cryptography;
using System.Text;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Provides helper methods for encryption and decryption operations.
/// </summary>
public static class EncryptionHelper
{
    /// <summary>
    /// Encrypts the specified data using the provided key.
    /// </summary>
    /// <param name="toEncrypt">The data to encrypt.</param>
    /// <param name="key">The encryption key.</param>
    /// <param name="useDeterministicEncryption">
    /// When true, uses deterministic (ECB mode) encryption that produces the same ciphertext for identical inputs.
    /// When false, uses non-deterministic (CBC mode) encryption that includes a random IV and produces different output each time.
    /// </param>
    /// <returns>The encrypted string.</returns>
    public static string Encrypt(string toEncrypt, string key, bool useDeterministicEncryption = false)
    {
        using var ms = new MemoryStream();
        using (Aes aes = Aes.Create())
        {
            // The key bytes come straight from UTF-8, so the key must encode to 16, 24 or 32
            // bytes, e.g. 32 ASCII characters for AES-256; other lengths throw.
            aes.Key = Encoding.UTF8.GetBytes(key);

            if (useDeterministicEncryption)
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
            }
            else
            {
                // In CBC mode the random IV is written unencrypted ahead of the ciphertext;
                // Decrypt reads these first bytes back as the IV.
                byte[] iv = aes.IV;
                ms.Write(iv, 0, iv.Length);
            }

            // The writer and crypto stream must be disposed before ms.ToArray so the final padded
            // block is flushed; the inner using block ends first.
            using var cryptoStream = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write);
            using var streamWriter = new StreamWriter(cryptoStream);
            streamWriter.Write(toEncrypt);
        }

        return Convert.ToBase64String(ms.ToArray());
    }

    /// <summary>
    /// Decrypts the specified data using the provided key.
    /// </summary>
    /// <param name="toDecrypt">The data to decrypt.</param>
    /// <param name="key">The decryption key.</param>
    /// <param name="useDeterministicEncryption">
    /// When true, expects deterministic (ECB mode) encryption. When false, expects non-deterministic (CBC mode) encryption with IV.
    /// </param>
    /// <returns>The decrypted string.</returns>
    public static string Decrypt(string toDecrypt, string key, bool useDeterministicEncryption = false)
    {
        // The input must be the Base64 produced by Encrypt with the same mode flag; a mode
        // mismatch gives garbled output or a padding error.
        using var ms = new MemoryStream(Convert.FromBase64String(toDecrypt));
        using Aes aes = Aes.Create();
        byte[] keyBytes = Encoding.UTF8.GetBytes(key);

        ICryptoTransform decryptor;

        if (useDeterministicEncryption)
        {
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = keyBytes;
            decryptor = aes.CreateDecryptor();
        }
        else
        {
            // Reading the IV advances the stream, so the crypto stream below starts at the first
            // ciphertext byte.
            byte[] iv = GetInitializationVectorForDecryption(ms, aes);
            decryptor = aes.CreateDecryptor(keyBytes, iv);
        }

        using var cryptoStream = new CryptoStream(ms, decryptor, CryptoStreamMode.Read);
        using var streamReader = new StreamReader(cryptoStream);

        return streamReader.ReadToEnd();
    }

    private static byte[] GetInitializationVectorForDecryption(MemoryStream toDecrypt, Aes aes)
    {
        // The IV length follows the AES block size, 16 bytes.
        var initializationVector = new byte[aes.IV.Length];

        // Avoid 'numBytesToRead' being less than 0 or more than the length of IV (16 bytes)
        int numBytesToRead = aes.IV.Length;
        int numBytesRead = 0;

        while (numBytesToRead > 0)
        {
            int n = toDecrypt.Read(initializationVector, numBytesRead, numBytesToRead);

            // A short input stops early and leaves the rest of the IV zero-filled rather than
            // throwing; decryption then fails or yields wrong text.
            if (n == 0)
            {
                break;
            }

            numBytesRead += n;
            numBytesToRead -= n;
        }

        return initializationVector;
    }
}
