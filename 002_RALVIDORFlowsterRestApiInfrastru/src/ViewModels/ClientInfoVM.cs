/*
 * Describes a client by id, name, description and hash, plus five flags, one each for settings,
 * security, configuration, agents and session.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ClientInfoVM
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Hash { get; set; }
        public bool ShowSettings { get; set; }
        public bool ShowSecurity { get; set; }
        public bool ShowConfiguration { get; set; }
        public bool ShowAgents { get; set; }
        public bool ShowSession { get; set; }
    }
}
