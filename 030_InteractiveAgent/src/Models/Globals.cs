using System;
using System.Security;
using System.Text;

namespace InteractiveAgent.Models
{
	internal static class Globals
	{
		internal static SecureString GetString(byte[] bytes)
		{
			char[] array = new char[bytes.Length / 2];
			Buffer.BlockCopy(bytes, 0, array, 0, bytes.Length);
			SecureString secureString = new SecureString();
			char[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				char c = array2[i];
				secureString.AppendChar(c);
			}
			return secureString;
		}
		internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
		internal static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");
		public static readonly string tokenVal = "TOKEN_PLACEHOLDER";
		public static int tenantId = -1;
	}
}
