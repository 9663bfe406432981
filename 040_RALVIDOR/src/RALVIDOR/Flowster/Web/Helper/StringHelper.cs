/*
 * Small string and byte utilities for splitting words, stripping tags, joining lines, extracting
 * substrings and detecting image types.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.Web.Helper
{
    public static class StringHelper
    {
        /// <summary>
        /// Inserts a space wherever a lowercase letter is followed by an uppercase one:
        /// "WorkflowName" becomes "Workflow Name", while "HTTPServer" stays unchanged; a null
        /// argument throws.
        /// </summary>
        public static string SlitByCase(string s)
        {
            StringBuilder text = new StringBuilder();
            char prev = '\0';

            foreach (char c in s)
            {
                if (char.IsLower(prev) && char.IsUpper(c))
                {
                    text.Append(' ');
                }
                text.Append(c);
                prev = c;
            }
            return text.ToString();
        }

        public static string StripHTML(string input)
        {
            if (input == null) return null;
            else
                return Regex.Replace(input, "<.*?>", string.Empty);
        }

        public static string ParseDetailsDescription(string[] lines)
        {
            var description = "";
            if (lines.Length != 0)
            {
                // Skips the first and last lines and joins the rest with no separator:
                // ["a","b","c","d"] gives "bc", and fewer than three lines give "".
                for (int i = 1; i < lines.Length - 1; i++)
                {
                    description += lines[i];
                }
            }
            return description;
        }

        public static string ExtractFromString(this string text, string startString, char endString)
        {
            int index1 = 0, index2 = 0;
            string result = "";
            index1 = text.IndexOf(startString);
            // The end character is searched only after the start string: for "id=42;x" with "id="
            // and ';', index1 is 0 and index2 is 5.
            index2 = index1 == -1 ? -1 : text.IndexOfAny(new char[1] { endString }, index1 + startString.Length);
            if (index1 != -1 && index2 != -1)
            {
                // The length is index2 - index1 - startString.Length, so the example gives 5 - 0 -
                // 3 = 2 and returns "42"; if either marker is missing, "" is returned.
                result = text.Substring(index1 + startString.Length, index2 - index1 - startString.Length);
            }
            return result;
        }

        public static string GetImageMimeType(byte[] imageBytes)
        {
            if (imageBytes.Length < 4)
                throw new System.ArgumentException("Invalid image");

            // Checks the leading signature bytes, two for JPEG and four for PNG; input shorter
            // than four bytes or any other signature throws ArgumentException.
            if (imageBytes[0] == 0xFF && imageBytes[1] == 0xD8)
                return "image/jpeg";

            if (imageBytes[0] == 0x89 && imageBytes[1] == 0x50 && imageBytes[2] == 0x4E && imageBytes[3] == 0x47)
                return "image/png";

            throw new System.ArgumentException("Unknown image type");
        }
    }
}
