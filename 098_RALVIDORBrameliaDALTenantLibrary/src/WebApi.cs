/*
 * Entity pairing a machine name with an API endpoint string, keyed by Id.
 */
#nullable disable

namespace RALVIDOR.Flowster.DAL.TenantLibrary.Database
{
    public class WebApi
    {
        public int Id { get; set; }
        public string Machine { get; set; }
        public string ApiEndpoint { get; set; }
    }
}
