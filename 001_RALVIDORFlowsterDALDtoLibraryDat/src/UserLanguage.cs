namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class UserLanguage
    {
        public int Id { get; set; }
        public int GroupChildId { get; set; }
        public int LanguageId { get; set; }

        public Language Language { get; set; }
    }
}
