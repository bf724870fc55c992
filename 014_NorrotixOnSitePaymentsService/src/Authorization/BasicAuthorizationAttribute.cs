/*
 * Authorize attribute limited to the Basic scheme, so marked endpoints require a credential
 * accepted by that handler.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Authentication;

namespace Norrotix.OnSitePayments.Service.Authorization
{
    public class BasicAuthorizationAttribute : AuthorizeAttribute
    {
        public BasicAuthorizationAttribute()
        {
            AuthenticationSchemes = BasicAuthenticationHandler.AuthenticationScheme;
        }
    }
}
