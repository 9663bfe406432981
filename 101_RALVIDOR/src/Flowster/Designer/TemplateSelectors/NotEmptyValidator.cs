/*
 * Works like Minimum5Validator without the length rule. It rejects null, empty or space-prefixed
 * text and can optionally require an identifier-shaped name.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using RALVIDOR.Flowster.Designer.Models;

namespace RALVIDOR.Flowster.Designer.TemplateSelectors
{
    public class NotEmptyValidator : ValidationRule
    {
        public bool AlphaNumericOnly { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string name = value as string;
            // A non-string value becomes null through the cast and is reported as empty.
            if (string.IsNullOrEmpty(name))
            {
                return new ValidationResult(false, LMC.Phrase["Please enter some text."]);
            }
            else if (name.StartsWith(" "))
            {
                return new ValidationResult(false, LMC.Phrase["Empty space is not allowed in the beginning."]);
            }
            else if (AlphaNumericOnly)
            {
                // The range À-ſ (U+00C0 to U+017F) adds accented Latin letters to both the first
                // and the later characters. So "Ärger_1" passes, while "1Ärger" fails on its
                // leading digit.
                return new ValidationResult(Regex.IsMatch(name, @"^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase), LMC.Phrase["String must contain only letters, digits or '_'."]);
            }
            return new ValidationResult(true, null);
        }
    }
}
