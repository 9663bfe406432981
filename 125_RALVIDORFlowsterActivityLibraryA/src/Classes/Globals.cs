using System;
using System.Security;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.AlgoSec.Classes
{
	internal static class Globals
	{
		internal static readonly byte[] lsb;

		internal static readonly byte[] msb;

		static Globals()
		{
			Globals.lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
			Globals.msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");
		}

		internal static SecureString GetString(byte[] bytes)
		{
			char[] chrArray = new char[(int)bytes.Length / 2];
			Buffer.BlockCopy(bytes, 0, chrArray, 0, (int)bytes.Length);
			SecureString secureString = new SecureString();
			char[] chrArray1 = chrArray;
			for (int i = 0; i < (int)chrArray1.Length; i++)
			{
				char chr = chrArray1[i];
				secureString.AppendChar(chr);
			}
			return secureString;
		}
	}
}
