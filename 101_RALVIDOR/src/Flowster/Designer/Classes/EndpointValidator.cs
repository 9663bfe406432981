using RALVIDOR.Flowster.Designer.Models;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class EndpointValidator : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                // The cast throws for a non-string value, and the catch below then reports it as
                // invalid instead of failing.
                if (String.IsNullOrEmpty((string)value))
                    return new ValidationResult(true, null);

                Regex rgx = new Regex(@"https?:\/\/(www\.)?[-a-zA-Z0-9@:%._\+~#=]{2,256}:\d{1,5}\b");

                bool isValid = rgx.IsMatch((string)value);

                if (isValid)
                    return new ValidationResult(true, null);
                else
                    return new ValidationResult(false, LMC.Phrase["Please enter a valid endpoint format."]);
            }
            catch (Exception)
            {
                return new ValidationResult(false, LMC.Phrase["Please enter a valid endpoint format."]);
            }
        }
    }
}
