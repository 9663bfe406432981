/*
 * Plain approval role with an integer Id and a Name, set directly or through the two-argument
 * constructor.
 */
namespace RALVIDOR.Flowster.Designer.Models
{
    public class ApprovalRoleModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public ApprovalRoleModel()
        {

        }

        public ApprovalRoleModel(int id, string name)
        {
            Id = id;
            Name = name;
            
        }
    }
}
