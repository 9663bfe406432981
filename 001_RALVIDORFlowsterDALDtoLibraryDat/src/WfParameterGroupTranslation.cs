using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfParameterGroupTranslation
    {
        public int Id { get; set; }
        public int WfParameterGroupId { get; set; }
        public int LanguageId { get; set; }
        public TranslationFieldTypes TranslationFieldType { get; set; }
        public string TranslationValue { get; set; }

        public Language Language { get; set; }
    }
}
