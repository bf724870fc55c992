/*
 * Immutable record pairing an account id and index with a last and first name.
 */
namespace Norrotix.OnSitePayments.Providers.Maestro.Models
{
    public record ReservationIdentifier(string AccountId, int AccountIndex, string LastName, string FirstName);
}
