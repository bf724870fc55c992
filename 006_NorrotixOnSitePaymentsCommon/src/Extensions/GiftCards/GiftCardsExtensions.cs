/*
 * Checks a gift card configuration and returns a ValidationResult. It stops at the first failed
 * check and carries that check's reason.
 */
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;

namespace Norrotix.OnSitePayments.Common.Extensions.GiftCards;

public static class GiftCardsExtensions
{
    public static ValidationResult IsValid(this GiftCardConfiguration giftCardConfiguration)
    {
        if (giftCardConfiguration is null)
        {
            return new(false, "GiftCard Configuration is not valid because it is null");
        }

        if (string.IsNullOrWhiteSpace(giftCardConfiguration.GiftCardProvider))
        {
            return new(false, "GiftCard Configuration is not valid because the provider name is null or empty.");
        }

        // The comparison is exact and case-sensitive, so "gps" fails as unsupported. Success
        // carries an empty message.
        if (giftCardConfiguration.GiftCardProvider == "Gps")
        {
            return new(true, string.Empty);
        }

        return new(false, $"GiftCard Configuration is not valid because provider '{giftCardConfiguration.GiftCardProvider}' is not supported.");
    }
}
