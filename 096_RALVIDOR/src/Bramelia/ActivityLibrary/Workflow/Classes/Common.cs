/*
 * Defines two plain data carriers, one for tracking text with an error message and one for task
 * details, plus an internal Globals class that keeps two byte arrays and converts bytes into a
 * SecureString.
 */
using System;
using System.Text;
using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.Workflow.Classes
{
    public class TrackingDataResponse
    {
        public string sTrackingData { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class TaskInfo
    {
        public string Message { get; set; }
        public string WorkflowGuid { get; set; }
        public int? ScheduledWfID { get; set; }
    }

    static class Globals
    {
        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("KEY_PLACEHOLDER_1");
        internal static readonly byte[] msb = Encoding.Unicode.GetBytes("KEY_PLACEHOLDER_2");

        /// <summary>
        /// Treats every two bytes as one UTF-16 character, the layout Encoding.Unicode produces for
        /// the fields above, and appends each character to a new SecureString.
        /// </summary>
        internal static SecureString GetString(byte[] bytes)
        {
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

            SecureString str = new SecureString();
            foreach (char c in chars)
                str.AppendChar(c);
            return str;
        }
    }
}
