using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Extensions
{
    public static class SpecialCharactersExtension
    {
        /// <summary>
        /// This method returns a string where all special characters have been escaped.
        /// </summary>
        /// <param name="value">Input string.</param>
        /// <returns>A string where all special characters have been escaped.</returns>
        public static string EscapeCharacters(this string value)
        {
            // Only newline, carriage return and tab are escaped. Backslashes are left alone, so
            // "\r\n" becomes the four characters \r\n. A null value throws on Contains.
            Dictionary<string, string> linkingCharacterBackup = new Dictionary<string, string>();
            linkingCharacterBackup.Add("\n", "\\n");
            linkingCharacterBackup.Add("\r", "\\r");
            linkingCharacterBackup.Add("\t", "\\t");

            foreach (var escape in linkingCharacterBackup)
            {
                if (value.Contains(escape.Key))
                {
                    value = value.Replace(escape.Key, escape.Value);
                }
            }

            return value;
        }
    }
}
