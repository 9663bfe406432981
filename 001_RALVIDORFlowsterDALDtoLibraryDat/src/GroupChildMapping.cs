namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class GroupChildMapping
    {
        public int Id { get; set; }
        public int IdGroup { get; set; }
        public int IdGroupChild { get; set; }

        public Group Group { get; set; }
        public GroupChild GroupChild { get; set; }
    }
}
