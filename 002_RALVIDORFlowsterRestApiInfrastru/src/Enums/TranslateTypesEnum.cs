namespace RALVIDOR.Flowster.RestApi.Infrastructure.Enums
{
    /// <summary>
    /// Implicit numbers 0 to 3, with UpperFirstLetters as the default. Email keeps the words of a key
    /// as they are (mail subjects and bodies).
    /// </summary>
    public enum TranslateTypesEnum
    {
        UpperFirstLetters,
        UpperAllLetters,
        OnlyFirst,
        Email
    }
}
