using RALVIDOR.Bramelia.HttpClientManagementService.Interfaces;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Options;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Bramelia.HttpClientManagementService
{
    /// <summary>
    /// Client bound to the compatibility service base address read from BaseAddresses options.
    /// </summary>
    public class CompatibilityHttpClientService : HttpClientService
    {
        public CompatibilityHttpClientService(IOptions<BaseAddresses> options) : base(options.Value.CompatibilityServiceBaseAddress) { }
    }
}
