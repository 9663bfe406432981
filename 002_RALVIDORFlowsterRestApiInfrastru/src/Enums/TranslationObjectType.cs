/*
 * Kinds of object a translation can belong to, numbered implicitly from Category as 0.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    public enum TranslationObjectType
    {
        Category,
        DisplayName,
        Timestamp,
        ParameterGroup,
        Parameter,
        ParameterConfig,
        InfoElement
    }
}
