using System.Collections.ObjectModel;
using System.Management.Automation;

namespace RALVIDOR.Flowster.ActivityLibrary.psv7.Classes
{
    /// <summary>What the PowerShell 7 helper sent back: the objects the script wrote and the error texts.</summary>
    public class PsResult
    {
        public Collection<PSObject> Response { get; set; }
        public Collection<string> Errors { get; set; }
    }
}
