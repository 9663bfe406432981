/*
 * Configuration for the REST API: a base address, client hash and GUID string.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.Options
{
    public class RestApiOptions
    {
        public string BaseAddress { get; set; }
        public string ClientHash { get; set; }
        public string GUID { get; set; }
    }
}
