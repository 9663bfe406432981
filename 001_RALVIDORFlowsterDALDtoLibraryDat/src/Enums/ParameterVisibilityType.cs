/*
 * Three visibility choices with explicit values 0 to 2, where the default 0 is
 * DisplayAndSentValues.
 */
namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums
{
    public enum ParameterVisibilityType
    {
        DisplayAndSentValues = 0,
        DisplayValues = 1,
        SentValues = 2
    }
}
