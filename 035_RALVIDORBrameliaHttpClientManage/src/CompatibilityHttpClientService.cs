/*
 * Points the shared HTTP client at the compatibility service by passing the configured
 * CompatibilityServiceBaseAddress option as its base address.
 */
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Flowster.HttpClientManagementService
{
    public class CompatibilityHttpClientService : HttpClientService
    {
        public CompatibilityHttpClientService(IOptions<BaseAddresses> options) : base(options.Value.CompatibilityServiceBaseAddress) { }
    }
}
