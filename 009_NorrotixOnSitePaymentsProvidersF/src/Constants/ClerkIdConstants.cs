/*
 * Holds one limit: a clerk ID may have at most 16 characters.
 */
namespace Norrotix.OnSitePayments.Providers.FreedomPay.Constants;

public static class ClerkIdConstants
{
    public const int MaxLength = 16; //FreedomPay limit
}
