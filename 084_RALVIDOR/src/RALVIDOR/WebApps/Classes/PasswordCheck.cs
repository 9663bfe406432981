using System;
using System.Linq;
using Microsoft.AspNetCore.Identity;
namespace RALVIDOR.WebApps.Classes
{
    /// <summary>
    /// The numbers must stay 0 to 5, because GetPasswordStrength casts its score straight to this
    /// enum.
    /// </summary>
    public enum PasswordStrength
    {
        Blank = 0,
        VeryWeak = 1,
        Weak = 2,
        Medium = 3,
        Strong = 4,
        VeryStrong = 5
    }

    public static class PasswordCheck
    {
        /// <summary>
        /// Scores one point each for length of at least 5, length of at least 8, mixed case, a
        /// digit, and a listed special character. For example, "Abcdefg1" scores 4, which is
        /// Strong.
        /// </summary>
        public static PasswordStrength GetPasswordStrength(string password)
        {
            int score = 0;

            // Whitespace-only counts as Blank, but later length checks count spaces.
            if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(password.Trim()))
                return PasswordStrength.Blank;

            if (PasswordCheck.HasMinimumLength(password, 5))
                score++; 

            if (PasswordCheck.HasMinimumLength(password, 8))
                score++;

            if (PasswordCheck.HasUpperCaseLetter(password) && PasswordCheck.HasLowerCaseLetter(password))
                score++;

            if (PasswordCheck.HasDigit(password))
                score++;

            if (PasswordCheck.HasSpecialChar(password))
                score++;

            return (PasswordStrength)score;
        }

        public static bool IsStrongPassword(string password)
        {
            // These checks need a non-null password; a null throws NullReferenceException.
            return (HasMinimumLength(password, 8) && HasUpperCaseLetter(password) && HasLowerCaseLetter(password) && (HasDigit(password) || HasSpecialChar(password)));
        }

        /// <summary>
        /// Maps ASP.NET Identity PasswordOptions onto the checks below in the same order.
        /// </summary>
        public static bool IsValidPassword(string password, PasswordOptions opts)
        {
            return IsValidPassword(
                      password,
                      opts.RequiredLength,
                      opts.RequiredUniqueChars,
                      opts.RequireNonAlphanumeric,
                      opts.RequireLowercase,
                      opts.RequireUppercase,
                      opts.RequireDigit);
        }

        public static bool IsValidPassword(
            string password,
            int requiredLength,
            int requiredUniqueChars,
            bool requireNonAlphanumeric,
            bool requireLowercase,
            bool requireUppercase,
            bool requireDigit)
        {
            if (!HasMinimumLength(password, requiredLength))
                return false;

            // Distinct is case-sensitive, so "aaA" has 2 unique characters.
            if (!HasMinimumUniqueChars(password, requiredUniqueChars))
                return false;

            if (requireNonAlphanumeric && !HasSpecialChar(password))
                return false;

            if (requireLowercase && !HasLowerCaseLetter(password))
                return false;

            if (requireUppercase && !HasUpperCaseLetter(password))
                return false;

            if (requireDigit && !HasDigit(password))
                return false;

            return true;
        }
        
        public static bool HasMinimumLength(string password, int minLength)
        {
            return (password.Length >= minLength);
        }

        public static bool HasMinimumUniqueChars(string password, int minUniqueChars)
        {
            return (password.Distinct().Count() >= minUniqueChars);
        }

        public static bool HasDigit(string password)
        {
            return password.Any(c => char.IsDigit(c));
        }

        public static bool HasSpecialChar(string password)
        {
            // Only these characters count as special; '+' or a space does not.
            return password.IndexOfAny("!@#$%^&*?_~-£().,".ToCharArray()) != -1;
        }

        public static bool HasUpperCaseLetter(string password)
        {
            return password.Any(c => char.IsUpper(c));
        }

        public static bool HasLowerCaseLetter(string password)
        {
            return password.Any(c => char.IsLower(c));
        }

    }
}
