namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class EventAuthentication
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
    }
}
