/*
 * Holds process-wide state in static lists of key-value pairs and in two static byte arrays built
 * from UTF-16 text. It also turns such bytes into a SecureString and back into a string. GetString
 * copies the bytes into chars and appends them one at a time. SecureStringToString marshals the
 * SecureString built from lsb into unmanaged memory, reads it back, and zeroes and frees that
 * memory in its finally block.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Models
{
    public class Globals
    {
        public string TokenVal { get { return "TOKEN_PLACEHOLDER"; } }

        /// <summary>
        /// Instance field, so each Globals object has its own list; the static lists below are
        /// shared by every caller in the process.
        /// </summary>
        public List<KeyValuePair<string, List<string>>> SessionMultivalue = new List<KeyValuePair<string, List<string>>>();

        internal static readonly byte[] lsb = System.Text.Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");
        internal static readonly byte[] msb = System.Text.Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        public static List<KeyValuePair<string, List<ParameterLogVM>>> session_multivalue = new List<KeyValuePair<string, List<ParameterLogVM>>>();

        public static List<KeyValuePair<string, string>> VMwareHP_sUrl = new List<KeyValuePair<string, string>>();

        public static List<KeyValuePair<string, string>> VMwareHP_User = new List<KeyValuePair<string, string>>();

        public static List<KeyValuePair<string, string>> VMwareHP_Pass = new List<KeyValuePair<string, string>>();

        public static List<KeyValuePair<string, string>> VMwareHP_Datacenter = new List<KeyValuePair<string, string>>();

        internal static System.Security.SecureString GetString(byte[] bytes)
        {
            // Encoding.Unicode gives two bytes per char, so halving the length yields the char
            // count. An odd byte count would leave the array one byte short, and BlockCopy would
            // throw.
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

            System.Security.SecureString secureString = new System.Security.SecureString();

            foreach (char c in chars)
            {
                secureString.AppendChar(c);
            }

            return secureString;
        }

        internal static string SecureStringToString(System.Security.SecureString value)
        {
            System.IntPtr valuePtr = System.IntPtr.Zero;
            try
            {
                valuePtr = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(GetString(lsb));
                // Copies the UTF-16 text out of unmanaged memory into a managed string before the
                // finally block frees the memory.
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {
                // Clears the unmanaged copy before freeing it, so the plain text does not stay
                // there. This runs whether the return succeeds or throws.
                System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }
    }
}
