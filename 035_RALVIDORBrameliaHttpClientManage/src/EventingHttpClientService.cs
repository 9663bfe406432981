/*
 * Points the shared HTTP client at the eventing service by passing the configured
 * EventingServiceBaseAddress as its base address.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Flowster.HttpClientManagementService
{
    public class EventingHttpClientService : HttpClientService
    {
        public EventingHttpClientService(IOptions<BaseAddresses> options) : base(options.Value.EventingServiceBaseAddress) { }
    }
}
