namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class PermissionCategoryMapping
    {
        public int Id { get; set; }
        public int IdCategory { get; set; }
        public int IdPermission { get; set; }
        public string DisplayNames { get; set; }
    }
}
