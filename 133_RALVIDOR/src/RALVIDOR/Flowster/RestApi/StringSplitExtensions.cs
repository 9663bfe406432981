using System;

namespace RALVIDOR.Flowster.RestApi
{
    /// <summary>
    /// string.Split with a string separator, as the controllers call it (a .NET Core member that
    /// .NET Framework 4.8 doesn't have).
    /// </summary>
    internal static class StringSplitExtensions
    {
        public static string[] Split(this string text, string separator, StringSplitOptions options = StringSplitOptions.None)
        {
            return text.Split(new[] { separator }, options);
        }
    }
}
