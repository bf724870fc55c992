/*
 * Immutable record of a charge's category, BinNumber and amount, all held as strings.
 */
namespace Norrotix.OnSitePayments.Providers.Maestro.Models
{
    public record Charge(string Category, string BinNumber, string Amount);
}
