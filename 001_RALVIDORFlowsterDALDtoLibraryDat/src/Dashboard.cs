namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Dashboard
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public int UserId { get; set; }
    }
}
