using System;
using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Helpers
{
    internal static class Globals
    {
        //fixed key for triple DES password encryption/decryption
        internal static readonly byte[] lsb = { 0x4B, 0x00, 0x45, 0x00, 0x59, 0x00, 0x5F, 0x00, 0x50, 0x00, 0x4C, 0x00, 0x41, 0x00, 0x43, 0x00, 0x45, 0x00, 0x48, 0x00, 0x4F, 0x00, 0x4C, 0x00, 0x44, 0x00, 0x45, 0x00, 0x52, 0x00 };
        internal static SecureString GetString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            SecureString s = new SecureString();
            foreach (char c in chars)
            {
                s.AppendChar(c);
            }
            return s;
        }
    }
}
