/*
 * Defines WPF validation rules that check bound input text. Each rule returns a failed
 * ValidationResult whose message is looked up by its English key in Models.LMC.Phrase, or a
 * success with no content. A value that is not a string becomes null through the `as` cast, so it
 * fails the same way as empty text.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using System.Management.Instrumentation;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.Designer.Models;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class NotEmptyValidator : ValidationRule
    {
        public bool AlphaNumericOnly { get; set; }

        public override ValidationResult Validate(object value,
        CultureInfo cultureInfo)
        {
            string str = value as string;

            // Only a leading space is rejected, so "abc " passes unless AlphaNumericOnly is set.
            if (string.IsNullOrEmpty(str))
                return new ValidationResult(false,
                Models.LMC.Phrase["Please enter some text."]);

            else if (str.StartsWith(" "))
                return new ValidationResult(false,
                Models.LMC.Phrase["Empty space is not allowed in the beginning."]);

            if (AlphaNumericOnly)
            {
                // The first character must be a letter from a-z, A-Z or the À to ſ range, or '_';
                // digits may follow. For example "_a1" and "été" match, while "1a" and "a b" do
                // not.
                var ret = Regex.IsMatch(str, @"^([À-ſ_a-zA-Z][À-ſ_a-zA-Z0-9]*)$",
                    RegexOptions.IgnoreCase);

                // ret alone decides validity; the message only matters when ret is false.
                return new ValidationResult(ret, Models.LMC.Phrase["String must contain only letters, digits or '_'."]);

            }

            return new ValidationResult(true, null);
        }

    }

    public class SelectOneValidator : ValidationRule
    {
        public override ValidationResult Validate(object value,
        CultureInfo cultureInfo)
        {
            string str = value as string;

            // A selected value that is not a string also counts as no selection here.
            if (string.IsNullOrEmpty(str))
                return new ValidationResult(false,
                Models.LMC.Phrase["Please select a value."]);

            return new ValidationResult(true, null);
        }

    }

    public class Minimum5Validator : ValidationRule
    {
        public bool AlphaNumericOnly { get; set; }

        public override ValidationResult Validate(object value,
        CultureInfo cultureInfo)
        {
            string str = value as string;

            // The length check runs before the leading-space check, so " ab" reports too few
            // characters, while "  abcd" reports the leading space.
            if (string.IsNullOrEmpty(str))
                return new ValidationResult(false,
                Models.LMC.Phrase["Please enter some text."]);

            else if (str.Length < 5)
                return new ValidationResult(false,
                    Models.LMC.Phrase["Please enter at least 5 characters."]);


            else if (str.StartsWith(" "))
                return new ValidationResult(false,
                Models.LMC.Phrase["Empty space is not allowed in the beginning."]);

            if (AlphaNumericOnly)
            {
                // This pattern allows only ASCII letters, so "é_x" fails here but passes
                // NotEmptyValidator.
                var ret = Regex.IsMatch(str, @"^([_a-zA-Z][_a-zA-Z0-9]*)$",
                RegexOptions.IgnoreCase);

                return new ValidationResult(ret, Models.LMC.Phrase["String must contain only letters, digits or '_'."]);
            }

            return new ValidationResult(true, null);
        }

    }
}
