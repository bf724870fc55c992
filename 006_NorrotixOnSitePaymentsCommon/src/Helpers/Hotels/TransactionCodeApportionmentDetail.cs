/*
 * Holds an immutable decimal amount and integer quantity; as a record, instances compare by value.
 */
using Norrotix.OnSitePayments.Common.Models;

// ReSharper disable once CheckNamespace
namespace Norrotix.OnSitePayments.Common.Helpers.Hotels
{
    internal record TransactionCodeApportionmentDetail (
        decimal Amount,
        int Quantity
    );
}
