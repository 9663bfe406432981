using System;
using System.Collections.Generic;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands;
using RALVIDOR.Helpers.Cryptography;

namespace ActivityLibraries.Ssh.Tests
{
    /// <summary>
    /// The SSH server of ssh-setup.sh (environment variables, else the script's defaults), and a
    /// connection made as a workflow makes it: through the Connect to Linux activity.
    /// </summary>
    internal static class SshServer
    {
        public static string Host { get { return Env("FLOWSTER_SSH_HOST", "127.0.0.1"); } }
        public static int Port { get { return int.Parse(Env("FLOWSTER_SSH_PORT", "2222")); } }
        public static string User { get { return Env("FLOWSTER_SSH_USER", "flowstertest"); } }
        public static string Password { get { return Env("FLOWSTER_SSH_PASSWORD", "Flowster-Test-1"); } }
        public static string KeyFile { get { return Env("FLOWSTER_SSH_KEY", "/etc/ssh/flowster-test/id_test"); } }

        /// <summary>A password as the designer's PasswordDialog stores it.</summary>
        public static string Encrypted(string password)
        {
            return Encrypt.TripleDES(password, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb));
        }

        public static UnixServerSSHConnection ConnectActivity(string password = null)
        {
            return new UnixServerSSHConnection { Password = Encrypted(password ?? Password) };
        }

        public static Dictionary<string, object> ConnectInputs(string host = null)
        {
            return new Dictionary<string, object>
            {
                { "Hostname", host ?? Host }, { "SSHPort", Port }, { "Username", User }
            };
        }

        /// <summary>Connects with the user's password and gives the activity's Output.</summary>
        public static object Connect()
        {
            return Workflow.Run(ConnectActivity(), ConnectInputs())["Output"];
        }

        /// <summary>A fresh folder in the test user's home, for one test.</summary>
        public static string RemoteFolder(string name)
        {
            return "/home/" + User + "/" + name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static string Env(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
