/*
 * Id and name of a parameter group listed in the designer.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner.Globals
{
    public class DesignerParameterGroupVM
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
