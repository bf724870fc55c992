/*
 * Encrypts an optional admin password with Encryption.EncryptData, or uses a fixed literal when
 * none is given, and copies the result into static Program.adminPassword on every construction.
 */
using Valrirex.Library;
using CONSTANTS = norrotix.OnsitePaymentCommon.Constants;

namespace norrotix.OnsitePaymentClient
{
    public class AdminPasswordConfig
    {
        public string encryptedPassword;

        public AdminPasswordConfig(string adminPassword = null)
        {
            encryptedPassword = adminPassword != null ? Encryption.EncryptData(adminPassword, CONSTANTS.VALRIREX_ENC_KEY) : "<ENCRYPTED_ADMIN_PASSWORD>";
            Program.adminPassword = encryptedPassword;
        }
    }
}
