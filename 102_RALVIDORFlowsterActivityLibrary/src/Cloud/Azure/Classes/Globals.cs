/*
 * Turns a byte array of UTF-16 text into a SecureString and holds two byte-array keys;
 * ConnectToAzureStack passes lsb through GetString as its decryption key.
 */
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes
{
    using System;

    internal static class Globals
    {
        internal static System.Security.SecureString GetString(byte[] bytes)
        {
            // Each char takes two bytes, so an odd byte count such as 5 leaves the array too small
            // and BlockCopy throws ArgumentException.
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            var result = new System.Security.SecureString();
            foreach (char c in chars)
            {
                result.AppendChar(c);
            }
            return result;
        }

        // Unicode unsecure key.
        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
        // Unicode unsecure key.
        internal static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");
    }
}
