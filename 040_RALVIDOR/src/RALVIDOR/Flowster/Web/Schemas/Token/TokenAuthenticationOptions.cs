/*
 * Options for the token scheme, adding nothing to the base scheme options.
 */
using Microsoft.AspNetCore.Authentication;

namespace RALVIDOR.Flowster.Web.Schemas.Token
{
    public class TokenAuthenticationOptions : AuthenticationSchemeOptions
    {
        
    }
}
