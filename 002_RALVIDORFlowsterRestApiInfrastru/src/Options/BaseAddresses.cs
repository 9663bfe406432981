/*
 * Holds three base address strings, one each for the compatibility, logging and eventing services.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Options
{
    public class BaseAddresses
    {
        public string CompatibilityServiceBaseAddress { get; set; }
        public string LoggingServiceBaseAddress { get; set; }
        public string EventingServiceBaseAddress { get; set; }
    }
}
