/*
 * Turns a byte array holding two bytes per character into a SecureString, and keeps two static
 * byte arrays in that layout.
 */
namespace TalveNix.Flowster.ActivityLibrary.TwilioActivities.Classes
{
    using System.Security;

    internal static class Globals
    {
        internal static SecureString GetString(byte[] bytes)
        {
            // Two bytes make one char, so 22 bytes give 11 chars. With an odd length, copying all
            // bytes.Length bytes is larger than the char array, and BlockCopy throws.
            var charArray = new char[bytes.Length / 2];
            // BlockCopy copies raw bytes in the machine's byte order, so on a little-endian
            // machine each low byte comes first.
            System.Buffer.BlockCopy(bytes, 0, charArray, 0, bytes.Length);
            var secureString = new SecureString();
            foreach (char c in charArray)
            {
                secureString.AppendChar(c);
            };
            return secureString;
        }

        internal static readonly byte[] lsb = new byte[]
        {
    0x50, 0, 0x4C, 0, 0x41, 0, 0x43, 0, 0x45, 0, 0x48, 0, 0x4F, 0, 0x4C, 0, 0x44, 0, 0x45, 0, 0x52, 0
        };

        internal static readonly byte[] msb = new byte[]
        {
    0x50, 0, 0x4C, 0, 0x41, 0, 0x43, 0, 0x45, 0, 0x48, 0, 0x4F, 0, 0x4C, 0, 0x44, 0, 0x45, 0, 0x52, 0
        };
    }
}
