namespace RALVIDOR.Flowster.ActivityLibrary.Git.Classes
{
    using System;
    using System.Security;
    using System.Text;

    internal static class Globals
    {
        internal static SecureString GetString(byte[] bytes)
        {
            Char[] chars = new Char[bytes.Length / 2];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            SecureString ss = new SecureString();
            foreach (Char c in chars)
                ss.AppendChar(c);

            return ss;
        }

        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
    }
}
