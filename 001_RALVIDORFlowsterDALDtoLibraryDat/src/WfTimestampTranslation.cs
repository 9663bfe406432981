/*
 * Data record for one translated text value, keyed by timestamp id, language id and a
 * TranslationFieldTypes kind; it carries the Language as an object but the timestamp only as an
 * id.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfTimestampTranslation
    {
        public int Id { get; set; }
        public int WfTimestampId { get; set; }
        public int LanguageId { get; set; }
        public TranslationFieldTypes TranslationFieldType { get; set; }
        public string TranslationValue { get; set; }

        public Language Language { get; set; }
    }
}
