namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class RoleGroup
    {
        public int Id { get; set; }
        public int IdGroup { get; set; }
        public int IdRole { get; set; }
        public int? OrderIndex { get; set; }

        public Group Group { get; set; }
        public Role Role { get; set; }
    }
}
