/*
 * Holds a script reference plus run settings: session variables and script parameters as
 * name-to-object maps, flags for isolated, other-user or remote execution, a workflow instance id,
 * and the remote host, user, password and port. The password is a SecureString, and the port is
 * nullable, so an absent port reads as null.
 */
using System.Collections.Generic;
using System.Management.Automation;
using System.Net.NetworkInformation;
using System.Security;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Management.Automation.Runspaces;
using Newtonsoft.Json;

using Microsoft.Win32;

using NLog;

namespace PSV7HelperConsole
{
    internal class ScriptDetails
    {
        public string Script { get; set; }

        public Dictionary<string, object> SessionVariables { get; set; }
        public Dictionary<string, object> ScriptParameters { get; set; }
        /// <summary>
        /// Legacy for backwards compatibility
        /// </summary>
        public bool RunIsolated { get; set; }
        public bool RunAsDifferentUser { get; set; }

        /// <summary>
        /// Run on remote machine
        /// </summary>
        /// <value></value>
        public bool RunOnRemoteMachine { get; set; }

        public string WfInstanceId { get; set; }

        public string RemoteMachine { get; set; }

        public string RemoteUser { get; set; }

        public SecureString RemotePassword { get; set; }

        /// <summary>
        /// Null means no port was given, and nothing in this class fills in a default.
        /// </summary>
        public int? RemoteConnectionPort { get; set; }


    }
}
