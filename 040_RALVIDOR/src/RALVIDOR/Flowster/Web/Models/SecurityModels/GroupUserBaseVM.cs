/*
 * Adds tree display fields to the group and user DTO: Text always reads as an empty string, and
 * State holds node state.
 */
#region Usings

using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;

#endregion

namespace RALVIDOR.Flowster.Web.Models.SecurityModels
{
    public class GroupUserBaseVM : GroupUserBaseDto
    {
        public string Text { get {return "";} }

        public JSAttribute State { get; set; } 
        
    }
}
