using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes
{
    /// <summary>The key holder the operating-system activities decrypt their passwords with (placeholder keys).</summary>
    internal static class Globals
    {
        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");

        internal static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        /// <summary>Reads the bytes as UTF-16 characters into a read-only SecureString.</summary>
        internal static SecureString GetString(byte[] bytes)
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
