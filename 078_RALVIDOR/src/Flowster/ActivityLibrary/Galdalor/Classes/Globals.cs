using System.Security;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes
{
    /// <summary>
    /// The key holder the Connect activity decrypts the stored password with.
    /// </summary>
    internal static class Globals
    {
        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");

        internal static SecureString GetString(byte[] bytes)
        {
            char[] values = new char[bytes.Length / 2];
            System.Buffer.BlockCopy(bytes, 0, values, 0, bytes.Length);
            SecureString secureString = new SecureString();
            foreach (char c in values)
            {
                secureString.AppendChar(c);
            }
            return secureString;
        }
    }
}
