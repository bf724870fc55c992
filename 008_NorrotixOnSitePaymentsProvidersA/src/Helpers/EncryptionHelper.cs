/*
 * Reads the decrypted key identifier and password from the Adyen configuration together with the
 * key and crypto versions, and hands that credential set to the Adyen library encryptor to turn a
 * secured terminal message back into plain text.
 */
using Norrotix.OnSitePayments.Contracts.Configuration;
using Adyen.Security;
using Norrotix.OnSitePayments.Providers.Adyen.Extensions;
using Norrotix.OnSitePayments.Providers.Adyen.Models;

namespace Norrotix.OnSitePayments.Providers.Adyen.Helpers;

public static class EncryptionHelper
{
    /// <summary>
    /// Gets the encryption credential details from the PaymentConfiguration
    /// </summary>
    public static EncryptionCredentialDetails GetEncryptionCredentialDetails(AdyenConfiguration adyenConfiguration)
    {
        // The key identifier and password come back through out parameters of the configuration
        // extension.
        adyenConfiguration.DecryptCredentials(out var keyIdentifier, out var password);

        // The null-forgiving operator only silences the compiler, so AdyenCredentials must be set
        // or reading KeyVersion throws.
        return new EncryptionCredentialDetails
        {
            KeyVersion = adyenConfiguration.AdyenCredentials!.KeyVersion,
            AdyenCryptoVersion = adyenConfiguration.AdyenCredentials.AdyenCryptoVersion,
            KeyIdentifier = keyIdentifier,
            Password = password
        };
    }

    /// <summary>
    /// Uses SaleToPoiMessageSecuredEncryptor Decrypt method to decrypt a AdyenEncryptedRequest
    /// </summary>
    public static string DecryptAdyenRequest(AdyenEncryptedRequest encryptedRequest,
        EncryptionCredentialDetails encryptionCredentialDetails)
    {
        // A null request yields an empty string, so callers cannot tell it apart from an empty
        // decryption result.
        if (encryptedRequest is null)
        {
            return string.Empty;
        }
        // A new encryptor is created for each call and is not shared.
        var encryptor = new SaleToPoiMessageSecuredEncryptor();

        var decryptedString = encryptor.Decrypt(encryptedRequest.SaleToPoiRequest, encryptionCredentialDetails);

        return decryptedString;
    }
}
