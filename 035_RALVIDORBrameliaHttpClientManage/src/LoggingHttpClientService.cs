using RALVIDOR.Bramelia.HttpClientManagementService.Interfaces;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Options;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Bramelia.HttpClientManagementService
{
    /// <summary>
    /// Client bound to the logging service base address from options.
    /// </summary>
    public class LoggingHttpClientService : HttpClientService
    {


        public LoggingHttpClientService(IOptions<BaseAddresses> options) : base(options.Value.LoggingServiceBaseAddress) { }
    }
}
