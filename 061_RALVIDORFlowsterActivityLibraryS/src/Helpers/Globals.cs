using System;
using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.SFTPMirror.Helpers
{
    internal static class Globals
    {
        //fixed key for triple DES password encryption/decryption: the placeholder key the designer's PasswordDialog (RALVIDOR.Globals) encrypts with
        internal static readonly byte[] lsb = System.Text.Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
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
