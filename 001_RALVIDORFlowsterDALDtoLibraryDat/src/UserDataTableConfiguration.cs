namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class UserDataTableConfiguration
    {
        public int Id { get; set; }
        public int GroupChildId { get; set; }
        public int Section { get; set; }
        public int Type { get; set; }
        public string Value { get; set; }
    }
}
