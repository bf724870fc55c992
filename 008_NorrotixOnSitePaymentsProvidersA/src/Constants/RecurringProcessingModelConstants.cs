namespace Norrotix.OnSitePayments.Providers.Adyen.Constants;

/// <summary>
/// Constants for recurring processing models used in tokenization and CIT/MIT transactions.
/// </summary>
public static class RecurringProcessingModelConstants
{
    /// <summary>
    /// Card on file processing model identifier.
    /// </summary>
    public const string CardOnFile = "CardOnFile";

    /// <summary>
    /// Subscription-based recurring processing model.
    /// </summary>
    public const string Subscription = "Subscription";

    /// <summary>
    /// Unscheduled card on file processing model.
    /// </summary>
    public const string UnscheduledCardOnFile = "UnscheduledCardOnFile";
}
