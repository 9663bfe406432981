using System;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes
{
    /// <summary>
    /// A connection to a XenApp/XenDesktop Delivery Controller: the activities' scripts run with the
    /// Citrix PowerShell snap-ins, either here under the user's logon (impersonation, with the given
    /// logon type and provider) or on the controller through invoke-command with the credentials.
    /// Server holds the controller's address TripleDES-encrypted, as the activities decrypt it.
    /// </summary>
    public class DesktopVirtualizationConnection
    {
        private readonly string username;
        private readonly string password;
        private readonly int logonType;
        private readonly int logonProvider;
        private readonly bool useImpersonation;
        private bool closed;

        public DesktopVirtualizationConnection(string server, string username, string password, string logonType, string logonProvider, bool useImpersonation)
        {
            Server = Encrypt.TripleDES(server, Globals.GetString(Globals.lsb));
            this.username = username;
            this.password = password;
            this.logonType = Convert.ToInt32(logonType);
            this.logonProvider = Convert.ToInt32(logonProvider);
            this.useImpersonation = useImpersonation;
        }

        public string Server { get; private set; }

        /// <summary>Runs a script after loading the Citrix snap-ins; with throwIfHadErrors, the script's errors are thrown.</summary>
        public Collection<PSObject> RunScript(string script, bool throwIfHadErrors)
        {
            if (closed)
            {
                throw new InvalidOperationException("The XenApp/XenDesktop connection is closed.");
            }
            script = "Add-PSSnapin Citrix* -ErrorAction SilentlyContinue | Out-Null ; " + script;

            using (PowerShell powershell = PowerShell.Create())
            {
                Collection<PSObject> results;
                if (useImpersonation)
                {
                    powershell.AddScript(script);
                    using (WindowsImpersonationContext impersonation = LogOn().Impersonate())
                    {
                        results = powershell.Invoke();
                    }
                }
                else
                {
                    powershell.AddCommand("Invoke-Command");
                    powershell.AddParameter("ComputerName", Decrypt.TripleDES(Server, Globals.GetString(Globals.lsb)));
                    powershell.AddParameter("Credential", new PSCredential(username, Secure(password)));
                    powershell.AddParameter("ScriptBlock", ScriptBlock.Create(script));
                    results = powershell.Invoke();
                }

                if (throwIfHadErrors && powershell.HadErrors && powershell.Streams.Error.Count > 0)
                {
                    string errors = "";
                    foreach (ErrorRecord error in powershell.Streams.Error)
                    {
                        errors += error.Exception.Message;
                    }
                    throw new Exception(errors);
                }
                return results;
            }
        }

        public void Close()
        {
            closed = true;
        }

        /// <summary>The user's Windows identity (user or DOMAIN\user).</summary>
        private WindowsIdentity LogOn()
        {
            string domain = null;
            string user = username;
            int slash = user.IndexOf('\\');
            if (slash >= 0)
            {
                domain = user.Substring(0, slash);
                user = user.Substring(slash + 1);
            }

            IntPtr token;
            if (!LogonUser(user, domain, password, logonType, logonProvider, out token))
            {
                throw new UnauthorizedAccessException("Logon of " + username + " failed (error " + Marshal.GetLastWin32Error() + ").");
            }
            try
            {
                return new WindowsIdentity(token);
            }
            finally
            {
                CloseHandle(token);
            }
        }

        private static SecureString Secure(string value)
        {
            SecureString secure = new SecureString();
            foreach (char c in value ?? "")
            {
                secure.AppendChar(c);
            }
            return secure;
        }

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);
    }
}
