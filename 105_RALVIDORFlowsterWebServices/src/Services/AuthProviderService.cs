using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    /// <summary>
    /// Client for the AuthProvider controller of the REST API (sign-in providers of a tenant).
    /// </summary>
    public class AuthProviderService : HttpClientService, IAuthProviderService
    {
        public AuthProviderService(HttpClient httpClient, Microsoft.AspNetCore.Http.IHttpContextAccessor contextAccessor)
            : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
        }

        public Task<int> CreateProviderAsync(AuthProviderDto provider) => PostAsync<int>("api/AuthProvider", provider);
        public Task<AuthProviderDto> GetProviderAsync(int providerId) => GetAsync<AuthProviderDto>($"api/AuthProvider/{providerId}");
        public Task<AuthProviderDto> GetProviderAsyncWithSecret(int providerId) => GetAsync<AuthProviderDto>($"api/AuthProvider/{providerId}");
        public async Task<IEnumerable<AuthProviderDto>> GetProvidersAsync() => await GetAsync<List<AuthProviderDto>>("api/AuthProvider");
        public Task<bool> UpdateProviderAsync(AuthProviderDto provider) => PutAsync<bool>($"api/AuthProvider/{provider.Id}", provider);
        public Task<bool> DeleteProviderAsync(int providerId) => DeleteAsync<bool>($"api/AuthProvider/{providerId}");
        public Task<List<GetProviderTypeViewModel>> GetProvidersForTenantAsync(string tenant) => PostAsync<List<GetProviderTypeViewModel>>("api/AuthProvider/tenant", tenant);
        public Task<AuthProviderDto> GetProviderForTenantByTypeAsync(GetProviderTypeViewModel providerType) => PostAsync<AuthProviderDto>("api/AuthProvider/tenantType", providerType);
        public Task<byte[]> GetProviderImageAsync(int providerId) => GetAsync<byte[]>($"api/AuthProvider/image/{providerId}");
        public Task<bool> UpdateProviderImageAsync(int providerId, byte[] data) => PutAsync<bool>($"api/AuthProvider/image/{providerId}", data);
        public Task<bool> CheckProviderInUse(int providerId) => GetAsync<bool>($"api/AuthProvider/CheckProviderInUse/{providerId}");
    }
}
