using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes
{
    /// <summary>
    /// Logs on a Windows account (advapi32 LogonUser) and impersonates it on the calling thread
    /// until stop is called. Windows only: elsewhere start throws, and its callers take that as a
    /// failed logon.
    /// </summary>
    public class Impersonation
    {
        public IntPtr accessToken = IntPtr.Zero;

        private WindowsImpersonationContext impersonationContext;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool LogonUser(string userName, string domain, string password, int logonType, int logonProvider, ref IntPtr token);

        public bool start(string user, string domain, string password, int logonType, int logonProvider, IntPtr token)
        {
            if (!LogonUser(user, domain, password, logonType, logonProvider, ref token))
                return false;
            accessToken = token;
            impersonationContext = new WindowsIdentity(token).Impersonate();
            return true;
        }

        public bool stop()
        {
            if (impersonationContext != null)
            {
                impersonationContext.Undo();
                impersonationContext = null;
            }
            return true;
        }
    }
}
