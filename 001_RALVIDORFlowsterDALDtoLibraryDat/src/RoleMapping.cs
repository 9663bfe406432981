namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class RoleMapping
    {
        public int Id { get; set; }
        public int IdRole { get; set; }
        public int IdWfTimestamp { get; set; }

        public Role Role { get; set; }
        public WfTimestamp WfTimestamp { get; set; }
    }
}
