/*
 * Turns a fixed byte table into a SecureString, which the activity uses as the key when it
 * decrypts stored passwords. GetString reads the bytes as two-byte characters and appends them one
 * at a time, and the table lsb is its input.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.SMBMirror.Helpers
{
    using System;
    using System.Security;
    
    internal static class Globals
    {
        /// <summary>
        /// Each call builds a new SecureString, so every caller gets its own instance. The input
        /// must have an even length: for an odd length the char buffer is one byte short and
        /// BlockCopy throws.
        /// </summary>
        internal static SecureString GetString(byte[] bytes)
        {
            // Two bytes make one char, so the 30-byte table lsb gives 15 chars.
            Char[] chars = new Char[bytes.Length / 2];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            SecureString ss = new SecureString();
            foreach (Char c in chars)
                ss.AppendChar(c);

            return ss;
        }

        /// <summary>
        /// Four rows of 8, 8, 8 and 6 bytes make 30 bytes, which is even as GetString requires.
        /// </summary>
        internal static readonly byte[] lsb = new byte[] {
                                                        0x4B, 0x00, 0x45, 0x00, 0x59, 0x00, 0x5F, 0x00,
                                                        0x50, 0x00, 0x4C, 0x00, 0x41, 0x00, 0x43, 0x00,
                                                        0x45, 0x00, 0x48, 0x00, 0x4F, 0x00, 0x4C, 0x00,
                                                        0x44, 0x00, 0x45, 0x00, 0x52, 0x00
                                                     };
    }
}
