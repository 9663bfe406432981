namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// Implicit numbers 0 to 2, with UpperFirstLetters as the default.
    /// </summary>
    public enum TranslateTypesEnum
    {
        UpperFirstLetters,
        UpperAllLetters,
        OnlyFirst
    }
}
