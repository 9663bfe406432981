/*
 * Turns a byte array into a SecureString by copying its bytes straight into chars, two bytes per
 * char in the platform's byte order, and then appending each char. getEventLogs passes lsb through
 * it to get the key for decrypting a stored password.
 */
using System;
using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.EventLog.Classes
{
    // keys for encrypt/decrypt input properties
    internal static class Globals
    {
        internal static readonly byte[] lsb = new byte[] { 80, 00, 76, 00, 65, 00, 67, 00, 69, 00, 72, 00, 79, 00, 76, 00, 68, 00, 69, 00, 82, 00 };
        internal static readonly byte[] msb = new byte[] { 80, 00, 76, 00, 65, 00, 67, 00, 69, 00, 72, 00, 79, 00, 76, 00, 68, 00, 69, 00, 82, 00 };

        internal static SecureString GetString(byte[] bytes)
        {
            // The byte count must be even; with an odd count, chars is one byte short and
            // BlockCopy throws.
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            SecureString thisSS = new SecureString();
            foreach (char c in chars)
            {
                thisSS.AppendChar(c);
            }
            return thisSS;
        }
    }
}
