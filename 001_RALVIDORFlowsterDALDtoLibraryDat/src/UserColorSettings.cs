namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class UserColorSettings
    {
        public int Id { get; set; }
        public string AccentColor { get; set; }
        public string FullUsername { get; set; }
    }
}
