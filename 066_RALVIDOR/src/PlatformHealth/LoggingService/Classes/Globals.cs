/*
 * Holds two fixed byte arrays made from UTF-16 text and rebuilds a SecureString from bytes; the
 * result is passed as the key argument to the AES helpers.
 */
using System.Security;

namespace PlatformHealth.LoggingService.Classes
{
    public static class Globals
    {
        internal static readonly byte[] lsb = System.Text.Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
        internal static readonly byte[] msb = System.Text.Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        internal static SecureString GetString(byte[] bytes)
        {
            // Encoding.Unicode uses two bytes per char, so the arrays above come back as their
            // original characters.
            var chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

            var secure = new SecureString();

            foreach (var c in chars)
                secure.AppendChar(c);

            return secure;
        }
    }
}
