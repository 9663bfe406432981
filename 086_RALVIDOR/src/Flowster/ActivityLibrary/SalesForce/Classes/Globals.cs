using System;
using System.Linq;
using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.SalesForce.Classes
{
	internal static class Globals
	{
		internal static readonly byte[] lsb = new byte[] { 76, 0, 83, 0, 66, 0, 95, 0, 80, 0, 76, 0, 65, 0, 67, 0, 69, 0, 72, 0, 79, 0, 76, 0, 68, 0, 69, 0, 82, 0 };
		internal static readonly byte[] msb = new byte[] { 77, 0, 83, 0, 66, 0, 95, 0, 80, 0, 76, 0, 65, 0, 67, 0, 69, 0, 72, 0, 79, 0, 76, 0, 68, 0, 69, 0, 82, 0 };

		/// <summary>
		/// Bytes are read two per char in machine byte order; the length must be even, since an odd
		/// length makes BlockCopy throw.
		/// </summary>
		internal static SecureString GetString(byte[] bytes)
		{
			// allocate a char array for the string chars and block-copy the bytes
			char[] chars = new char[bytes.Length / 2];
			Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

			// build a secure string from the char array
			SecureString secureString = new SecureString();
			foreach (char cc in chars)
				secureString.AppendChar(cc);

			// The caller owns the returned SecureString and disposes it.
			return secureString;
		}
	}
}
