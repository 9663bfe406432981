namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class UserSettings
    {
        public int Id { get; set; }
        public int GroupChildId { get; set; }
        public bool SelectEngineEnabled { get; set; }
    }
}
