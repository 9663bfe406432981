/*
 * Groups a provider id with tenant id, client id and client secret strings, all freely settable.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class AzureConnectionVM
    {
        public int providerid { get; set; }
        public string tenantid { get; set; }
        public string clientid { get; set; }
        public string clientsecret { get; set; }
    }
}
