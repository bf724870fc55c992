using Norrotix.OnSitePayments.Contracts.Hotel;

namespace Norrotix.OnSitePayments.Common.Extensions.Hotels;

public static class TransactionDetailsExtensions
{
    /// <summary>
    /// Gets the check number built from the terminal number and the transaction number.
    /// </summary>
    public static string GetCheckNumber(this TransactionDetails transactionDetails) => $"{transactionDetails.TerminalNumber}-{transactionDetails.TransactionNumber}";
}
