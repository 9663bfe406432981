/*
 * Serializable carrier for a PowerShell run: output objects in Response and error texts in Errors;
 * the helpers set Response only when no errors occurred.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Management.Automation;
using System.Timers;

namespace RALVIDOR.Flowster.ActivityLibrary.Powershell.Classes
{
    [Serializable]
    public class PsResultOld
    {
        public Collection<PSObject> Response { get; set; }

        public Collection<string> Errors { get; set; }
    }
}
