/*
 * Points the shared HTTP client at the logging service by passing the configured
 * LoggingServiceBaseAddress option to the base constructor.
 */
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using Microsoft.Extensions.Options;

namespace RALVIDOR.Flowster.HttpClientManagementService
{
    public class LoggingHttpClientService : HttpClientService
    {


        public LoggingHttpClientService(IOptions<BaseAddresses> options) : base(options.Value.LoggingServiceBaseAddress) { }
    }
}
