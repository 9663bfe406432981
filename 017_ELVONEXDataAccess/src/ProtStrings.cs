using System;
using System.Security;
using System.Text;

namespace ELVONEX.DataAccess
{
    /// <summary>
    /// Key holder of the installer's data access: the key the stored database passwords are
    /// encrypted with, the same placeholder key as RALVIDOR.Globals.
    /// </summary>
    internal static class ProtStrings
    {
        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
        internal static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        internal static SecureString GetString(byte[] bytes)
        {
            var chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            var secure = new SecureString();
            foreach (var c in chars)
                secure.AppendChar(c);
            return secure;
        }
    }
}
