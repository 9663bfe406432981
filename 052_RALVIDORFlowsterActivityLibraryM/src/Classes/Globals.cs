/*
 * Holds a static helper that turns raw byte arrays into SecureString values, plus two fixed byte
 * arrays.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Net.Http;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes
{
    /// <summary>
    /// de
    /// Konstanten
    /// </summary>
    /// <remarks>
    /// en
    /// Constants
    /// </remarks>
    internal static class Globals
    {
        /// <summary>
        /// Reinterprets the bytes as UTF-16 chars in memory order, two bytes per char, so 22 bytes
        /// give 11 chars. With an odd length the char array is one byte short and Buffer.BlockCopy
        /// throws ArgumentException.
        /// </summary>
        internal static SecureString GetString(byte[] bytes)
        {
            /// de
            /// halbiere wegen unicode encoding
            /// <remarks>
            /// en
            /// half due to unicode encoding
            /// </remarks>
            var arr = new char[bytes.Length / 2];

            Buffer.BlockCopy(bytes, 0, arr, 0, bytes.Length);

            SecureString str = new SecureString();

            foreach (var @char in arr)
            {
                str.AppendChar(@char);
            }

            return str;
        }

        /// <summary>
        /// 22 bytes, an even count, so GetString converts them whole; msb below has the same
        /// length.
        /// </summary>
        internal static readonly byte[] lsb = new byte[]
        {
            0x50, 0x00, 0x4C, 0x00, 0x41, 0x00, 0x43, 0x00,
            0x45, 0x00, 0x48, 0x00, 0x4F, 0x00, 0x4C, 0x00,
            0x44, 0x00, 0x45, 0x00, 0x52, 0x00
        };

        internal static readonly byte[] msb = new byte[]
        {
            0x50, 0x00, 0x4C, 0x00, 0x41, 0x00, 0x43, 0x00,
            0x45, 0x00, 0x48, 0x00, 0x4F, 0x00, 0x4C, 0x00,
            0x44, 0x00, 0x45, 0x00, 0x52, 0x00
        };
    }
}
