/*
 * Declares authentication against an external provider using a client id and tenant id, optionally
 * with a client secret; the profile, group, token and validity reads take no arguments, so
 * implementations keep that state.
 */
using RALVIDOR.Flowster.Web.Infrastructure.Models.External;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces.External
{
    public interface IExternalAuthentication
    {
        Task<AuthResult> AuthenticateAsync(string clientId, string tenantId);

        Task<AuthResult> AuthenticateClientAsync(string clientId, string clientSecret, string tenantId);

        Task<FlowsterUser> GetUserProfileAsync();

        Task<IEnumerable<string>> GetMemberGroups();

        string GetToken();

        bool IsTokenValid();
    }
}
