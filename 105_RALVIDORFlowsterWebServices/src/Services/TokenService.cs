/*
 * Asks the backend whether an encrypted approval token is valid, reusing the HttpClientService
 * helpers.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public class TokenService : HttpClientService, ITokenService
    {
        /// <summary>
        /// The base settings come from the current HttpContext, so the service must be constructed
        /// while a request context exists.
        /// </summary>
        public TokenService(System.Net.Http.HttpClient httpClient, Microsoft.AspNetCore.Http.IHttpContextAccessor contextAccessor) : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
        }

        public async Task<bool> IsTokenValidAsync(string encrypted)
        {
            var route = $"api/Approval/validate";
            try
            {
                // The encrypted string itself is the POST body.
                var response = await this.PostAsync<bool>(route, encrypted);
                return response;
            }
            catch
            {
                return default;
            }
        }
    }
}
