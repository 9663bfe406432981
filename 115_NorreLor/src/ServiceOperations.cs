/*
 * Creates, configures, starts, stops and deletes Windows services by running sc.exe hidden and
 * waiting for it to exit, except when setting a description. ServiceInstall builds an sc create
 * command, picking the logon account and a service dependency from the service name, and calls
 * ServiceSetDescription only when sc exits with code 0. ServiceUpdate_ServiceUser uses
 * ServiceStartStopDelete to stop the service, which first kills processes named after the
 * executable, then runs sc config and starts the service again. Passwords arrive encrypted and are
 * turned into plain text with StringOperations.DecryptString, and the command lines that are
 * logged show "hidden" in their place. GetLegacyInteractiveAgentPort reads a port from an XML
 * config file inside the install folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using RenviRio;

namespace NorreLor
{
    public class ServiceOperations
    {
        /// <summary>
        /// binPath and binFileName are joined with no separator, so binPath needs a trailing
        /// backslash: "C:\App\" + "svc.exe" gives "C:\App\svc.exe". An empty display name or
        /// description falls back to serviceName.
        /// </summary>
        public static void ServiceInstall(string serviceName, string serviceDisplayName, string serviceDescription, string binPath, string binFileName, string identity, string encrPassword)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            if (String.IsNullOrEmpty(serviceDisplayName)) serviceDisplayName = serviceName;
            if (String.IsNullOrEmpty(serviceDescription)) serviceDescription = serviceName;

            string serviceLogonPassword = string.Empty;
            try
            {
                // DecryptString catches its own errors and returns the input with "noDecr"
                // appended, so this catch runs only if that call throws in some other way.
                serviceLogonPassword = StringOperations.DecryptString(encrPassword);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "decrypt failed");
            }

            Process process = new Process();
            ProcessStartInfo startInfo = new ProcessStartInfo();
            try
            {
                startInfo.FileName = "sc.exe";
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                // With an identity, the service runs under that account with its password; without
                // one, sc create uses its default account. sc.exe requires the space after each
                // "=" in these options.
                if (!String.IsNullOrEmpty(identity))
                {
                    // Names containing "compatibility", in any case, get a fixed start dependency.
                    // Any double quote in the password is doubled so it stays inside the quoted
                    // argument.
                    if(serviceName.ToLower().Contains("compatibility") )
                        startInfo.Arguments = "create \"" + serviceName + "\" binPath= \"" + binPath + binFileName + "\" DisplayName= \"" + serviceDisplayName + "\" start= auto obj= \"" + identity + "\" password= \"" + serviceLogonPassword.Replace("\"", "\"\"") + "\" depend= FlowsterRestApiService";
                    else
                        startInfo.Arguments = "create \"" + serviceName + "\" binPath= \"" + binPath + binFileName + "\" DisplayName= \"" + serviceDisplayName + "\" start= auto obj= \"" + identity + "\" password= \"" + serviceLogonPassword.Replace("\"", "\"\"") + "\"";
                }
                else
                {
                        // Without an identity, names containing "interactive" get a different
                        // fixed dependency; all other services get none.
                        if (serviceName.ToLower().Contains("interactive") )
                            startInfo.Arguments = "create \"" + serviceName + "\" binPath= \"" + binPath + binFileName + "\" DisplayName= \"" + serviceDisplayName + "\" start= auto depend= FlowsterExecutionAgentService";
                        else
                            startInfo.Arguments = "create \"" + serviceName + "\" binPath= \"" + binPath + binFileName + "\" DisplayName= \"" + serviceDisplayName + "\" start= auto";
                }

               

                startInfo.ErrorDialog = true;

                // debugging: logging with empty password to not leak it
                try
                {
                    // Rebuilds the command for the log with the password replaced. It leaves out
                    // any depend= clause, so the logged line can differ from the one actually run.
                    string cmdLine = "no log";
                    if (String.IsNullOrEmpty(identity))
                    {
                        cmdLine = "create \"" + serviceName + "\" binPath= \"" + binPath + binFileName + "\" DisplayName= \"" + serviceDisplayName + "\" start= auto";
                    }
                    else
                    {
                        cmdLine = "create \"" + serviceName + "\" binPath= \"" + binPath + binFileName + "\" DisplayName= \"" + serviceDisplayName + "\" start= auto obj= \"" + identity + "\" password= hidden";
                    }
                    DebugFlowster.WriteInfo(method, "install service " + serviceName + " with arguments: " + cmdLine);
                }
                catch (Exception ex)
                {
                    DebugFlowster.WriteException(ex, method, "failed to log process arguments for install" + serviceName);
                }

                process.StartInfo = startInfo;
                process.Start();
                // Waiting is required before ExitCode can be read; reading it earlier throws and
                // lands in the catch.
                process.WaitForExit();

                // set service description only if service installation was successful
                if (process.ExitCode == 0)
                    ServiceSetDescription(serviceName, serviceDescription);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "failed to install service " + serviceName);
            }
        }

        /// <summary>
        /// Sets the service's description with sc description. It does not wait for sc to exit or
        /// check its exit code, so it returns as soon as the process starts.
        /// </summary>
        public static void ServiceSetDescription(string serviceName, string serviceDescription)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            Process process = new Process();
            ProcessStartInfo startInfo = new ProcessStartInfo();
            try
            {
                startInfo.FileName = "sc.exe";
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                startInfo.Arguments = String.Format("description \"{0}\" \"{1}\"", serviceName, serviceDescription);

                process.StartInfo = startInfo;
                process.Start();
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "failed to set service description for " + serviceName);
            }
        }

        /// <summary>
        /// operation goes to sc unchanged, so "stop" for service "Svc" runs: sc stop "Svc". For
        /// "stop" and "delete", in any case and surrounding spaces, running copies of the
        /// executable are killed first.
        /// </summary>
        public static void ServiceStartStopDelete(string serviceName, string operation, string binFileName)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            Process process = new Process();
            ProcessStartInfo startInfo = new ProcessStartInfo();

            // Kill the process before deleting service
            if (operation.Trim().ToLower() == "delete" || operation.Trim().ToLower() == "stop")
            {
                try
                {
                    // GetProcessesByName takes the name without its extension, so "svc.exe"
                    // becomes "svc". If one Kill throws, the remaining processes are skipped and
                    // the catch runs.
                    foreach (var process2Kill in Process.GetProcessesByName(binFileName.Replace(".exe", "")))
                    {
                        process2Kill.Kill();
                    }
                }
                catch (Exception ex)
                {
                    DebugFlowster.WriteException(ex, method, "failed to kill process " + binFileName);
                }
            }

            // A start waits 0.5 s, and names containing "execution" wait a further 10 s, before sc
            // is run.
            if (operation.Trim().ToLower() == "start")
            {
                //check if services are started for the first time - starts delayed after installation
                System.Threading.Thread.Sleep(500);
                if(serviceName.ToLower().Contains("execution"))
                {
                    System.Threading.Thread.Sleep( 10000 );
                }
            }

            try
            {
                startInfo.FileName = "sc.exe";
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.Arguments = String.Format("{0} \"{1}\"", operation, serviceName);
                startInfo.ErrorDialog = true;

                process.StartInfo = startInfo;
                DebugFlowster.WriteInfo(method, "running " + operation + " on service " + serviceName);
                process.Start();
                process.WaitForExit();
                DebugFlowster.WriteInfo(method, "finished running " + operation + " on service " + serviceName);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "failed to " + operation + " service " + serviceName);
            }
        }

        /// <summary>
        /// Returns the port from the ApiEndpoint setting of the interactive agent's .exe.config
        /// under installDir, or defaultValue. A missing file, a missing element, or a value with no
        /// colon throws into the catch, and port keeps its last value.
        /// </summary>
        public static string GetLegacyInteractiveAgentPort(string installDir, string defaultValue)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            string port = defaultValue;
             
            // The trailing backslash is removed from installDir; Path.Combine then joins the four
            // parts with single separators.
            string[] AgentPath = new string[] { installDir.TrimEnd('\\'), "Execution Agent", "InteractiveAgent", "InteractiveAgentService.exe.config" };
            string AgentDir = System.IO.Path.Combine(AgentPath);

            try
            {
                DebugFlowster.WriteInfo(method, "Loading interactive agent config file: " + AgentDir);
                XDocument xmlDoc = XDocument.Load(AgentDir);
                IEnumerable<XElement> appSetting =  xmlDoc.Element("configuration").Element("appSettings").Elements();
                foreach (XElement add in appSetting)
                {
                    if (add.FirstAttribute.Value.ToLower() == "apiendpoint")
                        port = add.LastAttribute.Value.TrimEnd('/').ToLower().Replace("http://", "").Replace("https://", "").Split(new char[] { ':' })[1];
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "Failed to retrieve interactive agent port from config file.");
            }

            return port;
        }

        /// <summary>
        /// Switches an existing service to another logon account and restarts it. Returns true only
        /// when sc config exits with 0. When identity is empty, or the name contains "interactive",
        /// no arguments are set and sc.exe runs bare, yet the service is still stopped and started.
        /// </summary>
        public static bool ServiceUpdate_ServiceUser(string serviceName, string binFileName, string identity, string encrPassword)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string method = $"{methodBase.DeclaringType}.{methodBase.Name}";

            bool updated = false;


            // Stopping first also kills running copies of the executable, so the account change
            // applies on the next start.
            ServiceStartStopDelete(serviceName, "stop", binFileName);

            string serviceLogonPassword = string.Empty;
            try
            {
                serviceLogonPassword = StringOperations.DecryptString(encrPassword);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "decrypt failed");
            }

            Process process = new Process();
            ProcessStartInfo startInfo = new ProcessStartInfo();
            try
            {
                startInfo.FileName = "sc.exe";
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                if (!String.IsNullOrEmpty(identity))
                {
                    if(!serviceName.ToLower().Contains("interactive") )
                    startInfo.Arguments = "config \"" + serviceName + "\" obj= \"" + identity + "\" password= \"" + serviceLogonPassword.Replace("\"", "\"\"") + "\"";
                }

                startInfo.ErrorDialog = true;

                // debugging: logging with empty password to not leak it
                try
                {
                    string cmdLine = "no log";
                    if (!String.IsNullOrEmpty(identity))
                    {
                        cmdLine = "config \"" + serviceName + "\" obj= \"" + identity + "\" password= hidden";
                    }
                    DebugFlowster.WriteInfo(method, "install service " + serviceName + " with arguments: " + cmdLine);
                }
                catch (Exception ex)
                {
                    DebugFlowster.WriteException(ex, method, "failed to log process arguments for install" + serviceName);
                }

                process.StartInfo = startInfo;
                process.Start();
                process.WaitForExit();

                // The restart happens whether or not the config succeeded, and includes the start
                // delays of ServiceStartStopDelete.
                ServiceStartStopDelete(serviceName, "start", binFileName);

                if (process.ExitCode == 0)
                {
                    updated = true;
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, method, "failed to update service " + serviceName + " identity");
            }
            return updated;
        }
    }
}
