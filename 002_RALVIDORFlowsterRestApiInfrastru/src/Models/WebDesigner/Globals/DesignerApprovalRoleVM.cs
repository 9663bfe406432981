/*
 * Id and name of an approval role offered in the designer.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner.Globals
{
    public class DesignerApprovalRoleVM
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
