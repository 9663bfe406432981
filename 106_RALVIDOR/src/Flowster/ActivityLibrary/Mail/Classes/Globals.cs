using System;
using System.Security;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail.Classes
{
    /// <summary>
    /// Key holder for the stored (TripleDES-encrypted) passwords, in the namespace the
    /// activities import it from.
    /// </summary>
    internal static class Globals
    {
        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");

        internal static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        internal static SecureString GetString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / sizeof(char)];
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
