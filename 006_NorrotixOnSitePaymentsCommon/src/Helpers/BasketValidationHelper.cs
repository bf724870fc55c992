/*
 * Validates a payment basket through GrpcGuard checks, in this order: the basket itself, its two
 * totals, its item list, then each item's quantity, both prices, product code, name and any
 * per-item tax amounts. It returns nothing, so what happens to a bad basket depends on the guard
 * call that rejects it.
 */
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// A helper class for basket-related validation tasks.
/// </summary>
public static class BasketValidationHelper
{
    /// <summary>
    /// Validates the essential structure and content of a <see cref="TransactionBasketDetails"/> object.
    /// </summary>
    /// <param name="transactionBasketDetails">The basket details to validate.</param>
    public static void ValidateTransactionBasketDetails(TransactionBasketDetails transactionBasketDetails)
    {
        GrpcGuard.IsNotNull(transactionBasketDetails, nameof(TransactionBasketDetails));

        var transactionTotal = transactionBasketDetails.TransactionTotal;
        var taxTotal = transactionBasketDetails.TaxTotal;
        // The transaction total must be above zero, but the tax total may be exactly zero, so a
        // basket of 10.00 with 0.00 tax passes both checks.
        GrpcGuard.IsGreaterThanZero(transactionTotal, nameof(transactionBasketDetails.TransactionTotal));
        GrpcGuard.IsGreaterThanOrEqualToZero(taxTotal, nameof(transactionBasketDetails.TaxTotal));

        var transactionItems = transactionBasketDetails.TransactionItems;
        GrpcGuard.IsNotNullOrEmpty(transactionItems, nameof(transactionBasketDetails.TransactionItems));

        foreach (var transactionItem in transactionItems)
        {
            GrpcGuard.IsNotNull(transactionItem, nameof(transactionItem));

            var quantity = transactionItem.Quantity;
            var totalPriceBeforeDiscounts = transactionItem.TotalPriceBeforeDiscounts;
            var totalPriceAfterDiscounts = transactionItem.TotalPriceAfterDiscounts;
            var productCode = transactionItem.ProductCode;
            var name = transactionItem.Name;

            // Quantity must be strictly positive, while both item prices may be zero: an item with
            // quantity 1 and price 0 passes, and one with quantity 0 does not.
            GrpcGuard.IsGreaterThanZero(quantity, nameof(transactionItem.Quantity));
            GrpcGuard.IsGreaterThanOrEqualToZero(totalPriceBeforeDiscounts, nameof(transactionItem.TotalPriceBeforeDiscounts));
            GrpcGuard.IsGreaterThanOrEqualToZero(totalPriceAfterDiscounts, nameof(transactionItem.TotalPriceAfterDiscounts));
            GrpcGuard.IsNotNullOrWhiteSpace(productCode, nameof(transactionItem.ProductCode));
            GrpcGuard.IsNotNullOrWhiteSpace(name, nameof(transactionItem.Name));

            // Item taxes are optional, so a null or empty tax list skips this block, and each tax
            // amount that is present may be zero.
            if (transactionItem.ItemTaxes is not null && transactionItem.ItemTaxes.Any())
            {
                foreach (var taxAmount in transactionItem.ItemTaxes)
                {
                    GrpcGuard.IsGreaterThanOrEqualToZero(taxAmount.TaxAmount, nameof(taxAmount.TaxAmount));
                }
            }
        }
    }
}
