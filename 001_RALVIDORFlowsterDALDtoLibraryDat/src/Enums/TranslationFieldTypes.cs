/*
 * Four field kinds take implicit values 0 to 3 in declaration order.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums
{
    public enum TranslationFieldTypes {Name, DisplayName, Description, CustomRegexMessage}
}
