using System;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes
{
    internal static class PowerShellQuoting
    {
        // Doubles every character PowerShell treats as a single quote, so the value stays inside a '...' literal
        public static string EscapeSingleQuoted(string value)
        {
            // Null and empty both return an empty string, so callers can always place the result
            // between quotes.
            if (String.IsNullOrEmpty(value))
                return String.Empty;

            StringBuilder Result = new StringBuilder(value.Length);
            foreach (char TempChar in value)
            {
                Result.Append(TempChar);
                // Example: O'Brien becomes O''Brien, which PowerShell reads back inside '...' as
                // the single quote it started with.
                if (TempChar == '\'' || TempChar == '\u2018' || TempChar == '\u2019' || TempChar == '\u201A' || TempChar == '\u201B')
                    Result.Append(TempChar);
            }
            return Result.ToString();
        }
    }
}
