using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Common.Grpc;

namespace Norrotix.OnSitePayments.Service.Helpers;

/// <summary>
/// Helper class for validating transaction basket details
/// </summary>
public static class TransactionBasketDetailsValidationHelper
{
    /// <summary>
    /// Validates transaction basket details and all items within
    /// </summary>
    /// <param name="transactionBasketDetails">The transaction basket details to validate</param>
    public static void ValidateTransactionBasketDetails(TransactionBasketDetails transactionBasketDetails)
    {
        // A null basket, null items or an empty list is treated as nothing to validate.
        if (transactionBasketDetails?.TransactionItems == null || !transactionBasketDetails.TransactionItems.Any())
        {
            return; // No items to validate
        }

        foreach (var item in transactionBasketDetails.TransactionItems)
        {
            ValidateTransactionBasketItem(item);
        }
    }

    /// <summary>
    /// Validates individual transaction basket item fields
    /// </summary>
    /// <param name="item">The transaction basket item to validate</param>
    private static void ValidateTransactionBasketItem(TransactionBasketItem item)
    {
        // Required field validation
        GrpcGuard.HasLengthInRange(item.ProductCode, 1, 50, "ProductCode");
        GrpcGuard.HasLengthInRange(item.Name, 1, 50, "Name");

        // Optional field validations
        if (!string.IsNullOrEmpty(item.Description))
        {
            GrpcGuard.HasLengthInRange(item.Description, 1, 50, "Description");
        }
        // Description and UnitOfMeasureAbbreviation are optional; when set, each must be 1 to 50
        // characters.
        if (!string.IsNullOrEmpty(item.UnitOfMeasureAbbreviation))
        {
            GrpcGuard.HasLengthInRange(item.UnitOfMeasureAbbreviation, 1, 50, "UnitOfMeasureAbbreviation");
        }
        
        // Validate item taxes if present
        ValidateTransactionItemTaxes(item.ItemTaxes);
    }
    
    /// <summary>
    /// Validates transaction item taxes according to first use rules
    /// </summary>
    /// <param name="itemTaxes">The collection of transaction item taxes to validate</param>
    private static void ValidateTransactionItemTaxes(Google.Protobuf.Collections.RepeatedField<TransactionBasketItemTax> itemTaxes)
    {
        // Taxes are optional: null or empty returns at once, and each tax field is checked only
        // when set.
        if (itemTaxes == null || !itemTaxes.Any())
        {
            return; // No taxes to validate
        }

        foreach (var tax in itemTaxes)
        {
            if (!string.IsNullOrEmpty(tax.TaxPlanId))
            {
                GrpcGuard.HasLengthInRange(tax.TaxPlanId, 1, 50, "TaxPlanId");
            }
            if (!string.IsNullOrEmpty(tax.TaxPlanName))
            {
                GrpcGuard.HasLengthInRange(tax.TaxPlanName, 1, 50, "TaxPlanName");
            }
        }
    }
}
