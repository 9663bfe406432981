namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class Language
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Icon { get; set; }
        public bool IsDefault { get; set; }
    }
}
