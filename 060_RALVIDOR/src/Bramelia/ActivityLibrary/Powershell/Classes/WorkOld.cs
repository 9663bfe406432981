/*
 * Instance wrapper that forwards both calls unchanged to PowershellHelperOld. Deriving from
 * MarshalByRefObject lets code in another AppDomain call it through a proxy, so the PowerShell
 * work runs in the domain that created the object. Results cross back as the serializable
 * PsResultOld.
 */
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes
{
    public class WorkOld : System.MarshalByRefObject
    {
        public PsResultOld RunPowerShellOld(Dictionary<string, object> sessionVariables, Dictionary<string, object> scriptParameters, string script, string remoteMachine = null, int remoteMachinePort = 5985,
            string remoteUser = null, string remotePass = null)
        {
            return PowershellHelperOld.RunPowerShellOld(sessionVariables, scriptParameters, script, remoteMachine, remoteMachinePort, remoteUser, remotePass);
        }

        public PsResultOld RunExternalPowerShellOld(string filePath, List<NameObjectValuePair> list, List<NameObjectValuePair> scriptParams, bool sendConfirm)
        {
            return PowershellHelperOld.RunExternalPowerShellOld(filePath, list, scriptParams, sendConfirm);
        }
    }
}
