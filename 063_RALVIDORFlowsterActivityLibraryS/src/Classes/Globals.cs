using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.SNMP.Classes
{
    internal static class Globals
    {
        internal static readonly byte[] lsb = {
                                          0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00
                                      };

        internal static readonly byte[] msb = {
                                         0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00
                                     };

        internal static SecureString GetString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            SecureString ss = new SecureString();
            foreach (char c in chars) ss.AppendChar(c);
            return ss;
        }
    }
}
