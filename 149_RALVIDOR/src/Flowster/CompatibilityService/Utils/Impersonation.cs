using System;

namespace RALVIDOR.Flowster.CompatibilityService.Utils
{
    /// <summary>
    /// Impersonates a Windows account (interactive logon through the common library's
    /// Impersonation) for the SQL Server jobs that run as the configured user, until Stop.
    /// </summary>
    public class Impersonation
    {
        private const int LogonInteractive = 2;
        private const int DefaultProvider = 0;

        private readonly Common.Utils.Impersonation _logon = new Common.Utils.Impersonation();

        public IntPtr AccessToken
        {
            get { return _logon.accessToken; }
        }

        public bool Start(string user, string domain, string password, IntPtr accessToken)
        {
            return _logon.start(user, domain, password, LogonInteractive, DefaultProvider, accessToken);
        }

        public bool Stop()
        {
            return _logon.stop();
        }
    }
}
