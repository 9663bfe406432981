/*
 * Holds shared static values and converts UTF-16 byte arrays into SecureString instances, which
 * SecureStringToString copies back into a managed string through an unmanaged buffer.
 */
using System;
using System.Security;
using System.Text;
using System.Runtime.InteropServices;

namespace RALVIDOR
{
    public static class Globals
    {
        public static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
        public static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");
        public static readonly string TokenValue = "TOKEN_PLACEHOLDER";
        // We set this to -1 by default to make it clear that the TenantId was not set
        public static int TenantId = -1;

        /// <summary>
        /// Reads the bytes as UTF-16 little-endian, two per char, matching the Encoding.Unicode
        /// arrays above; an odd length makes the copy larger than the char buffer, so
        /// Buffer.BlockCopy throws ArgumentException.
        /// </summary>
        public static SecureString GetString(byte[] bytes)
        {
            var chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

            var secure = new SecureString();
            foreach (var c in chars)
            {
                secure.AppendChar(c);
            }

            return secure;
        }

        public static string SecureStringToString(SecureString value)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(Globals.GetString(Globals.lsb));
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                // Runs even if the conversion throws, zeroing the unmanaged copy before freeing
                // it.
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }

    }
}
