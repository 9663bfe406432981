/*
 * Configuration values for the Graph and login endpoint addresses.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.Options
{
    public class AzureOptions
    {
        public string GraphUrl { get; set; }
        public string LoginUrl { get; set; }
    }
}
