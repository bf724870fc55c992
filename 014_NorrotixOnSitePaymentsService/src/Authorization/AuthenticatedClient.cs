/*
 * Immutable IIdentity holding the scheme, authenticated flag and client name given at
 * construction; the Basic handler wraps it in a ClaimsIdentity.
 */
using System.Security.Principal;

namespace Norrotix.OnSitePayments.Service.Authorization
{
    public class AuthenticatedClient(string authenticationType, bool isAuthenticated, string name) : IIdentity
    {
        public string AuthenticationType { get; } = authenticationType;
        public bool IsAuthenticated { get; } = isAuthenticated;
        public string Name { get; } = name;
    }
}
