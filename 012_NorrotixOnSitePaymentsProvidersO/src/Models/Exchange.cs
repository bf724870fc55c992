using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models
{
    /// <summary>
    /// Record for exchange information
    /// </summary>
    /// <param name="DebitAmount">Amount information</param>
    public record Exchange([property: JsonPropertyName("debitAmount")] Amount DebitAmount);
}
