/*
 * Holds two byte arrays built from UTF-16 strings and converts such arrays into a SecureString one
 * character at a time.
 */
using System;
using System.Security;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD
{
    static class Globals
    {
        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");

        internal static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        /// <summary>
        /// Converts byte array -> SecureString
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns>SecureString</returns>
        internal static SecureString GetString(byte[] bytes)
        {
            // BlockCopy copies the raw bytes into the char array, matching the two-bytes-per-char
            // layout Encoding.Unicode produces, so 6 bytes give 3 chars; the length must be even.
            char[] chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

            SecureString secure = new SecureString();

            foreach (char c in chars)
            {
                secure.AppendChar(c);
            }
            return secure;
        }
    }
}
