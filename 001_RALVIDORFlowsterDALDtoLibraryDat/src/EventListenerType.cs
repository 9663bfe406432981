namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class EventListenerType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
