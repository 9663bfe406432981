/*
 * Holds the two fixed byte keys that the SNMP activity uses for decrypting passwords, and turns a
 * UTF-16 byte array into a SecureString key.
 */
using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.SNMP.Classes
{
    internal static class Globals
    {
        // The placeholder keys every key holder shares, so what the designer encrypts decrypts here.
        internal static readonly byte[] lsb = System.Text.Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");

        internal static readonly byte[] msb = System.Text.Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        internal static SecureString GetString(byte[] bytes)
        {
            // Expects an even byte count, as Encoding.Unicode produces, because each pair of bytes
            // forms one char; an odd count would make BlockCopy overrun the char array.
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            SecureString ss = new SecureString();
            foreach (char c in chars) ss.AppendChar(c);
            return ss;
        }
    }
}
