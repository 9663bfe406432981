using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.psv7.Classes
{
    /// <summary>
    /// What psv7 sends to the PowerShell 7 helper (137) over the pipe, AES-encrypted JSON: the path of
    /// the encrypted script file, the $Using variables, the parameters and the remoting settings. The
    /// helper reads it into its own ScriptParameters of the same names.
    /// </summary>
    [Serializable]
    public class ScriptParameters
    {
        public string WfInstanceId { get; set; } = string.Empty;

        public string Script { get; set; } = string.Empty;

        public Dictionary<string, object> SessionVariables { get; set; } = new Dictionary<string, object>();

        public string RemoteMachine { get; set; } = string.Empty;

        public int RemoteConnectionPort { get; set; }

        public bool RunAsDifferentUser { get; set; }

        public string RemoteUser { get; set; } = string.Empty;

        public string RemotePassword { get; set; } = string.Empty;

        public bool RunOnRemoteMachine { get; set; }

        public Dictionary<string, List<string>> PSParams { get; set; } = new Dictionary<string, List<string>>();
    }
}
