/*
 * Fails with a localized "select a value" message when the bound value is null, an empty string or
 * not a string at all. Any other value passes.
 */
using System.Globalization;
using System.Windows.Controls;
using RALVIDOR.Flowster.Designer.Models;

namespace RALVIDOR.Flowster.Designer.TemplateSelectors
{
    public class SelectOneValidator : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string name = value as string;
            if (string.IsNullOrEmpty(name))
            {
                return new ValidationResult(false, LMC.Phrase["Please select a value."]);
            }
            return new ValidationResult(true, null);
        }
    }
}
