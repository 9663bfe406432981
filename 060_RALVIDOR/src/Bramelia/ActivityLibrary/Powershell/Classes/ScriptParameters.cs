/*
 * Serializable bundle describing one script run: the script text, session variables, remote target
 * and credentials, and named parameters, each holding a list of string values. String and
 * dictionary properties start empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes
{
    [Serializable]
    public class ScriptParameters
    {
        public string WfInstanceId { get; set; } = string.Empty;

        public string Script { get; set; } = string.Empty;
        public Dictionary<string, object> SessionVariables { get; set; } = new Dictionary<string, object>();

        public string RemoteMachine { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to 0, whereas the helper methods' own default port is 5985.
        /// </summary>
        public int RemoteConnectionPort { get; set; }

        public bool RunAsDifferentUser { get; set; }

        public string RemoteUser { get; set; } = string.Empty;

        public string RemotePassword { get; set; } = string.Empty;

        public bool RunOnRemoteMachine { get; set; }

        public Dictionary<string, List<string>> PSParams { get; set; } = new Dictionary<string, List<string>>();
    }
}
