/*
 * Checks a value before it is placed into command text: null or empty passes unchanged, and
 * anything else must be letters, digits, underscore, hyphen, dot or colon.
 */
using System;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes
{
    internal static class CommandArgument
    {
        public static string Validate(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // A leading hyphen is rejected, so "-vserver" throws while "vol-1" passes.
            if (value[0] == '-')
            {
                throw new ArgumentException("Invalid command argument: " + value);
            }

            foreach (char c in value)
            {
                if (!(char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '.' || c == ':'))
                {
                    throw new ArgumentException("Invalid character in command argument: " + value);
                }
            }

            return value;
        }
    }
}
