/*
 * A WPF validation rule for names of at least five characters. Its checks run in a fixed order,
 * and the first failure returns a localized message from LMC.Phrase.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using RALVIDOR.Flowster.Designer.Models;

namespace RALVIDOR.Flowster.Designer.TemplateSelectors
{
    public class Minimum5Validator : ValidationRule
    {
        public bool AlphaNumericOnly { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string name = value as string;
            // A value that is not a string becomes null through the cast, so it fails as empty
            // text.
            if (string.IsNullOrEmpty(name))
            {
                return new ValidationResult(false, LMC.Phrase["Please enter some text."]);
            }
            else if (name.Length < 5)
            {
                return new ValidationResult(false, LMC.Phrase["Please enter at least 5 characters."]);
            }
            else if (name.StartsWith(" "))
            {
                return new ValidationResult(false, LMC.Phrase["Empty space is not allowed in the beginning."]);
            }
            else if (AlphaNumericOnly)
            {
                // The first character must be a letter or '_', followed by letters, digits or '_'.
                // For example "_step2" passes and "2steps" fails.
                return new ValidationResult(Regex.IsMatch(name, @"^([_a-zA-Z][_a-zA-Z0-9]*)$", RegexOptions.IgnoreCase), Designer.Models.LMC.Phrase["String must contain only letters, digits or '_'."]);
            }
            return new ValidationResult(true, null);
        }
    }
}
