/*
 * Pairs a list of PowerShell output objects with a list of error strings, both created up front.
 */
using System.Collections.Generic;
using System.Management.Automation;
using System;

namespace PSV7HelperConsole
{
    public class PowerShellExecutionResult
    {
        public List<PSObject> Results { get; set; } = new List<PSObject>();
        public List<String> Errors { get; set; } = new List<String>();
    }
}
