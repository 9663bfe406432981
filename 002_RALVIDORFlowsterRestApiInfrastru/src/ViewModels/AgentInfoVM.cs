/*
 * Carries an agent's id, name, description and hash, along with the id of its client.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class AgentInfoVM
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public string Hash { get; set; }
        public string Name { get; set; }
        public int ClientId { get; set; }
    }
}
