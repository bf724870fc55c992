/*
 * Derives tax, discount and unit-price figures from basket data. CalculateTax apportions a
 * basket's tax total to a payment that may cover only part of it. The item helpers read a
 * TransactionBasketItem's tax list and its totals before and after discounts, counting null lists
 * or totals as zero. The unit-price helpers return zero instead of dividing by a zero quantity.
 */
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Common.Extensions;

public static class TransactionBasketDetailsExtensions
{
    public static decimal CalculateTax(this TransactionBasketDetails basketDetails, decimal paymentAmountWithoutTip)
    {
        // Missing or zero tax or total returns 0, which also keeps the later division from
        // dividing by zero.
        if (basketDetails is null || (basketDetails.TaxTotal ?? 0m) == 0 || (basketDetails.TransactionTotal ?? 0m) == 0)
        {
            return 0;
        }

        // A payment covering the whole transaction, or more, takes all of the tax.
        if (paymentAmountWithoutTip >= basketDetails.TransactionTotal)
        {
            return basketDetails.TaxTotal!;
        }

        // Otherwise tax is prorated and truncated to cents: total 100, tax 10 and payment 45.678
        // give 4.5678, which becomes 4.56.
        return decimal.Round(paymentAmountWithoutTip / (decimal)basketDetails.TransactionTotal! * (decimal)basketDetails.TaxTotal!, 2, MidpointRounding.ToZero);
    }

    public static decimal ItemTaxTotal(this TransactionBasketItem transactionBasketItem)
    {
        var taxes = transactionBasketItem.ItemTaxes;

        // A null or empty tax list gives 0.
        return taxes is null ? 0 : taxes.Sum(x => x.TaxAmount);
    }

    public static bool HasInclusiveTax(this TransactionBasketItem transactionBasketItem)
    {
        if (transactionBasketItem.ItemTaxes is not null)
        {
            // An item whose list mixes both kinds reports true here and in HasExclusiveTax.
            return transactionBasketItem.ItemTaxes.Any(x => x.IsInclusive);
        }

        return false;
    }

    public static bool HasExclusiveTax(this TransactionBasketItem transactionBasketItem)
    {
        if (transactionBasketItem.ItemTaxes is not null)
        {
            return transactionBasketItem.ItemTaxes.Any(x => !x.IsInclusive);
        }

        return false;
    }

    /// <summary>
    /// Nulls count as zero: before 20 and after 15 gives 5. After above before gives a negative
    /// amount, which HasDiscount also counts as a discount.
    /// </summary>
    public static decimal DiscountAmount(this TransactionBasketItem transactionBasketItem) => (decimal)(transactionBasketItem.TotalPriceBeforeDiscounts ?? 0m) - (decimal)(transactionBasketItem.TotalPriceAfterDiscounts ?? 0m);

    public static bool HasDiscount(this TransactionBasketItem transactionBasketItem) => transactionBasketItem.DiscountAmount() != 0;

    public static decimal UnitPriceAfterDiscounts(this TransactionBasketItem transactionBasketItem)
    {
        // Quantity 0 returns 0 instead of throwing on the division below.
        if (transactionBasketItem.TotalPriceAfterDiscounts == 0 || transactionBasketItem.Quantity == 0)
        {
            return 0;
        }

        // Rounded half away from zero to two places: 10 over 3 gives 3.33, and 0.05 over 2 gives
        // 0.03.
        return decimal.Round(
            transactionBasketItem.TotalPriceAfterDiscounts / transactionBasketItem.Quantity,
            2,
            MidpointRounding.AwayFromZero);
    }

    public static decimal UnitPriceBeforeDiscounts(this TransactionBasketItem transactionBasketItem)
    {
        if (transactionBasketItem.TotalPriceBeforeDiscounts == 0 || transactionBasketItem.Quantity == 0)
        {
            return 0;
        }

        // Same rounding as above, applied to the total before discounts.
        return decimal.Round(
            transactionBasketItem.TotalPriceBeforeDiscounts / transactionBasketItem.Quantity,
            2,
            MidpointRounding.AwayFromZero);
    }
}
