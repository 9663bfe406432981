/*
 * An authentication option as id, code and name strings.
 */
namespace RALVIDOR.Flowster.Web.Infrastructure.ViewModels.Event
{
    public class AutenticationViewModel 
    {
        public string Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }        
    }   
}
