/*
 * Maps one workflow parameter name to a profile parameter name under an id.
 */
namespace RALVIDOR.Flowster.Web.Models
{
    public class ProfileParameterNewConfig
    {
        public int Id { get; set; }
        public string WorkflowParameter { get; set; }
        public string ProfileParameter { get; set; }
    }
}
