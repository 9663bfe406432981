/*
 * Id and name of a global variable listed in the designer.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner.Globals
{
    public class DesignerGlobalVariableVM
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
