/*
 * Contract for turning an identifier into display text for a user, and for finding the default or
 * a user's short language code.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.LanguageManagementService.Interfaces
{
    public interface ILanguageManagementService
    {
        Task<string> TranslateString(string name, int userId, TranslateTypesEnum typeLanguage = TranslateTypesEnum.UpperFirstLetters);
        Task<string> GetDefaultLanguageShortName();
        Task<string> GetUserLanguageShortName(int userId);
    }
}
