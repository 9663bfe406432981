/*
 * Post-configure hook for token options, which leaves the options unchanged for every scheme name.
 */
using Microsoft.Extensions.Options;

namespace RALVIDOR.Flowster.Web.Schemas.Token
{
    public class TokenAuthenticationPostConfigureOptions : IPostConfigureOptions<TokenAuthenticationOptions>
    {
        public void PostConfigure(string name, TokenAuthenticationOptions options)
        {
        }
    }
}
