using System;
using System.Security;
using System.Xml.XPath;

namespace RALVIDOR.Flowster.ActivityLibrary.Haveibeenpwned.Classes
{
	internal static class Globals
	{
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

        internal static readonly byte[] lsb = System.Text.Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
        internal static readonly byte[] msb = System.Text.Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");
        #endregion
    }
}
