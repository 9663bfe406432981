using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos
{
    /// <summary>
    /// One interface language a user can pick.
    /// </summary>
    public class LanguageDto
    {
        public int Id { get; set; }
        // name of language, i.ex: Deutsch
        public string Name { get; set; }
        // short name of language code, i.ex: de
        public string ShortName { get; set; }
        public string Icon { get; set; }
        // is default language
        public bool IsDefault { get; set; }

        /// <summary>
        /// Serializers and MVC model binding use this to build an empty instance.
        /// </summary>
        public LanguageDto()
        {
        }

        /// <summary>
        /// Copies every field of the stored Language.
        /// </summary>
        public LanguageDto(Language language)
        {
            Id = language.Id;
            Name = language.Name;
            ShortName = language.ShortName;
            Icon = language.Icon;
            IsDefault = language.IsDefault;
        }
    }
}
