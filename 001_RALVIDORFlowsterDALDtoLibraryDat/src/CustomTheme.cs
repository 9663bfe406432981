using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class CustomTheme
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public CustomThemeType Type { get; set; }
        public string Style { get; set; }
    }
}
