using RALVIDOR.Bramelia.RestApi.Infrastructure.Options;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Bramelia.HttpClientManagementService
{
    /// <summary>
    /// Client bound to the eventing service base address from options.
    /// </summary>
    public class EventingHttpClientService : HttpClientService
    {
        public EventingHttpClientService(IOptions<BaseAddresses> options) : base(options.Value.EventingServiceBaseAddress) { }
    }
}
