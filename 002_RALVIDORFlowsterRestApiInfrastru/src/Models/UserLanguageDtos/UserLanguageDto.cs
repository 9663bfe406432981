/*
 * Carries a user's language choice, turning a UserLanguage record into its two ids plus an
 * optional nested LanguageDto.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.UserLanguageDtos
{
    public class UserLanguageDto
    {
        public int GroupChildId { get; set; }
        public int LanguageId { get; set; }
        public LanguageDto Language { get; set; }

        public UserLanguageDto()
        {
        }

        public UserLanguageDto(UserLanguage userLanguage)
        {
            GroupChildId = userLanguage.GroupChildId;
            LanguageId = userLanguage.LanguageId;
            // Language stays null when the record has no Language attached, so callers must check
            // it before use.
            if (userLanguage.Language != null)
            {
                Language = new LanguageDto(userLanguage.Language);
            }
        }
    }
}
