/*
 * Validates an incoming hotel transaction from the top down. The transaction and its details and
 * totals objects are null-checked first, then the terminal and transaction numbers and the
 * currency, then each item with its nested modifiers, and then each service charge. All checks go
 * through GrpcGuard in the order written here.
 */
using Norrotix.OnSitePayments.Contracts.Hotel;
using Norrotix.OnSitePayments.Common.Grpc;

namespace Norrotix.OnSitePayments.Service.Helpers;

/// <summary>
/// Helper class for validating hotel transaction requests
/// </summary>
public static class HotelTransactionValidationHelper
{
    /// <summary>
    /// Validates hotel transaction request according to first use rules
    /// </summary>
    /// <param name="hotelTransaction">The hotel transaction request to validate</param>
    public static void ValidateHotelTransaction(HotelTransaction hotelTransaction)
    {
        // These null checks come before any member of TransactionDetails is read below.
        GrpcGuard.IsNotNull(hotelTransaction, nameof(hotelTransaction));
        GrpcGuard.IsNotNull(hotelTransaction.TransactionDetails, nameof(hotelTransaction.TransactionDetails));
        GrpcGuard.IsNotNull(hotelTransaction.TransactionTotals, nameof(hotelTransaction.TransactionTotals));
        // Terminal and transaction numbers must be above zero, while the amounts further down may
        // be zero.
        GrpcGuard.IsGreaterThanZero(hotelTransaction.TransactionDetails.TerminalNumber, nameof(hotelTransaction.TransactionDetails.TerminalNumber));
        GrpcGuard.IsGreaterThanZero(hotelTransaction.TransactionDetails.TransactionNumber, nameof(hotelTransaction.TransactionDetails.TransactionNumber));
        GrpcGuard.IsNotNullOrEmpty(hotelTransaction.TransactionDetails.Currency, nameof(hotelTransaction.TransactionDetails.Currency));
        GrpcGuard.HasLengthInRange(hotelTransaction.TransactionDetails.Currency, 1, 50, nameof(hotelTransaction.TransactionDetails.Currency));

        // Empty item, modifier or service-charge collections run no checks, so a transaction with
        // no lines passes these loops.
        foreach (var item in hotelTransaction.TransactionItems)
        {
            // nameof keeps only the last member name, so item and modifier fields both report as
            // "Code" or "Description", and TerminalNumber above reports as "TerminalNumber"
            // without its path.
            GrpcGuard.IsNotNullOrEmpty(item.Code, nameof(item.Code));
            GrpcGuard.HasLengthInRange(item.Code, 1, 50, nameof(item.Code));
            GrpcGuard.IsNotNullOrEmpty(item.Description, nameof(item.Description));
            GrpcGuard.HasLengthInRange(item.Description, 1, 50, nameof(item.Description));
            GrpcGuard.IsGreaterThanOrEqualToZero(item.TotalAmount, nameof(item.TotalAmount));
            // TransactionCode is optional on items, modifiers and service charges, and only a
            // non-empty value is length-checked.
            if (!string.IsNullOrEmpty(item.TransactionCode))
            {
                GrpcGuard.HasLengthInRange(item.TransactionCode, 1, 50, nameof(item.TransactionCode));
            }

            // Each item's modifiers are checked with the same rules as the item itself.
            foreach (var mod in item.Modifiers)
            {
                GrpcGuard.IsNotNullOrEmpty(mod.Code, nameof(mod.Code));
                GrpcGuard.HasLengthInRange(mod.Code, 1, 50, nameof(mod.Code));
                GrpcGuard.IsNotNullOrEmpty(mod.Description, nameof(mod.Description));
                GrpcGuard.HasLengthInRange(mod.Description, 1, 50, nameof(mod.Description));
                GrpcGuard.IsGreaterThanOrEqualToZero(mod.TotalAmount, nameof(mod.TotalAmount));
                if (!string.IsNullOrEmpty(mod.TransactionCode))
                {
                    GrpcGuard.HasLengthInRange(mod.TransactionCode, 1, 50, nameof(mod.TransactionCode));
                }
            }
        }
        foreach (var svc in hotelTransaction.TransactionServiceCharges)
        {
            GrpcGuard.IsNotNullOrEmpty(svc.Description, nameof(svc.Description));
            GrpcGuard.HasLengthInRange(svc.Description, 1, 50, nameof(svc.Description));
            GrpcGuard.IsGreaterThanOrEqualToZero(svc.TotalAmount, nameof(svc.TotalAmount));
            if (!string.IsNullOrEmpty(svc.TransactionCode))
            {
                GrpcGuard.HasLengthInRange(svc.TransactionCode, 1, 50, nameof(svc.TransactionCode));
            }
        }
    }
}
