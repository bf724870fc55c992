/*
 * Reads values out of hotel configuration. Four getters look up a hotel's default transaction code
 * by item category and return an empty string when the key is absent, so callers test for empty
 * rather than null. GetHotelById matches ids case-insensitively, takes the first match, and turns
 * a miss into a gRPC NotFound error. IsValid checks a HotelConfiguration in order and stops at the
 * first failure.
 */
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Hotel;
using Grpc.Core;

namespace Norrotix.OnSitePayments.Common.Extensions.Hotels;

public static class HotelsExtensions
{
    public static string GetProductSalesTransactionCode(this HotelDefinition definition)
    {
        // Merchandise supplies the product-sales code; a hotel without that key yields "" rather
        // than an exception.
        if (!definition.DefaultTransactionCodes.TryGetValue(ItemCategory.Merchandise, out var transactionCode))
        {
            return string.Empty;
        }

        return transactionCode;
    }

    public static string GetServiceChargesTransactionCode(this HotelDefinition definition)
    {
        // Same lookup, keyed by ExtraCharges.
        if (!definition.DefaultTransactionCodes.TryGetValue(ItemCategory.ExtraCharges, out var transactionCode))
        {
            return string.Empty;
        }

        return transactionCode;
    }

    public static string GetTipsTransactionCode(this HotelDefinition definition)
    {
        // Same lookup, keyed by GratuityTip.
        if (!definition.DefaultTransactionCodes.TryGetValue(ItemCategory.GratuityTip, out var transactionCode))
        {
            return string.Empty;
        }

        return transactionCode;
    }

    public static string GetTaxesTransactionCode(this HotelDefinition definition)
    {
        // Same lookup, keyed by Tax.
        if (!definition.DefaultTransactionCodes.TryGetValue(ItemCategory.Tax, out var transactionCode))
        {
            return string.Empty;
        }

        return transactionCode;
    }

    /// <summary>
    /// Gets the <see cref="HotelDefinition" /> from the <see cref="HotelConfiguration" />.
    /// </summary>
    public static HotelDefinition GetHotelById(this HotelConfiguration config, string hotelId) => config.Hotels.FirstOrDefault(h => string.Equals(h.Id, hotelId, StringComparison.InvariantCultureIgnoreCase))
            ?? throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotel(hotelId));

    public static ValidationResult IsValid(this HotelConfiguration hotelConfiguration)
    {
        if (hotelConfiguration is null)
        {
            return new(false, "Hotel Configuration is not valid because it is null");
        }

        // Hotels is tested for null before Any, so a missing list and an empty list fail with the
        // same message.
        if (hotelConfiguration.Hotels is null || !hotelConfiguration.Hotels.Any())
        {
            return new(false, "Hotel Configuration is not valid because at least one hotel is required.");
        }

        if (string.IsNullOrWhiteSpace(hotelConfiguration.HotelProvider))
        {
            return new(false, "Configuration is not valid because HotelProvider is null or empty");
        }

        // Exact, case-sensitive match, so only "Maestro" and "Oracle" pass.
        if (hotelConfiguration.HotelProvider != "Maestro" && hotelConfiguration.HotelProvider != "Oracle")
        {
            return new(false, "Configuration is not valid because HotelProvider is not supported");
        }

        return new(true, string.Empty);
    }
}
