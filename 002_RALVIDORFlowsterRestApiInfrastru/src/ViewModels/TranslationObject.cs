/*
 * Identifies an object to translate by id and TranslationObjectType; ForUser and LanguageId are
 * nullable, so either may be unset.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class TranslationObject
    {
        public int ObjectId { get; set; }

        public TranslationObjectType ObjectType { get; set; }

        public bool? ForUser { get; set; }

        public int? LanguageId { get; set; }
    }
}
