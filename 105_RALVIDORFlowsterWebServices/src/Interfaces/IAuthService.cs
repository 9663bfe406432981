using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using System;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    /// <summary>
    /// Auth Service for the tokens.
    /// </summary>
    public interface IAuthService
    {
        /// <summary>
        /// Gets the token for the specified username and password.
        /// </summary>
        /// <param name="userName">The username.</param>
        /// <param name="password">The password.</param>
        /// <returns>A tokenResponse.</returns>
        Task<TokenResponse> GetTokenAsync(string userName, string password);

        /// <summary>
        /// Gets the token for with single sign on.
        /// </summary>
        /// <param name="ssoToken">The microsoft sso token.</param>
        /// <returns>The token for the sso user.</returns>
        Task<TokenResponse> GetTokenSSOAsync(string ssoToken, string extToken = "");

        /// <summary>
        /// Logs the tenant on with encrypted username and password hash.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="clientHash">The password hash.</param>
        /// <param name="externalId">The external id.</param>
        /// <param name="externalToken">The external token.</param>
        /// <returns>The result of the operation.</returns>
        Task<Tuple<int, bool>> LogonTenant(string username, string clientHash, string externalId = null, string externalToken = null, string providerClientId = null);

        /// <summary>
        /// Gets the tenant cookie value (the encrypted tenant domain).
        /// </summary>
        /// <returns>The the tenant id.</returns>
        int GetXTenantId();

        /// <summary>
        /// Updates the tenant cookie value.
        /// </summary>
        /// <param name="tenantId">The tenant id.</param>
        /// <returns>The result of the update operation.</returns>
        bool UpdateXTenantId(int tenantId);

        /// <summary>
        /// Generates a token for the specified hasAccess.
        /// </summary>
        /// <param name="hasAccess">The has access.</param>
        /// <returns>The JWT token.</returns>
        Task<JWTToken> GenerateTokenForExternalUserAsync(UserHasAccessViewModel hasAccess);

        /// <summary>
        /// Performs a Logon in the staging tenant
        /// </summary>
        /// <param name="username">The usersname</param>
        /// <param name="password">The password</param>
        /// <returns>The result of the operation</returns>
        Task<(bool, string)> LogonStagingUser(string username, string password);
    }
}
