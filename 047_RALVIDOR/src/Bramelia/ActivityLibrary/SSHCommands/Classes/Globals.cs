/*
 * Turns the stored key bytes into a SecureString, which Helper and LinuxExecutionAgentCall pass as
 * the key to their TripleDES calls.
 */
using System;
using System.Text;
using System.Security;        

// The Ansible library (053) decrypts with this library's key holder.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RALVIDOR.Flowster.ActivityLibrary.Ansible")]

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes
{
    internal static class Globals
    {

        internal static SecureString GetString(byte[] bytes)
        {
            // Each char takes two bytes, so 6 bytes give 3 chars. The copy keeps the bytes in
            // memory order, which matches the Encoding.Unicode output of the fields below. An odd
            // byte count leaves Buffer.BlockCopy too small a target, and it throws.
            char[] chars = new char[bytes.Length / sizeof(char)];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

            SecureString returnValue = new SecureString();

            foreach (char c in chars)
            {
                returnValue.AppendChar(c);
            }

            return returnValue;
        }

        #region Internal Fields

        internal static readonly byte[] lsb = Encoding.Unicode.GetBytes("LSB_KEY_PLACEHOLDER");

        internal static readonly byte[] msb = Encoding.Unicode.GetBytes("MSB_KEY_PLACEHOLDER");

        #endregion Internal Fields
    }
}
