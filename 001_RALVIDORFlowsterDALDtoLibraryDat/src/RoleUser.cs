namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class RoleUser
    {
        public int Id { get; set; }
        public int IdGroupChild { get; set; }
        public int IdRole { get; set; }
        public int? OrderIndex { get; set; }

        public GroupChild GroupChild { get; set; }
        public Role Role { get; set; }
    }
}
