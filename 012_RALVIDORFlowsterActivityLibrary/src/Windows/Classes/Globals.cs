using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Classes
{
    /// <summary>The key holder the Windows (and IPA) activities decrypt their passwords with (placeholder keys).</summary>
    public static class Globals
    {
        public static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");

        public static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        /// <summary>Reads the bytes as UTF-16 characters into a read-only SecureString.</summary>
        public static SecureString GetString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            SecureString result = new SecureString();
            foreach (char c in chars)
                result.AppendChar(c);
            result.MakeReadOnly();
            return result;
        }
    }
}
