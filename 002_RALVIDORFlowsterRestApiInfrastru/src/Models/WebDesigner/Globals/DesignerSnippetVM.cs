/*
 * Id and name of a snippet listed in the designer.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner.Globals
{
    public class DesignerSnippetVM
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
