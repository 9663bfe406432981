namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Permission
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public string IdGroup { get; set; }
        public string Name { get; set; }
        public string SerializedPermission { get; set; }
    }
}
