using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace RALVIDOR.Flowster.Common.Utils
{
    /// <summary>
    /// Logs on a Windows account (LogonUser with the caller's logon type and provider) and
    /// impersonates it on the calling thread until stop is called. Used by the activities that
    /// work as another user (file copy, database logons, Windows services and updates).
    /// </summary>
    public class Impersonation
    {
        public IntPtr accessToken = IntPtr.Zero;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool LogonUser(string userName, string domain, string passWord, int logonType, int logonProvider, ref IntPtr accessToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        private WindowsImpersonationContext context;

        /// <summary>
        /// False when the logon is refused (wrong password, unknown account); the logon call
        /// throws where the Windows logon API is missing.
        /// </summary>
        public bool start(string user, string domain, string password, int logonType, int logonProvider, IntPtr accessToken)
        {
            if (!LogonUser(user, domain, password, logonType, logonProvider, ref accessToken))
            {
                return false;
            }
            this.accessToken = accessToken;
            this.context = new WindowsIdentity(accessToken).Impersonate();
            return true;
        }

        /// <summary>
        /// Reverts to the original identity and closes the logon token; true also when nothing
        /// was impersonated.
        /// </summary>
        public bool stop()
        {
            if (this.context != null)
            {
                this.context.Undo();
                this.context = null;
            }
            if (this.accessToken != IntPtr.Zero)
            {
                CloseHandle(this.accessToken);
                this.accessToken = IntPtr.Zero;
            }
            return true;
        }
    }
}
