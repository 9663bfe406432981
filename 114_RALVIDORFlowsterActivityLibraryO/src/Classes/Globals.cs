/*
 * Holds fixed key bytes encoded as UTF-16 and turns them back into a SecureString.
 * Get1PasswordItem passes the lsb key to TripleDES decryption.
 */
using System;
using System.Security;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.OnePassword.Classes
{
    internal static class Globals
    {
        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("DECRYPTION_KEY_PLACEHOLDER");
        internal static readonly byte[] msb = Encoding.Unicode.GetBytes("SECONDARY_KEY_PLACEHOLDER");

        internal static SecureString GetString(byte[] bytes)
        {
            // Two bytes per char, matching Encoding.Unicode. BlockCopy copies the raw bytes
            // straight into the char array.
            char[] chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            SecureString secureString = new SecureString();
            foreach (char c in chars)
            {
                secureString.AppendChar(c);
            }
            return secureString;
        }
    }
}
