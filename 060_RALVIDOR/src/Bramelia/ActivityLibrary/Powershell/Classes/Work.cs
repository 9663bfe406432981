using RALVIDOR.Flowster.ActivityLibrary.Classes;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes
{
    /// <summary>
    /// The PowerShell run the script activities hand to an isolated application domain
    /// (Isolated&lt;Work&gt;): the common library's PowershellHelper, as WorkOld is for PowershellHelperOld.
    /// </summary>
    public class Work : System.MarshalByRefObject
    {
        public PsResult RunPowerShell(Dictionary<string, object> sessionVariables, Dictionary<string, object> scriptParameters, string script, string remoteMachine = null, int remoteMachinePort = 5985,
            string remoteUser = null, string remotePass = null)
        {
            return PowershellHelper.RunPowerShell(sessionVariables, scriptParameters, script, remoteMachine, remoteMachinePort, remoteUser, remotePass);
        }
    }
}
