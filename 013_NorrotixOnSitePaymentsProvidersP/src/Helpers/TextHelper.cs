/*
 * Maps provider error codes and receipt descriptors to localized text by prefixing the key and
 * looking it up in a LanguageResourceContainer.
 */
using Norrotix.OnSitePayments.Common.Helpers;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;

public static class TextHelper
{
    private const string ErrorPrefix = "PlanetErrorCode_";
    private const string CompactReceiptDescriptorPrefix = "CompactReceipt_";

    public static string GetErrorText(string errorCode, LanguageResourceContainer languageResourceContainer)
    {
        var errorIndex = ErrorPrefix + errorCode;
        var errorText = languageResourceContainer.GetLocalizedString(errorIndex);

        if (!string.IsNullOrWhiteSpace(errorText))
        {
            return errorText;
        }

        // Fallback when no text exists: a numeric code such as "123" yields the BankError text
        // plus ": 123", while a non-numeric one yields the generic UnknownError text.
        if (!int.TryParse(errorCode, out _))
        {
            return languageResourceContainer.GetLocalizedString("UnknownError");
        }

        return languageResourceContainer.GetLocalizedString("BankError") + ": " + errorCode;
    }

    public static string GetCompactReceiptDescriptorText(string descriptorText, LanguageResourceContainer languageResourceContainer)
    {
        var compactIndex = CompactReceiptDescriptorPrefix + descriptorText;
        var compactText = languageResourceContainer.GetLocalizedString(compactIndex);

        // Null or whitespace lookups become an empty string, so callers never receive null.
        if (string.IsNullOrWhiteSpace(compactText))
        {
            return string.Empty;
        }

        return compactText;
    }
}
