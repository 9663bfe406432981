using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ParametersManagementService.Helper
{
    public static class ParameterGVReplace
    {
        public static string ReplaceGVName(this string field, string oldName, string newName)
        {
            // Null or whitespace input returns an empty string, not the original text.
            if (String.IsNullOrWhiteSpace(field))
            {
                return String.Empty;
            }

            //Replace the old name in a string with the new one - used for GV name change | it checks if it"s a parameter or an attribute (that has a dot in the name)
            var matches = Regex.Matches(field, "%#(.*?)#%");

            foreach (Match match in matches)
            {
                // oldName must be non-null. A dotted oldName, or a token without a dot, is swapped
                // whole; otherwise only the prefix before the dot changes.
                if (oldName.Contains(".") || !match.Value.Contains("."))
                {
                    field = field.Replace("%#" + oldName + "#%", "%#" + newName + "#%");
                }
                else if (match.Value.Contains("."))
                {
                    // E.g. renaming Server to Host turns %#Server.Name#% into %#Host.Name#%.
                    string newMatchedValue = match.Value.Replace("%#" + oldName + ".", "%#" + newName + ".");

                    field = field.Replace(match.Value, newMatchedValue);
                }
            }


            return field;
        }
    }
}
