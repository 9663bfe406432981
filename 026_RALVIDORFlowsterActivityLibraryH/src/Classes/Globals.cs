/*
 * Holds byte arrays, used as decryption key material by the activities, and turns them into a
 * SecureString.
 */
using System;
using System.Security;
using System.Xml.XPath;

namespace RALVIDOR.Flowster.ActivityLibrary.Haveibeenpwned.Classes
{
	internal static class Globals
	{
		/// <summary>
		/// Reinterprets the bytes as UTF-16 chars, two per char; the length must be even so
		/// BlockCopy fits the array.
		/// </summary>
		internal static SecureString GetString(byte[] bytes)
		{
			char[] chars = new char[bytes.Length / 2];
			Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
			SecureString ss = new SecureString();
			foreach (char c in chars)
			{
				ss.AppendChar(c);
			}
			return ss;
		}

        #region Helper Properties

        internal static readonly byte[] lsb = { 67, 0, 72, 0, 65, 0, 78, 0, 71, 0, 69, 0, 95, 0, 77, 0, 69, 0 };
        internal static readonly byte[] msb = { 67, 0, 72, 0, 65, 0, 78, 0, 71, 0, 69, 0, 95, 0, 77, 0, 69, 0, 50, 0 };
        #endregion
    }
}
