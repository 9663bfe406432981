using System;

/// <summary>
/// string.Split with a string or char separator and options, as the portal calls it (.NET Core
/// members that .NET Framework 4.8 doesn't have). In the global namespace: every file calls it.
/// </summary>
internal static class StringSplitExtensions
{
    public static string[] Split(this string text, string separator, StringSplitOptions options = StringSplitOptions.None)
    {
        return text.Split(new[] { separator }, options);
    }

    public static string[] Split(this string text, char separator, StringSplitOptions options)
    {
        return text.Split(new[] { separator }, options);
    }
}
