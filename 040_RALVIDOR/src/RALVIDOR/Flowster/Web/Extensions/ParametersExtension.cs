using System;
using RALVIDOR.Helpers.Cryptography;
namespace RALVIDOR.Flowster.Web.Extensions
{
    /// <summary>
    /// Extension class used for Parameter Handling
    /// </summary>
    public static class ParametersExtension
    {
        /// <summary>
        /// Injects a dependency value into a password where the dependency parameter is in place
        /// </summary>
        /// <param name="password"></param>
        /// <param name="dependencyName"></param>
        /// <param name="dependencyValue"></param>
        /// <returns></returns>
        public static string GetPasswordFromDependency(this string password, string dependencyName, string dependencyValue)
        {
            // Blank passwords return empty without being encrypted.
            if (string.IsNullOrWhiteSpace(password))
            {
                return string.Empty;
            }

            // A failed decryption means the value is treated as plain text.
            try
            {
                //Decrypt the password
                password = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
            }
            catch (Exception)
            {
                //Do nothing in case the password is sent decrypted
            }

            try
            {
                //Decrypt the dependency value
                dependencyValue = Decrypt.WithAES(dependencyValue, Globals.GetString(Globals.lsb));

            }
            catch (Exception)
            {
                //Do nothing in case the dependency value is sent decrypted
            }

            //Replacing the parameter with the value
            password = password.Replace("%" + dependencyName + "%", dependencyValue);

            // Every "%dependencyName%" occurrence has been replaced, and a null value removes it.
            // The result is always encrypted, even if the input was plain text.
            password = Encrypt.WithAES(password, Globals.GetString(Globals.lsb));

            return password;
        }

    }
}
