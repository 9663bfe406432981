using System;
using System.Security;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Classes
{
    /// <summary>The key holder of this library (the placeholder keys the other libraries hold).</summary>
    internal static class Globals
    {
        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
        internal static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        /// <summary>The key bytes (two per char) as a secure string.</summary>
        internal static SecureString GetString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            SecureString secureString = new SecureString();
            foreach (char cc in chars)
                secureString.AppendChar(cc);
            return secureString;
        }
    }
}
