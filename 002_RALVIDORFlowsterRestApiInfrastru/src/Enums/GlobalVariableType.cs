/*
 * Kinds of value a global variable holds, numbered implicitly from Text as 0.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    public enum GlobalVariableType
    {
        Text,
        Password,
        Binary,
        Integer,
        Double
    }
}
