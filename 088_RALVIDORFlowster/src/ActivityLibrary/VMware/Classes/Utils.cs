/*
 * Turns a backslash-separated folder path into a nested PowerShell get-folder expression, and
 * opens or closes vSphere sessions. cmdletGetFullLocation reverses the path so recLocation peels
 * off the last folder first and nests each parent in its -location. PersistanceConnectionCheck
 * returns a live session or logs in a new one from stored credentials, and CloseConnection logs
 * out only that second kind.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Classes
{
using RALVIDOR.Helpers.Cryptography;
    using System;
    using System.Text;

    public static class Utils
    {

        public static String StringReverse(String s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);

            return new string(charArray);
        }

        // escapes a value for use inside a double-quoted PowerShell string
        static private String EscapePowerShell(String value)
        {
            if (value == null) return value;

            // The backtick is doubled first, so the backticks added before quotes and dollar signs
            // are not escaped a second time.
            return value.Replace("`", "``").Replace("\"", "`\"").Replace("$", "`$");
        }

        static private String recLocation(String path, String datacenter)
        {
            // The path arrives reversed, so this backslash marks the last folder of the original
            // path; for "A\B", reversed to "B\A", rn is "B" and the rest "A" becomes its
            // -location.
            if (path.IndexOf("\\") >= 0)
            {
                String r = path.Substring(path.IndexOf("\\") + 1);
                String rn = StringReverse(path.Substring(0, path.IndexOf("\\")));
                return (" get-folder -name \"" + EscapePowerShell(rn) + "\" -location ( " + recLocation(r, datacenter) + " )");
            }
            else
            {
                String rn = String.Empty;

                // Only the outermost folder is tied to the datacenter; a null datacenter leaves it
                // unqualified.
                if (datacenter != null)
                {
                    rn = " -location (get-datacenter \"" + EscapePowerShell(datacenter) + "\")";
                }

                return (" get-folder -name \"" + EscapePowerShell(StringReverse(path)) + "\" " + rn);
            }
        }

        public static VMwareSVC.Connect PersistanceConnectionCheck(Object vmwareConnection)
        {
            if (vmwareConnection is Connection)
            {
                return ((Connection)vmwareConnection).vSVCConnection;
            }
            else if (vmwareConnection is PersistanceConnection)
            {
                PersistanceConnection pcon = ((PersistanceConnection)vmwareConnection);
                // The stored password is TripleDES-decrypted with the key from Globals before
                // logging in.
                VMwareSVC.Connect sessionObj = new VMwareSVC.Connect(pcon.Address, pcon.Username, Decrypt.TripleDES(pcon.Password, Globals.GetString(Globals.lsb)));
                sessionObj.Login();

                return sessionObj;
            }

            return null;
        }

        public static void CloseConnection(Object vmwareConnection, VMwareSVC.Connect sessionObj)
        {
            try
            {
                // Sessions from a live Connection stay open for their owner; any error here is
                // swallowed.
                if (vmwareConnection is PersistanceConnection)
                {
                    if (sessionObj.service != null)
                    {
                        sessionObj.service.Logout(sessionObj.sic.sessionManager);
                        sessionObj.service.Dispose();
                    }
                }

            }
            catch { }
        }

        public static String cmdletGetFullLocation(String inputPath, String datacenter)
        {
            if (inputPath == null || inputPath == String.Empty) return String.Empty;

            String returnString = String.Empty;

            String path = StringReverse(inputPath);

            if (inputPath != String.Empty)
            {
                returnString += " " + recLocation(path, datacenter) + " ";
            }

            return returnString;
        }


    }

}
