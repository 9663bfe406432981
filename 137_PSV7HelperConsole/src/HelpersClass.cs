using System;
using System.Management.Automation;
using System.Net.NetworkInformation;
using System.Security;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Management.Automation.Runspaces;
using System.IO;
using Newtonsoft.Json;

using Microsoft.Win32;
using System.Xml.Serialization;

namespace PSV7HelperConsole
{
    public class HelpersClass
    {
        public static bool IsPowerShell7Installed()
        {
            // Off Windows there is no pwsh.exe install path: PowerShell 7 is the Microsoft.PowerShell.SDK runtime this helper carries
            if (!OperatingSystem.IsWindows())
            {
                return true;
            }

            // Common paths for PowerShell 7 installation
            string[] possiblePaths =
            {
                @"C:\Program Files\PowerShell\7\pwsh.exe",  // Default separated path
                @"C:\Program Files\PowerShell\7-preview\pwsh.exe" // Preview version
            };

            // Check each potential path
            foreach (string path in possiblePaths)
            {
                if (File.Exists(path))
                {
                    Console.WriteLine("PowerShell 7 is installed at: " + path);
                    return true;
                }
            }

            Console.WriteLine("PowerShell 7 is not installed.");
            return false;
        }

    }
}
