using System;
using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Classes
{
    // hide globals in this internal class
    internal static class Globals
    {
        // vmware login
        internal static readonly byte[] lsb = {
            0X50, 0X00, 0X4C, 0X00, 0X41, 0X00, 0X43, 0X00, 0X45, 0X00, 0X48, 0X00, 0X4F,
            0X00, 0X4C, 0X00, 0X44, 0X00, 0X45, 0X00, 0X52, 0X00, 0X5F, 0X00, 0X4B, 0X00,
            0X45, 0X00, 0X59, 0X00, 0X5F, 0X00, 0X31, 0X00
        };

        internal static readonly byte[] msb = {
            0X50, 0X00, 0X4C, 0X00, 0X41, 0X00, 0X43, 0X00, 0X45, 0X00, 0X48, 0X00, 0X4F,
            0X00, 0X4C, 0X00, 0X44, 0X00, 0X45, 0X00, 0X52, 0X00, 0X5F, 0X00, 0X4B, 0X00,
            0X45, 0X00, 0X59, 0X00, 0X5F, 0X00, 0X32, 0X00
        };

        internal static SecureString GetString(byte[] bytes)
        {
            // Need to convert back to characters
            char[] newchars = new char[bytes.Length / sizeof(char)];
            Buffer.BlockCopy(bytes, 0, newchars, 0, bytes.Length);

            SecureString s = new SecureString();
            foreach (char c in newchars)
            {
                s.AppendChar(c);
            }

            return s; // Should now give you back your string.
        }

    }
}
