/*
 * Static helpers for a setup tool that inspect and change the 64-bit HKLM registry, copy the
 * tool's own files, and stop services. Two scans walk the Windows Uninstall list: one finds the
 * installed engine version, the other lists component entries, and their results are also kept in
 * static members. CopyInstallerFilesToProgramData and RegisterApplicationForUninstall both build
 * the BridaVo_<timestamp> folder name from the shared _timestamp, so the registered uninstall
 * command points at the copied executable. RemoveProgramdataInstallerFiles reads that command back
 * to find the folder, so it has to run before UnregisterAppAfterUninstall deletes the entry. Most
 * methods catch their own exceptions, log them through DebugFlowster and return a default value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using NorreLor;
using RenviRio;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using System.DirectoryServices;
using System.Security.AccessControl;
using System.ServiceProcess;

namespace BridaVo
{
    /// <summary>
    /// Holds only static members, so every caller shares the product-code table, the GUID pattern,
    /// the last scan results and the one per-process timestamp.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// Maps each known version string to its installer product code.
        /// RegisterApplicationForUninstall and Change_GetOriginalCachedMstPath use only the entry
        /// the dictionary enumerates last, which in practice is the bottom row of this initializer,
        /// so the newest release belongs at the end. The last key needs at least a major and a
        /// minor part, because the uninstall registration splits it on '.' and reads two parts.
        /// </summary>
        internal static Dictionary<string, string> _flowsterStudioProductCodes =
            new Dictionary<string, string>
            {
                {"4.8.3", "{BCE398DA-7068-4AB4-8809-8CA207DEAC67}"},
                {"4.8.4", "{AACC4B59-B08C-44CF-B465-36F05AA266C9}"},
                {"4.8.41", "{994A493C-4AD3-45F1-8DD0-BF002D6C395C}"},
                {"4.8.42", "{3D571483-724E-4EBD-963E-960218D3D97F}"},
                {"4.8.43", "{096E2E35-4068-4B35-B9A9-159610C2D6AE}"},
                {"4.8.44", "{B6554968-E5F9-4FE6-B6FE-F1D6872CBE20}"},
                {"4.8.45", "{F00EECAD-2B87-4B1F-84C2-3E559705A2BF}"},
                {"4.8.46", "{1EFC7429-2082-4C01-80A2-E927E0309BFA}"},
                {"5.0", "{D003B022-458C-423B-B875-77EBF616E1B8}"},
                {"5.1", "{96F69D02-335D-4A88-B2D1-5CB6A997DF07}"},
                {"5.1.1", "{20F23EF5-A293-48B2-925C-D5F6D81D428B}"},
                {"5.2", "{8239EF58-C761-425B-A431-1C2B360D99CF}"},
                {"5.3", "{9EF1427E-8F38-4C4C-B1A2-8828A470D13B}"},
                {"5.3.1", "{A51AF3D8-70B0-4034-8AFF-92947640F0D7}"},
                {"5.3.2", "{07892077-d880-4032-8dc3-54f295cedb30}"},
                {"5.4.0", "{57b73efa-266d-4227-92d9-66ea20cafe3a}"},
                {"5.4.1", "{1ed494e1-0e4b-43e2-900d-fb7ff2fe0152}"},
                {"5.4.2", "{d0e4fe42-2578-495c-967c-029f3ad8921f}"},
                {"5.4.3", "{95ADBAD9-7E06-4649-8E05-3399F6498977}"},
                {"5.4.4", "{F8EE9D65-58EC-4298-B4A8-6B9630D4E94E}"},
                { "5.4.5", "{97F98682-8150-44EB-BB5C-108188315E36}"},
                {"5.5.0", "{9A61CB34-94E8-4C13-98CB-90BB220EF334}"},
                {"5.5.3", "{7744b272-e115-4cbf-9fc6-3f6315bd8d8f}"}
            };
        /// <summary>
        /// finds installed engine version
        /// </summary>
        /// <returns></returns>
        public static KeyValuePair<string, string> InstalledEngineVersion()
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            // The 64-bit view lets a 32-bit process read the native Uninstall list instead of the
            // WOW6432Node copy; every registry method here opens HKLM the same way.
            RegistryKey localMachineRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                RegistryView.Registry64);
            try
            {
                using (var regKey = localMachineRegistryKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\"))
                {
                    // Windows Installer products are listed under their braced product GUID, so
                    // subkeys without such a GUID in their name are skipped.
                    foreach (string subkeyName in regKey.GetSubKeyNames())
                    {
                        if (_guidFormat.IsMatch(subkeyName))
                        {
                            RegistryKey val = regKey.OpenSubKey(subkeyName);
                            foreach (string valName in val.GetValueNames())
                            {
                                // A display name with a hyphen marks a "Flowster Studio -
                                // <component>" entry, which InstalledLegacyComponents collects
                                // instead. The break only leaves the value loop, so when several
                                // subkeys match, the last one enumerated wins.
                                if (valName.ToLower() == "displayname" &&
                                    val.GetValue(valName).ToString().ToLower().Contains("flowster studio") &&
                                     !val.GetValue(valName).ToString().ToLower().Contains("-"))
                                {
                                    // The pair is (DisplayVersion, subkey name): the key holds the
                                    // version text and the value holds the GUID-named subkey of
                                    // the entry.
                                    _installedEngineVersion = new KeyValuePair<string, string>(val.GetValue("DisplayVersion").ToString(),
                                        subkeyName);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                // A default KeyValuePair has a null Key, so this detects a scan that left the
                // property unset. ("0","0") is the same pair that the catch returns on any
                // registry error, such as a missing Uninstall key.
                if (_installedEngineVersion.Key == null) _installedEngineVersion = new KeyValuePair<string, string>("0", "0");
            }
            catch (Exception ex)
            {
                // These two log lines use a fixed source name instead of methodName.
                DebugFlowster.WriteInfo("BridaVo.Utils.InstalledVersion",
                    "Failed to read registry key.");
                DebugFlowster.WriteException(ex, "BridaVo.Utils.InstalledVersion",
                    "Failed to read registry key.");
                _installedEngineVersion = new KeyValuePair<string, string>("0", "0");
            }

            // The value returned is the one stored in the shared static property, so other code
            // can read the same result later through _installedEngineVersion.
            return _installedEngineVersion;
        }

        /// <summary>
        /// Filled by InstalledLegacyComponents. Each key is a GUID-named Uninstall subkey, and its
        /// value is the text "DisplayName DisplayVersion".
        /// </summary>
        public static Dictionary<string, string> _installedLegacyComponents;
        /// <summary>
        /// Last result of InstalledEngineVersion as (version, subkey name). It is set to ("0","0")
        /// when a scan fails, or when it is still unset after a scan.
        /// </summary>
        public static KeyValuePair<string, string> _installedEngineVersion { get; set; }

        /// <summary>
        /// Collects one entry per GUID-named Uninstall subkey in which any value, not only
        /// DisplayName, contains the product name followed by " -". Entries whose text includes
        /// "designer basic" are left out.
        /// </summary>
        public static Dictionary<string, string> InstalledLegacyComponents()
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            // A new dictionary is made on every call, so results from an earlier scan never carry
            // over. On a registry error the caller gets whatever was gathered before the failure.
            _installedLegacyComponents = new Dictionary<string, string>();
            RegistryKey localMachineRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                RegistryView.Registry64);

            try
            {
                using (var regKey =
                    localMachineRegistryKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\", true))
                {
                    foreach (string subkeyName in regKey.GetSubKeyNames())
                    {
                        if (_guidFormat.IsMatch(subkeyName))
                        {
                            RegistryKey val = regKey.OpenSubKey(subkeyName);
                            foreach (string valName in val.GetValueNames())
                            {
                                // Both tests run on the lowercased data of each value in turn. The
                                // first matching value ends the inner loop, so one subkey adds at
                                // most one entry.
                                if (val.GetValue(valName).ToString().ToLower().Contains("flowster studio -") && !val.GetValue(valName).ToString().ToLower().Contains("designer basic"))
                                {
                                    // Keys are subkey names, which are unique under one parent, so
                                    // Add never meets a duplicate. The text is always built from
                                    // DisplayName and DisplayVersion, even when another value made
                                    // the match; for example, DisplayName "X - Agent" with version
                                    // "5.4" gives "X - Agent 5.4".
                                    _installedLegacyComponents.Add(subkeyName, String.Format("{0} {1}", val.GetValue("DisplayName"), val.GetValue("DisplayVersion")));

                                    break;
                                }
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteInfo(methodName, "Failed to read registry key.");
                DebugFlowster.WriteException(ex, methodName, "Failed to read registry key.");
            }

            return _installedLegacyComponents;
        }

        /// <summary>
        /// Deletes component entries from the Uninstall list and returns the names it removed. An
        /// empty list means nothing matched, the key was missing, or the first delete failed.
        /// </summary>
        public static List<string> RemoveLegacyGuiRegistry()
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            List<string> _removedRegSubkeys = new List<string>();
            RegistryKey localMachineRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                RegistryView.Registry64);
            try
            {
                // The key is opened writable because the loop deletes subkeys. It is null when the
                // key is absent, and the check below then returns an empty list.
                using (var regKey =
                    localMachineRegistryKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\", true))
                {
                    if (regKey != null)
                    {
                        // The case-insensitive filter looks at the subkey name, not its
                        // DisplayName, so entries named only by a product GUID (hex digits) can
                        // never match.
                        foreach (
                            string file in
                                regKey.GetSubKeyNames().Where(
                                    x => x.ToLower().Contains("flowster")))
                        {
                            // Only Uninstall subkeys whose name contains "flowster" and one of
                            // these words are deleted. GetSubKeyNames has already produced an
                            // array, so deleting inside the loop does not disturb the enumeration.
                            // DeleteSubKey throws when a subkey has subkeys of its own, which ends
                            // the loop, and the list then holds only the names removed before that
                            // point.
                            if (file.ToLower().Contains("administrator") || file.ToLower().Contains("execution") || file.ToLower().Contains("portal") || file.ToLower().Contains("webapps"))
                            {
                                regKey.DeleteSubKey(file);
                                _removedRegSubkeys.Add(file);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures go to the console, not to the DebugFlowster log used elsewhere in this
                // class.
                Console.WriteLine(e.ToString());
            }

            return _removedRegSubkeys;
        }

        /// <summary>
        /// gets configured registry key value for spoecified value name. if there is an expection
        /// it will return the default value.
        /// </summary>
        /// <param name="regValueName">regvalue name to retrieve</param>
        /// <param name="defaultValue">value returned when the registry value is not found</param>
        /// <returns>string</returns>
        public static string GetFSRegistryValue(string regValueName, string defaultValue)
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            // Starts at the default, so every failure path returns it. When the vendor branch is
            // missing, OpenSubKey gives null and the GetValue call inside the try throws; the
            // catch logs it and the default stays.
            string valueToReturn = defaultValue;
            RegistryKey localMachineRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                RegistryView.Registry64);
            using (var regKey =
                localMachineRegistryKey.OpenSubKey(@"SOFTWARE\Flowster Solutions\Flowster Studio"))
            {
                try
                {
                    // A missing value name gives null and falls back to defaultValue. In that case
                    // the info line below still logs the default as if it were found data.
                    valueToReturn = regKey.GetValue(regValueName) != null
                        ? regKey.GetValue(regValueName).ToString()
                        : defaultValue;
                    DebugFlowster.WriteInfo(methodName,
                        "Flowster Studio registry data found: " + regValueName + " = " + valueToReturn);
                }
                catch (Exception e)
                {
                    DebugFlowster.WriteException(e, methodName,
                        "Could not read registry or branch does not exist. - " + regValueName +
                        " search attempt. used default value: " + defaultValue);
                }
            }
            return valueToReturn;
        }

        /// <summary>
        /// Reads one value from a component subkey of the vendor branch; for example, componentName
        /// "WebPortal" reads from the subkey "Portal".
        /// </summary>
        public static string GetFSRegistryValue_LegacyComponent(string componentName, string regValueName, string defaultValue)
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            string component = string.Empty;

            // Names are matched case-insensitively. Any other name leaves component empty, so the
            // read goes to the Flowster Studio branch itself.
            switch (componentName.ToLower())
            {
                case "executionagent":
                    component = "Execution Agent";
                    break;
                case "webportal":
                    component = "Portal";
                    break;
                case "webapps":
                    component = "WebApps";
                    break;
                default:
                    component = string.Empty;
                    break;
            }
            string valueToReturn = defaultValue;
            RegistryKey localMachineRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                RegistryView.Registry64);
            using (var regKey =
                localMachineRegistryKey.OpenSubKey(@"SOFTWARE\Flowster Solutions\Flowster Studio\" + component
                ))
            {
                try
                {
                    // There is no null check here. A missing value makes ToString throw, and the
                    // catch leaves valueToReturn at defaultValue, so a missing value and a missing
                    // branch both end with the default and a logged exception.
                    valueToReturn = regKey.GetValue(regValueName).ToString();
                    DebugFlowster.WriteInfo(methodName,
                        "Flowster Studio legacy component " + componentName + " registry data found: " + regValueName +
                        " = " + valueToReturn);
                }
                catch (Exception e)
                {
                    DebugFlowster.WriteException(e, methodName,
                        "Could not read registry or branch does not exist. - " + regValueName +
                        " search attempt. used default value: " + defaultValue);
                }
            }
            return valueToReturn;
        }

        /// <summary>
        /// registers setup at HKLM\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall for removal later
        /// </summary>
        public static void RegisterApplicationForUninstall()
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            // Writes the tool's own Uninstall entry, which points at the copy of BridaVo.exe that
            // CopyInstallerFilesToProgramData places in ProgramData. Both methods build the folder
            // name from _timestamp, so they must run in the same process for the paths to agree.
            RegistryKey localMachineRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                RegistryView.Registry64);
            using (var regKey =
                localMachineRegistryKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", true))
            {
                try
                {
                    RegistryKey flowsterStudioUninstallKey = null;
                    try
                    {
                        // The subkey is named "Flowster Studio", not a braced GUID. The GUID-only
                        // scans in InstalledEngineVersion and InstalledLegacyComponents never see
                        // it, and its name has none of the words RemoveLegacyGuiRegistry deletes
                        // on. An existing key is opened writable, and one is created only when it
                        // is absent.
                        flowsterStudioUninstallKey = regKey.OpenSubKey("Flowster Studio", true) ??
                                                     regKey.CreateSubKey("Flowster Studio");

                        if (flowsterStudioUninstallKey == null)
                        {
                            DebugFlowster.WriteInfo(methodName,
                                String.Format("Unable to create uninstall regkey '{0}\\Flowster Studio'", regKey));
                        }

                        string commonApplicationData =
                            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).ToString();
                        // commonApplicationData has no trailing separator, so the leading
                        // backslash is needed for plain concatenation.
                        // CopyInstallerFilesToProgramData instead uses Path.Combine with a
                        // relative path, and both give the same folder.
                        string branchToSetup = @"\Flowster Solutions\BridaVo_" + _timestamp;

                        flowsterStudioUninstallKey.SetValue("DisplayIcon", (commonApplicationData + branchToSetup + @"\BridaVo.exe"), RegistryValueKind.String);
                        flowsterStudioUninstallKey.SetValue("DisplayName", "Flowster Studio (uninstall)",
                            RegistryValueKind.String);
                        // Both version values come from the last product-code key, regardless of
                        // the version InstalledEngineVersion reports.
                        flowsterStudioUninstallKey.SetValue("DisplayVersion",
                            _flowsterStudioProductCodes.Keys.LastOrDefault());
                        flowsterStudioUninstallKey.SetValue("ApplicationVersion",
                            _flowsterStudioProductCodes.Keys.LastOrDefault());
                        // Stored as yyyyMMdd text, the layout the Uninstall list uses for
                        // InstallDate.
                        flowsterStudioUninstallKey.SetValue("InstallDate", DateTime.Now.ToString("yyyyMMdd"));
                        flowsterStudioUninstallKey.SetValue("Publisher", "Flowster Solutions", RegistryValueKind.String);
                        flowsterStudioUninstallKey.SetValue("UninstallString",
                            (commonApplicationData + branchToSetup + @"\BridaVo.exe -u"),
                            RegistryValueKind.String);
                        flowsterStudioUninstallKey.SetValue("URLInfoAbout", "http://www.setupvendor.example",
                            RegistryValueKind.String);
                        // Give the key two dwords that contain the major and minor version.
                        string[] version =
                            _flowsterStudioProductCodes.Keys.LastOrDefault().Split(
                            '.');
                        // With RegistryValueKind.DWord the string part is converted to a number,
                        // so "5.5.3" gives VersionMajor 5 and VersionMinor 5. A last key without a
                        // dot makes version[1] throw; the outer catch logs it, and the values
                        // already written stay in place.
                        flowsterStudioUninstallKey.SetValue("VersionMajor", version[0], RegistryValueKind.DWord);
                        flowsterStudioUninstallKey.SetValue("VersionMinor", version[1], RegistryValueKind.DWord);
                    }
                    finally
                    {
                        // Closing in finally releases the handle even when a SetValue call throws,
                        // and the exception still reaches the outer catch.
                        if (flowsterStudioUninstallKey != null)
                        {
                            flowsterStudioUninstallKey.Close();
                        }
                    }
                }
                catch (Exception e)
                {
                    DebugFlowster.WriteException(e, methodName,
                        "An error occurred writing uninstall information to the registry.");
                }
            }
        }

        /// <summary>
        /// removes uninstaller regkey after successfull uninstall. to be loaded by new installer
        /// </summary>
        public static void UnregisterAppAfterUninstall()
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            // Deletes the tool's own Uninstall entry together with all its values.
            // RemoveProgramdataInstallerFiles must run first, because it finds the folder to
            // delete through the UninstallString stored in this entry.
            RegistryKey localMachineRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                   RegistryView.Registry64);
            using (var regKey =
                localMachineRegistryKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", true))
            {
                try
                {
                    // DeleteSubKeyTree throws when the key does not exist, so the existence check
                    // keeps a repeated call from logging an error.
                    if (regKey.OpenSubKey("Flowster Studio") != null)
                        regKey.DeleteSubKeyTree("Flowster Studio");
                }
                catch (Exception e)
                {
                    DebugFlowster.WriteException(e, methodName,
                        "Failed to remove uninstall regkey.");
                }
            }
        }

        /// <summary>
        /// try. catch a service until controller status is stopped
        /// </summary>
        /// <param name="svcName">service name</param>
        /// <param name="processName">process name without file extension. e.g. AS, RcService</param>
        /// <param name="timeoutSeconds"> timeout in seconds</param>
        public static void StopService(string svcName, string processName, int timeoutSeconds)
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            try
            {
                // A service name that does not exist makes the first Status read throw; the catch
                // logs it and no process is killed.
                ServiceController topsvc = new ServiceController(svcName);

                // While the service is still starting, Stop is never called. Every process with
                // the given name is killed instead.
                if (topsvc.Status == ServiceControllerStatus.StartPending)
                {
                    // processName may be given with or without ".exe", because GetProcessesByName
                    // expects the bare name; "AS.exe" becomes "AS". Every process with that name
                    // is killed, not only the one hosting the service.
                    var processes = Process.GetProcessesByName(processName.Replace(".exe", String.Empty));
                    foreach (var process in processes)
                    {
                        process.Kill();
                    }

                    DebugFlowster.WriteInfo("BridaVo.Utils.StopService",
                        "Service: " + svcName + " is in startPending. Killed process: " + processName);
                }
                else
                {
                    // Stop sends the request and returns; the wait below is what blocks, for up to
                    // timeoutSeconds.
                    topsvc.Stop();
                    DebugFlowster.WriteInfo("BridaVo.Utils.StopService", "Stopping service: " + svcName);
                    // The timeout is in whole seconds; for example, 90 makes a TimeSpan of 1
                    // minute 30 seconds.
                    topsvc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, timeoutSeconds));

                    if (topsvc.Status != ServiceControllerStatus.Stopped)
                    {
                        DebugFlowster.WriteInfo("BridaVo.Utils.StopService",
                            "Service: " + svcName + " did not stop in " + timeoutSeconds + ". Killing process: " + processName);

                        // Same kill path as the StartPending branch, taken when the service still
                        // does not report Stopped after the wait.
                        var processes = Process.GetProcessesByName(processName.Replace(".exe", String.Empty));
                        foreach (var process in processes)
                        {
                            process.Kill();
                        }
                        DebugFlowster.WriteInfo("BridaVo.Utils.StopService",
                            "Service: " + svcName + " did not stop in " + timeoutSeconds + ". Killed process: " + processName);
                    }
                }
            }
            catch (Exception e)
            {
                DebugFlowster.WriteException(e, "BridaVo.Utils.StopService",
                    "Failed to get the " + svcName + "service details/stop the service.");
            }
        }

        public static void CopyInstallerFilesToProgramData()
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            // The source is the current working directory, not the executable's folder. Only its
            // top-level files are copied; subfolders are skipped.
            string srcPath = Directory.GetCurrentDirectory();
            string destFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).ToString();
            // Built from _timestamp, so this matches the folder that
            // RegisterApplicationForUninstall writes into DisplayIcon and UninstallString during
            // the same run.
            string destPath = @"Flowster Solutions\BridaVo_" + _timestamp;
            string fullDestPath = Path.Combine(destFolder, destPath);

            DebugFlowster.WriteInfo(methodName, "Source path: " + srcPath);
            DebugFlowster.WriteInfo(methodName, "Destination path:" + fullDestPath);

            if (!Directory.Exists(fullDestPath)) Directory.CreateDirectory(fullDestPath);

            foreach (string fileToCopy in Directory.GetFiles(srcPath))
            {
                // This is a case-sensitive substring test on the full path. "setup.msi" is skipped
                // but "SETUP.MSI" is copied, and a source folder whose path contains ".msi" would
                // skip every file.
                if (!fileToCopy.Contains(".msi"))
                {
                    try
                    {
                        DebugFlowster.WriteInfo(methodName, "Source: " + fileToCopy + "// Destination: " + Path.Combine(fullDestPath, Path.GetFileName(fileToCopy)));
                        // Overwrite is true, so a second call in the same process replaces the
                        // earlier copies.
                        File.Copy(fileToCopy, Path.Combine(fullDestPath, Path.GetFileName(fileToCopy)), true);
                    }
                    catch (Exception e)
                    {
                        DebugFlowster.WriteException(e, methodName, "failed to copy installer files to programdata via Ststem.IO.File.Copy. Attempting cmd copy.");
                        Process process = new Process();
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.RedirectStandardOutput = true;
                        process.StartInfo.FileName = "cmd.exe";
                        // The fallback quotes both paths so folder names with spaces reach cmd
                        // copy intact.
                        process.StartInfo.Arguments = "/C copy \"" + fileToCopy + "\" \"" + Path.Combine(fullDestPath, Path.GetFileName(fileToCopy)) + "\"";
                        process.Start();

                        // Standard output is read to the end before WaitForExit. In this order a
                        // full redirected output buffer cannot block the child while the parent
                        // waits for it.
                        DebugFlowster.WriteInfo(methodName, "Process.StandardOutput" + process.StandardOutput.ReadToEnd());
                        DebugFlowster.WriteInfo(methodName, "Process.FIlename + Process.Arguments" + process.StartInfo.FileName + process.StartInfo.Arguments);

                        process.WaitForExit();
                        process.Close();
                    }
                }
            }
        }

        public static void RemoveProgramdataInstallerFiles()
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            string uninstallStringValue = string.Empty;
            string programDataPath = string.Empty;
            RegistryKey localMachineRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                        RegistryView.Registry64);

            // Opened read-only. This must happen before UnregisterAppAfterUninstall deletes the
            // key; otherwise no path is found and nothing is removed.
            using (var regKey = localMachineRegistryKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Flowster Studio", false))
            {
                DebugFlowster.WriteInfo(methodName, "Checking registry key 'SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Flowster Studio'");
                if (regKey != null)
                {
                    uninstallStringValue = regKey.GetValue("UninstallString").ToString();
                    DebugFlowster.WriteInfo(methodName, "UninstallString value found under registry key 'SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Flowster Studio' found. value = " + uninstallStringValue);
                }
                else
                    DebugFlowster.WriteInfo(methodName, "Registry key 'SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Flowster Studio' or value UninstallString not found");
            }

            if (!string.IsNullOrEmpty(uninstallStringValue))
            {
                try
                {
                    // UninstallString is written as "<folder>\BridaVo.exe -u", so cutting at the
                    // last backslash leaves the BridaVo_<timestamp> folder. A string with no
                    // backslash gives index -1, Substring throws, and nothing is deleted.
                    int index = uninstallStringValue.LastIndexOf('\\');
                    // Every backslash of the cut path is doubled before the delete; for example,
                    // "C:\PD\V\BridaVo_T\BridaVo.exe -u" becomes "C:\PD\V\BridaVo_T" and then
                    // "C:\\PD\\V\\BridaVo_T".
                    programDataPath = uninstallStringValue.Substring(0, index).Replace(@"\", @"\\");
                    DebugFlowster.WriteInfo(methodName, "Extracted programDataPath = " + programDataPath);
                }
                catch (Exception e)
                {
                    DebugFlowster.WriteException(e, methodName, "Invalid path stored in UninstallString - " + uninstallStringValue);
                }
            }

            if (!string.IsNullOrEmpty(programDataPath))
            {
                try
                {
                    // Deletes the whole folder recursively, including the copied BridaVo.exe. A
                    // failure, such as a file still open, is logged and the folder stays.
                    Directory.Delete(programDataPath, true);
                }
                catch (Exception e)
                {
                    DebugFlowster.WriteException(e, methodName, "Failed to delete " + programDataPath);
                }
            }
        }
        /// <summary>
        /// Accepts a path only when every backslash-separated part consists of letters or digits,
        /// after trailing colons are trimmed and spaces removed. "C:\Program Files\App" gives "C",
        /// "ProgramFiles" and "App" and returns true; "C:\my_app" fails on the underscore, and a
        /// dot in any part also fails.
        /// </summary>
        public static bool IsPathValid(string path)
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            bool result = false;

            try
            {
                DebugFlowster.WriteInfo(methodName, "attempting to validate " + path);
                foreach (var folder in path.Split('\\'))
                {
                    // An empty part passes, because All is true when there are no characters, so
                    // "C:\Dir\" and an empty path both return true. A null path throws in Split,
                    // is logged, and returns false.
                    if (folder.TrimEnd(':').Replace(" ", "").All(Char.IsLetterOrDigit))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                DebugFlowster.WriteException(e, methodName, "failed to validate " + path);
            }
            return result;
        }

        /// <summary>
        /// Gets SQL instance in named format from base registry
        /// </summary>
        /// <param name="defaultValue">Fallback value if no registry found</param>
        /// <returns></returns>
        public static string CurrentMachineSqlInstance(string defaultValue)
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            // Builds the server name a client would use for the local SQL Server instance and
            // returns it uppercased; the default value is uppercased too.
            string valueToReturn = string.Empty;
            string instanceName = string.Empty;
            RegistryKey localMachineRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                RegistryView.Registry64);
            using (var regKey =
                localMachineRegistryKey.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL"))
            {
                if (regKey != null)
                {
                    try
                    {
                        // Each value name under Instance Names\SQL is one installed instance. When
                        // there are several, only the first name the registry returns is used.
                        instanceName = regKey.GetValueNames().ToList().FirstOrDefault();
                        DebugFlowster.WriteInfo(methodName,
                            "Flowster Studio registry data found: " + instanceName);
                    }
                    catch (Exception e)
                    {
                        DebugFlowster.WriteException(e, methodName,
                            "Could not read registry or branch does not exist.");
                    }
                }
            }
            if (string.IsNullOrEmpty(instanceName))
            {
                valueToReturn = defaultValue;
                DebugFlowster.WriteInfo(methodName,
                        "No SQL Server found. Returning default value: " + valueToReturn);
            }
            else
            {
                // MSSQLSERVER is the default instance, reached by the host name alone. A named
                // instance "SQLEXPRESS" on host "srv1" gives "SRV1\SQLEXPRESS" after the final
                // ToUpper.
                if (instanceName.ToUpper() == "MSSQLSERVER")
                {
                    valueToReturn = SystemOperations.ReturnLocalMachineHostname() ?? "";
                    DebugFlowster.WriteInfo(methodName,
                        "Returning local SQL Server Instance: " + valueToReturn);
                }
                else
                {
                    valueToReturn = SystemOperations.ReturnLocalMachineHostname() + @"\" + instanceName;
                    DebugFlowster.WriteInfo(methodName,
                        "Returning local SQL Server Instance: " + valueToReturn);
                }
            }

            return valueToReturn.ToUpper();
        }

        /// <summary>
        /// Check if user is a domain user regard of admin or enduser.
        /// </summary>
        /// <param name="username">input user</param>
        /// <returns>true or false</returns>
        public static bool IsDomainUser(string username)
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            // A name counts as a domain user only when it has a domain part that equals, ignoring
            // case, the fully qualified or NetBIOS domain name held in frmBackground. A bare name
            // such as "user1" stays false.
            bool isDomainUser = false;

            DebugFlowster.WriteInfo(methodName, Environment.NewLine + "localhostname: " + frmBackground._localHostName
                + Environment.NewLine + "domainFQ: " + frmBackground._domainFQ
                + Environment.NewLine + "domainNetBios: " + frmBackground._domainNetBIOS
                + Environment.NewLine + "username: " + username);
            try
            {
                if (username.Contains(@"\") || username.Contains(@"@"))
                {
                    //getting domain
                    var _domainToVerify = username.Contains(@"\") ? username.Split('\\')[0] : username.Split('@')[1];
                    // A blank fully qualified domain name makes every user count as non-domain,
                    // even when a NetBIOS name is set.
                    if (!string.IsNullOrWhiteSpace(frmBackground._domainFQ) && (_domainToVerify.ToLower() == frmBackground._domainFQ.ToLower() || _domainToVerify.ToLower() == frmBackground._domainNetBIOS.ToLower()))
                        isDomainUser = true;
                }
            }
            catch (Exception e)
            {
                // When there is an inner exception it is logged instead of the wrapper, so the
                // cause is recorded; the result stays false.
                if (e.InnerException != null)
                    DebugFlowster.WriteException(e.InnerException, methodName,
                        "failed to check if " + username + " is domain user -- inner");
                else
                    DebugFlowster.WriteException(e, methodName,
                        "failed to check if " + username + " is domain user");
            }

            DebugFlowster.WriteInfo(methodName, "isDomainUser: " + isDomainUser.ToString());
            return isDomainUser;
        }

        /// <summary>
        /// normalize versions to match format e.g ADDMIN.MAJOR.PATCH.BUILD
        /// </summary>
        /// <param name="initialVersion"></param>
        /// <param name="numberOfDigits"></param>
        /// <returns></returns>
        public static string NormalizeVersion(string initialVersion, short numberOfDigits)
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            string verToReturn = initialVersion;
            // Surrounding spaces and trailing dots are removed before splitting, so "5.4." counts
            // as two parts.
            List<string> VersionDigits = initialVersion.Trim().TrimEnd('.').Split('.').ToList();

            if (VersionDigits.Count < numberOfDigits)
            {
                do
                {
                    VersionDigits.Add("0");
                } while (VersionDigits.Count < numberOfDigits);

                verToReturn = String.Join(".", VersionDigits.ToArray());
            }
            else
            {
                // Take with a zero or negative count yields no parts, so such a numberOfDigits
                // returns an empty string.
                verToReturn = string.Join(".", VersionDigits.Take(numberOfDigits));
            }
            return verToReturn;
        }

        /// <summary>
        /// Finds the cached transform (.mst) path recorded for the last product code. It tries two
        /// registry locations in turn and returns an empty string when neither holds a usable
        /// value.
        /// </summary>
        public static string Change_GetOriginalCachedMstPath()
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);

            string cachedGuid = string.Empty;
            RegistryKey classesRootRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot,
                        RegistryView.Registry64);
            // Installer\Products keys are named by the packed PID form of the product code, so the
            // last code is converted before the lookup.
            var transform = classesRootRegistryKey.OpenSubKey(@"Installer\Products\" + ConvertGuidToPID(_flowsterStudioProductCodes.Values.LastOrDefault()));
            if (transform != null)
            {
                using (transform)
                {
                    // Reads the value named "Transforms", in any letter case. Its text is kept
                    // only when it points into the Windows Installer cache folder.
                    cachedGuid = (transform.GetValue(transform.GetValueNames().Where(x => x.ToLower() == ("transforms")).FirstOrDefault()) ?? string.Empty).ToString();

                    if (!cachedGuid.ToLower().Contains(@"windows\installer"))
                    {
                        cachedGuid = string.Empty;
                    }
                    else
                    {
                        Console.WriteLine("found in " + transform.ToString());
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(cachedGuid))
            {
                // The second attempt reuses the variable for HKLM and reads the per-machine
                // install data recorded under the LocalSystem SID S-1-5-18.
                classesRootRegistryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                        RegistryView.Registry64);
                transform = classesRootRegistryKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\" + ConvertGuidToPID(_flowsterStudioProductCodes.Values.LastOrDefault()) + @"\Transforms");
                if (transform != null)
                {
                    using (transform)
                    {
                        // The value is chosen by a name containing ".mst", and its data must
                        // contain ".mst" as well. The data is then prefixed with the fixed cache
                        // folder; for example, "abc.mst" becomes "c:\windows\installer\abc.mst".
                        cachedGuid = (transform.GetValue(transform.GetValueNames().Where(x => x.ToLower().Contains(".mst")).FirstOrDefault()) ?? string.Empty).ToString();

                        if (!cachedGuid.ToLower().Contains(".mst"))
                        {
                            cachedGuid = string.Empty;
                        }
                        else
                        {
                            cachedGuid = @"c:\windows\installer\" + cachedGuid;
                            Console.WriteLine("found in " + transform.ToString());
                        }
                    }
                }
            }

            return cachedGuid;
        }

        /// <summary>
        /// converts product guid to PID for msi location caching.
        /// </summary>
        /// <param name="productGuid"></param>
        /// <returns></returns>
        private static string ConvertGuidToPID(string productGuid)
        {
            MethodBase m = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", m.DeclaringType, m.Name);
            string pidToReturn = string.Empty;
            productGuid = productGuid.Trim().Replace("{", "").Replace("}", "").Replace("-", "");
            // The input must hold at least 32 characters after braces and hyphens are removed, or
            // an index throws. For example, "0123456789ABCDEF0123456789ABCDEF" gives
            // "76543210BA98FEDC1032547698BADCFE". Letter case is kept, which does not matter
            // because registry key names ignore case.
            char[] GUID = productGuid.ToCharArray();
            //The PID is the result of transforming a GUID to: the 32 hexadecimal digits of the GUID are reversed, 
            //the first eight characters, the following four, and the two subsequent hexadecimal numbers are reversed one by one, 
            //and the rest is reversed in pairs. 
            pidToReturn = new string(new char[] {
                        GUID[7], GUID[6], GUID[5], GUID[4], GUID[3], GUID[2], GUID[1], GUID[0],
                        GUID[11], GUID[10], GUID[9], GUID[8],
                        GUID[15], GUID[14], GUID[13], GUID[12],
                        GUID[17], GUID[16], GUID[19], GUID[18], GUID[21], GUID[20], GUID[23], GUID[22],
                        GUID[25], GUID[24], GUID[27], GUID[26], GUID[29], GUID[28],GUID[31], GUID[30]
                    });
            return pidToReturn;
        }

        /// <summary>
        /// Matches a braced 8-4-4-4-12 hex GUID in either case. It is not anchored, so IsMatch also
        /// accepts a name that only contains such a GUID, for example one with extra text after the
        /// closing brace.
        /// </summary>
        public static Regex _guidFormat =
            new Regex(@"(\{)[0-9a-fA-F]{8}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{12}(\})");

        /// <summary>
        /// Set once, when the type is first used. Every call in one process therefore builds the
        /// same BridaVo_&lt;yyyyMMddHHmmss&gt; folder name, while a later process gets a different
        /// one. That is why removal reads the folder back from UninstallString instead of using
        /// this field.
        /// </summary>
        public static string _timestamp = (DateTime.Now.ToString("yyyyMMddHHmmss"));
    }
}
