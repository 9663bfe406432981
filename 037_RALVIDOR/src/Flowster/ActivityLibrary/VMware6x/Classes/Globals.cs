using System;
using System.Security;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes
{
    // hide globals in this internal class
    internal static class Globals
    {
        // vmware login
        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");

        internal static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        internal static SecureString GetString(byte[] bytes)
        {
            char[] newchars = new char[bytes.Length / sizeof(char)];
            Buffer.BlockCopy(bytes, 0, newchars, 0, bytes.Length);

            SecureString s = new SecureString();
            foreach (char c in newchars)
            {
                s.AppendChar(c);
            }

            return s;
        }
    }
}
