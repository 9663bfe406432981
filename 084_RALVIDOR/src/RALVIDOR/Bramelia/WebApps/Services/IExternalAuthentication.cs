using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using RALVIDOR.Flowster.WebApps.Models;
using Microsoft.Graph;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.WebApps.Services
{
    /// <summary>
    /// External directory sign-in, either by client id or app-only with a client secret, followed
    /// by profile, group and token access.
    /// </summary>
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
