using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes
{
    /// <summary>
    /// Holds two byte tables and a helper that turns such a table into a SecureString.
    /// </summary>
    internal static class Globals
    {
        /// <summary> Least Significant Byte </summary>
        internal static readonly byte[] lsb = new byte[] {
            (byte)'K', 0x00, (byte)'E', 0x00, (byte)'Y', 0x00, (byte)'_', 0x00, (byte)'P', 0x00, (byte)'A', 0x00, (byte)'R', 0x00, (byte)'T', 0x00, (byte)'_', 0x00, (byte)'1', 0x00 };

        /// <summary> Most Significant Byte</summary>
        internal static readonly byte[] msb = new byte[] {
            (byte)'K', 0x00, (byte)'E', 0x00, (byte)'Y', 0x00, (byte)'_', 0x00, (byte)'P', 0x00, (byte)'A', 0x00, (byte)'R', 0x00, (byte)'T', 0x00, (byte)'_', 0x00, (byte)'2', 0x00 };

        /// <summary>
        /// Expects UTF-16 bytes of even length. With an odd length BlockCopy throws, because the
        /// char array is one byte too small.
        /// </summary>
        internal static SecureString GetString(byte[] bytes)
        {
            // The byte[] holds a Unicode string, so each char is written as 2 bytes and the char[] only needs half the length.
            char[] charArray = new char[bytes.Length / 2];

            // Combine each pair of bytes into one character
            System.Buffer.BlockCopy(bytes, 0, charArray, 0, bytes.Length);

            SecureString result = new();
            foreach (var c in charArray)
            {
                result.AppendChar(c);
            }

            return result;
        }

    }

}
