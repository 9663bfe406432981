/*
 * Plain data holder for one dependency's host, endpoint, configuration name and contract.
 */
namespace RALVIDOR.Flowster.CompatibilityService.Models
{
    public class ComponentStatusDependency
    {
        public string Host { get; set; }
        public string Endpoint { get; set; }
        public string ConfigurationName { get; set; }
        public string Contract { get; set; }
    }
}
