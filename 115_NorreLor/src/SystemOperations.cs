/*
 * Static helpers for an installer that read and change the local Windows machine. They read
 * registry values under the 64-bit HKLM view to report the OS, .NET Framework and PowerShell
 * versions, an installed product's version and engine flags. They also check domain membership,
 * IPv4 addresses and whether a port is in use, validate local credentials and impersonate, copy a
 * folder tree, reset SharedDLLs counts, remove IIS sites and pools, and uninstall through msiexec.
 * Most methods catch exceptions, log them via DebugFlowster and return a default such as "0",
 * false or a sentinel string. The only shared mutable state is impers, linking ImpersonationStart
 * to ImpersonationStop; _guidFormat is read by the version scan.
 */
using Microsoft.Web.Administration;
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Xml.Linq;

namespace NorreLor
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Security.Principal;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.DirectoryServices.ActiveDirectory;
    using System.DirectoryServices.AccountManagement;
    using RenviRio;
    public class SystemOperations
    {
        //======================================================================================================================= 

        public static string Prerequisites_WindowsVersion()
        {
            // Builds "platform;major.minor;installationtype" in lower case; for example Win32NT,
            // 10, 0 and "Server" give "win32nt;10.0;server". Only the installation type comes from
            // the registry; platform and version come from Environment.OSVersion.
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            // Log source in "Namespace.Type.Method" form, passed to each DebugFlowster call in
            // this method; the same pattern repeats in the methods below.
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            // Kept when the registry read fails, so a failed lookup reports a server installation.
            string productType = "Server";
            // The 64-bit view makes a 32-bit process read the native keys rather than the
            // redirected WOW6432Node copies.
            RegistryKey localKeyX64 = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);
            try
            {
                using (RegistryKey keyX64 = localKeyX64.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    // A missing key leaves keyX64 null and a missing value makes GetValue return
                    // null; either way this line throws, the catch logs it, and the default stays.
                    productType = keyX64.GetValue("InstallationType").ToString();
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "failed to retrieve OS InstallationType from registry. Returning 'Server' to allow the installation to continue");
            }

            return string.Format("{0};{1}.{2};{3}", Environment.OSVersion.Platform.ToString(),
                                                         Environment.OSVersion.Version.Major,
                                                         Environment.OSVersion.Version.Minor, productType).ToLower();
        }

        public static string Prerequisites_DotNetVersion()
        {
            // Reads "Release" from both the v4 Client and v4 Full keys and returns the one that
            // compares greater; either read may fail independently and leave its "0".
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            string isInstalled = "0";
            string firstVersion = "0";
            string secondVersion = "0";

            RegistryKey localKeyX64 = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);

            try
            {
                using (RegistryKey keyX64 = localKeyX64.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client"))
                {
                    firstVersion = keyX64.GetValue("Release").ToString();
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "failed to retrieve .NET Client version info from registry");
            }
            try
            {
                using (RegistryKey keyX64 = localKeyX64.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
                {
                    secondVersion = keyX64.GetValue("Release").ToString();
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "failed to retrieve .NET Full version info from registry");
            }

            // The values are compared as strings, not numbers. For example, Full "528040" against
            // Client "461808" compares above zero, so the Full value is returned. A tie also
            // returns the Full value.
            if (string.Compare(secondVersion, firstVersion) < 0)
                isInstalled = firstVersion;
            else
                isInstalled = secondVersion;

            return isInstalled.ToLower();
        }

        public static string Prerequisites_PowershellVersion()
        {
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            // Returned as "0" when the PowerShell 3 engine key or its PowerShellVersion value is
            // missing.
            string version = "0";

            RegistryKey localKeyX64 = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);

            try
            {
                using (RegistryKey keyX64 = localKeyX64.OpenSubKey(@"SOFTWARE\Microsoft\PowerShell\3\PowerShellEngine"))
                {
                    version = keyX64.GetValue("PowerShellVersion").ToString();
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "failed to retrieve PowerShell version info from registry. Returning 0");
            }

            return version.ToLower();
        }

        public static string Prerequisites_installedFlowsterEngineVersion()
        {
            // Returns the matched entry's DisplayVersion and its subkey name joined by ';', or
            // "0;0" when nothing matches or the registry read fails.
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);

            // A default KeyValuePair has a null Key, which the check after the scan uses to detect
            // that nothing matched.
            KeyValuePair<string, string> Version = new KeyValuePair<string, string>();

            RegistryKey localKeyX64 = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);

            try
            {
                using (RegistryKey key = localKeyX64.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\"))
                {
                    foreach (string guidName in key.GetSubKeyNames())
                    {
                        // Only subkeys whose name contains a braced 8-4-4-4-12 hex GUID are
                        // examined; the pattern is not anchored, so extra text around it still
                        // matches.
                        if (_guidFormat.IsMatch(guidName))
                        {
                            RegistryKey subKey = key.OpenSubKey(guidName);
                            foreach (string valueName in subKey.GetValueNames())
                            {
                                // The display name test is case-insensitive, and any name
                                // containing '-' is excluded even when it contains the product
                                // name.
                                if (valueName.ToLower() == "displayname"
                                    && subKey.GetValue(valueName).ToString().ToLower().Contains("flowster studio")
                                    && !subKey.GetValue(valueName).ToString().ToLower().Contains("-"))
                                {
                                    // If a matching entry lacks DisplayVersion, ToString throws,
                                    // the outer catch runs, and the result becomes "0;0".
                                    Version = new KeyValuePair<string, string>(subKey.GetValue("DisplayVersion").ToString(), guidName);
                                    // This break leaves only the value-name loop; the subkey scan
                                    // goes on, so a later matching entry replaces an earlier one.
                                    break;
                                }
                            }
                        }
                    }
                }
                if (Version.Key == null)
                    Version = new KeyValuePair<string, string>("0", "0");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteInfo("BridaVo.Utils.InstalledVersion", "Failed to read registry key.");
                DebugFlowster.WriteException(ex, "BridaVo.Utils.InstalledVersion", "Failed to read registry key.");
                Version = new KeyValuePair<string, string>("0", "0");
            }

            return Version.Key + ";" + Version.Value;
        }

        public static bool Prerequisites_isLegacyMainEngine()
        {
            // Returns true only when EngineType under the product key equals "new", ignoring case;
            // a missing key, a missing value or any read error gives false.
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            bool result = false;
            string engineValue = string.Empty;

            RegistryKey localKeyX64 = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);

            try
            {
                RegistryKey keyX64 = localKeyX64.OpenSubKey(@"SOFTWARE\Flowster Solutions\Flowster Studio");
                // OpenSubKey returns null for a missing key; this check returns false in that case
                // without throwing.
                if (keyX64 != null)
                {
                    using (keyX64)
                    {
                        engineValue = keyX64.GetValue("EngineType").ToString().ToLower();
                    }

                    if (!string.IsNullOrEmpty(engineValue))
                    {
                        if (engineValue == "new")
                            result = true;
                    }
                }

            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "failed to retrieve installed engine type from registry. Returning empty");
            }

            return result;
        }

        public static bool IsMainEngine()
        {
            // Returns true only when FEATURE_CORE trims to "1" and CMP_ExtraEngine trims to "0".
            // For example, "1" and " 0 " give true, while "1" and "1" give false. If either value
            // is missing, its ToString throws and the result stays false.
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            bool result = false;
            string engineValue = string.Empty;
            string extraEngineValue = string.Empty;

            RegistryKey localKeyX64 = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);

            try
            {
                RegistryKey keyX64 = localKeyX64.OpenSubKey(@"SOFTWARE\Flowster Solutions\Flowster Studio");
                if (keyX64 != null)
                {
                    using (keyX64)
                    {
                        engineValue = keyX64.GetValue("FEATURE_CORE").ToString();
                        extraEngineValue = keyX64.GetValue("CMP_ExtraEngine").ToString();
                    }

                    if (!string.IsNullOrWhiteSpace(engineValue))
                    {
                        if (engineValue.Trim() == "1")
                        {
                            if (!string.IsNullOrWhiteSpace(extraEngineValue))
                            {
                                if (extraEngineValue.Trim() == "0")
                                    result = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "failed to retrieve installed engine type from registry. Returning empty");
            }

            return result;
        }

        //======================================================================================================================= 
        //======================================================================================================================= 
        public static bool IsMachineInDomain()
        {
            // Treats a successful Domain.GetComputerDomain call as proof of domain membership;
            // that call throws when no domain can be resolved for the computer, and any exception
            // here gives false.
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);

            string domainName = string.Empty;
            bool isRetrieved = true;
            try
            {
                domainName = System.DirectoryServices.ActiveDirectory.Domain.GetComputerDomain().Name;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "the local machine is not in domain");
                isRetrieved = false;
            }
            return isRetrieved;
        }
        //======================================================================================================================= 
        public static int NumberOfIPs()
        {
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            // Starts at 1, so a failure in either lookup below still reports one address.
            int result = 1;
            try
            {
                NetworkInterface[] interfacesList = NetworkInterface.GetAllNetworkInterfaces();
                // These addresses belong to the host name, not to a particular interface; the
                // interface loop only gates them by interface status.
                System.Net.IPHostEntry IPadds = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                List<string> iPsList = new List<string>();
                // This inner try covers the loops and keeps the default of 1 on failure; the outer
                // try covers the interface and DNS lookups.
                try
                {
                    foreach (NetworkInterface interfaceX in interfacesList)
                    {
                        foreach (var ip in IPadds.AddressList)
                        {
                            if (interfaceX.OperationalStatus.ToString() == "Up" && ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                if (!iPsList.Contains(ip.ToString())) iPsList.Add(ip.ToString());
                        }

                    }
                    result = iPsList.Count();
                }
                catch (Exception ex)
                {
                    DebugFlowster.WriteException(ex, _logHandle, "Failed to retrieve the IPv4 addresses for the Interfaces list");
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "Failed retrieve the NetworkInterfaces list");
            }

            return result;
        }
        //======================================================================================================================= 
        //Retrieve All IPs for all network interfaces
        public static List<string> GetAllAdaptersIP()
        {
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            // Uses the same scan as NumberOfIPs, but returns the distinct IPv4 address strings
            // instead of their count.
            List<string> result = new List<string>();
            try
            {
                NetworkInterface[] interfacesList = NetworkInterface.GetAllNetworkInterfaces();
                System.Net.IPHostEntry IPadds = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                try
                {
                    foreach (NetworkInterface interfaceX in interfacesList)
                    {
                        foreach (var ip in IPadds.AddressList)
                        {
                            if (interfaceX.OperationalStatus.ToString() == "Up" && ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                if (!result.Contains(ip.ToString())) result.Add(ip.ToString());
                        }

                    }
                }
                catch (Exception ex)
                {
                    DebugFlowster.WriteException(ex, _logHandle, "Failed to retrieve the IPv4 addresses for the Interfaces list");
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "Failed retrieve the NetworkInterfaces list");
            }

            // An empty result becomes the single sentinel "CouldNotRetrieve", so callers always
            // receive at least one entry.
            if (result.Count < 1) 
                result.Add("CouldNotRetrieve");

            return result;
        }
        //======================================================================================================================= 
        public static string GetLocalIp()
        {
            string localIp = string.Empty;
            // Takes the first IPv4 address from DNS resolution of the host name. There is no
            // exception handling here, so a DNS failure reaches the caller.
            foreach (System.Net.IPAddress ip in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    localIp = ip.ToString();
                    break;
                }
            }

            // When no IPv4 address was found, the same lookup runs once more; if it still finds
            // none, the empty string is returned.
            if (localIp != string.Empty)
            {
                return localIp;
            }
            else
            {
                foreach (var ip in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (ip.AddressFamily.ToString() == "InterNetwork")
                    {
                        localIp = ip.ToString();
                        break;
                    }
                }
                return localIp;
            }
        }
        //======================================================================================================================= 
        public static string ReturnLocalMachineHostname()
        {
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);

            try
            {
                // Lower-cased so host names compare consistently; on failure the sentinel
                // "notRetrieved" is returned instead.
                return Dns.GetHostName().ToLower();
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "failed to retrieve local hostname");
                return "notRetrieved";
            }
        }
        //======================================================================================================================= 
        public static bool ValidateLocalCredentials(string username, string password)
        {
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            // A Machine context validates against local accounts only. The context is created
            // outside the try, so an error while creating it propagates to the caller.
            using (var context = new PrincipalContext(ContextType.Machine))
            {
                try { return context.ValidateCredentials(username, password); }
                catch (Exception exception)
                {
                    // Any validation error returns false. The inner exception is logged when there
                    // is one, otherwise the exception itself; the message includes the username
                    // but not the password.
                    if (exception.InnerException != null)
                        DebugFlowster.WriteException(exception.InnerException, _logHandle,
                                       "Failed to validate " + username + " on local system.");
                    else
                        DebugFlowster.WriteException(exception, _logHandle,
                                       "Failed to validate " + username + " on local system.");
                    return false;
                }
            }
        }

        //======================================================================================================================= 
        //======================================================================================================================= 
        public static string ReturnInstallDateTime()
        {
            // Local time in a fixed day-first, 24-hour pattern with invariant culture, so the text
            // does not depend on the machine's regional settings.
            string DATE_FORMAT = "dd/MM/yyyy HH:mm:ss";
            return DateTime.Now.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
        }
        //======================================================================================================================= 
        public static string GetCurrentUser() => System.Security.Principal.WindowsIdentity.GetCurrent().Name;

        //======================================================================================================================= 
        //======================================================================================================================= 
        //======================================================================================================================= 
        public static bool ValidatePortValue(string portValue)
        {
            return true;
        }
        //======================================================================================================================= 
        public static bool CheckPortAvailability(string port)
        {
            try
            {
                // Runs netstat -an and treats the port as taken if it appears as the local port of
                // any listed line. Returns false on a match or on any exception, and true
                // otherwise.
                Process process = new Process();
                process.StartInfo.FileName = "netstat";
                process.StartInfo.Arguments = "-an";
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;

                process.Start();

                StreamReader sR = process.StandardOutput;

                // Splitting on both '\r' and '\n' leaves empty entries between lines; those yield
                // no tokens and are skipped.
                var endPoints = sR.ReadToEnd().Split(Environment.NewLine.ToCharArray());
                // p = 1 selects the second non-empty column, which holds the local address in
                // netstat -an output; header lines give "Local" there, which has no colon.
                int p = 1;

                foreach (string endPoint in endPoints)
                {
                    // Runs of spaces produce empty strings; only non-empty tokens advance i, so i
                    // counts real columns.
                    var data = endPoint.Split(' ');
                    int i = 0;

                    foreach (string x in data)
                    {
                        var y = x.Replace(" ", "");
                        if (y != string.Empty)
                        {
                            if (i == p)
                            {
                                if (y.Contains(":"))
                                {
                                    var localPort = y.Split(':').LastOrDefault();
                                    if (localPort != null)
                                    {
                                        if (localPort.Equals(port))
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                            i++;
                        }
                    }
                }
                return true;
            }
            catch { return false; }
        }

        public static void CopyActivityLibraryToCentralizedRepoPath(string installdir, string centralizedRepoPath, string overwrite)
        {
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);

            // Both paths end with exactly one backslash so that Replace swaps the source prefix
            // for the destination prefix; for example, C:\A\ and D:\B\ map C:\A\x\y.dll to
            // D:\B\x\y.dll.
            string sourcePath = installdir.TrimEnd(new char[] { '\\' }) + "\\";
            string destinationPath = centralizedRepoPath.TrimEnd(new char[] { '\\' }) + "\\";
            bool ow = false;

            // Any non-empty value other than "0" turns overwrite on; null, empty and "0" leave it
            // off.
            if (!string.IsNullOrEmpty(overwrite) && overwrite != "0")
                ow = true;

            DebugFlowster.WriteInfo(_logHandle, "Source path: " + sourcePath);
            DebugFlowster.WriteInfo(_logHandle, "Destination path: " + destinationPath);
            DebugFlowster.WriteInfo(_logHandle, "with overwrite: " + ow.ToString());

            // Directories are created before files so each File.Copy target folder exists. Each
            // phase stops at its own first exception, and the file phase runs even if this one
            // failed.
            try
            {
                //Now Create all of the directories
                foreach (string dirPath in Directory.GetDirectories(sourcePath, "*", SearchOption.AllDirectories))
                    Directory.CreateDirectory(dirPath.Replace(sourcePath, destinationPath));
            }

            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "failed to create folder structure in centralized repo path");
            }

            // With overwrite off, a file that already exists at the destination makes File.Copy
            // throw and ends this loop; files copied before that point remain.
            try
            {
                //Copy all the files
                foreach (string newPath in Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories))
                    File.Copy(newPath, newPath.Replace(sourcePath, destinationPath), ow);
            }

            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "failed to copy files to centralized repo path");
            }
        }


        public static void UpdateRegistry_SharedDLLs()
        {
            // Sets to 1 every SharedDLLs value whose name, a file path, contains the install
            // folder segment, matched case-insensitively; the key is opened writable, which needs
            // administrative rights.
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);

            RegistryKey localKeyX64 = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);

            try
            {
                using (RegistryKey rk2 = localKeyX64.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\SharedDLLs", true))
                {
                    foreach (string valueXD in rk2.GetValueNames())
                        if (valueXD.ToLower().Contains(@"\Flowster Studio\".ToLower()))
                            rk2.SetValue(valueXD, 1, Microsoft.Win32.RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "Failed to update SharedDLLs registry values.");
            }
        }
        public static void UpdateRegistry_SharedDLLs_DesignerBasic()
        {
            // Does the same as UpdateRegistry_SharedDLLs, but only for paths under a narrower
            // subfolder of the install folder.
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);

            RegistryKey localKeyX64 = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);

            try
            {
                using (RegistryKey rk2 = localKeyX64.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\SharedDLLs", true))
                {
                    foreach (string valueXD in rk2.GetValueNames())
                        if (valueXD.ToLower().Contains(@"\Flowster Studio\Designer Basic\".ToLower()))
                            rk2.SetValue(valueXD, 1, Microsoft.Win32.RegistryValueKind.DWord);
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "Failed to update SharedDLLs registry values.");
            }
        }

        /// <summary>
        /// Holds the object created by the latest ImpersonationStart so ImpersonationStop can act
        /// on it; every start replaces it, and all callers share it.
        /// </summary>
        private static Impersonation impers;
        public static bool ImpersonationStart(string username, string password)
        {
            try
            {
                string userName = username.Substring(username.IndexOf("\\") + 1);
                string domain = username.Substring(0, username.IndexOf("\\"));
                impers = new Impersonation();
                // Passes the new object's own accessToken to start and returns whatever start
                // reports.
                bool result = impers.start(userName, domain, password, impers.accessToken);
                return result;
            }
            catch
            {
                return false;
            }
        }

        public static bool ImpersonationStop()
        {
            try
            {
                // Returns false when no impersonation was started or when stop throws.
                if (impers != null)
                    return impers.stop();
            }
            catch { }

            return false;
        }

        #region CleanAppAndSiteArtifacts
        //============================================================================================================================================================= 
        public static void DEPRECATED_Legacy_RemoveSiteAndApp(string appPoolName, string webSiteName)
        {
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            String _logHandle = String.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            String webSite = webSiteName; String appPool = appPoolName;
            // Stops and removes the first site with the exact name and, separately, the first
            // application pool with the exact name; either one may be absent without affecting the
            // other.
            ServerManager mySiteManager = new ServerManager();

            try
            {
                foreach (Site currentSite in mySiteManager.Sites)
                    if (currentSite.Name == webSite)
                    {
                        currentSite.Stop();
                        mySiteManager.Sites.Remove(currentSite);
                        break;
                    }


                foreach (var appPoolX in mySiteManager.ApplicationPools)
                    if (appPoolX.Name == appPool) { appPoolX.Stop(); mySiteManager.ApplicationPools.Remove(appPoolX); break; }

                // Removals are saved only by CommitChanges; an exception before this point skips
                // the commit, so nothing is saved.
                mySiteManager.CommitChanges();
                mySiteManager.Dispose();
            }

            catch (Exception exx)
            {
                DebugFlowster.WriteException(exx, _logHandle, "LegacyUpgrade IIS operations - Error removing appPool and webSite - " + webSiteName);
            }
        }
        public static void Legacy_RemoveSiteAndApp(string appPoolName, string webSiteName)
        {
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            string webSite = webSiteName;
            string appPool = appPoolName;
            // Removes a site only when its first application's first virtual directory path
            // contains a fixed product-name fragment, and removes only the pools named appPool
            // that the site's applications use.
            ServerManager mySiteManager = new ServerManager();

            try
            {
                foreach (Site currentSite in mySiteManager.Sites)
                {
                    // Because of the path check, a site with the same name whose root points
                    // elsewhere is left in place. A site with no applications makes
                    // Applications[0] throw, which ends the method through the catch.
                    if (currentSite.Name == webSite && currentSite.Applications[0].VirtualDirectories[0].PhysicalPath.ToString().ToLower().Contains("flowster"))
                    {
                        currentSite.Stop();

                        foreach (Application app in currentSite.Applications)
                        {
                            Console.WriteLine("associated application pool: " + app.ApplicationPoolName);
                            if (app.ApplicationPoolName == appPool)
                            {
                                // If no pool with that name exists, FirstOrDefault returns null
                                // and Stop throws, so the catch runs and nothing is committed.
                                mySiteManager.ApplicationPools.Where(x => x.Name == app.ApplicationPoolName).FirstOrDefault().Stop();
                                mySiteManager.ApplicationPools.Remove(mySiteManager.ApplicationPools.Where(x => x.Name == app.ApplicationPoolName).FirstOrDefault());
                            }
                        }

                        mySiteManager.Sites.Remove(currentSite);
                        // At most one site is handled; the break ends the scan right after that
                        // site is removed.
                        break;
                    }
                }

                mySiteManager.CommitChanges();
                mySiteManager.Dispose();
            }

            catch (Exception exx)
            {
                DebugFlowster.WriteException(exx, _logHandle, "LegacyUpgrade IIS operations - Error removing appPool and webSite - " + webSiteName);
            }
        }
        //=============================================================================================================================================================
        public static void Legacy_StopIISWebsite(string webSite)
        {
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            try
            {
                // Stops each site with the given name, then polls up to 60 times at 50 ms, about 3
                // seconds in total, for the Stopped state.
                ServerManager serverManager = new ServerManager();
                foreach (Site site in serverManager.Sites)
                {
                    if (site.Name == webSite)
                    {
                        try
                        {
                            // Stop is skipped while the site is already Stopping; errors here are
                            // swallowed so that the wait below still runs.
                            if (site.State != Microsoft.Web.Administration.ObjectState.Stopping) site.Stop();
                            site.ServerAutoStart = false;
                        }
                        catch { }

                        int loopGuard = 60;

                        while (loopGuard > 0)
                        {
                            loopGuard--;
                            // Setting loopGuard to 0 ends the wait once the site reports Stopped;
                            // otherwise the loop ends after 60 polls, whatever the state.
                            if (site.State != Microsoft.Web.Administration.ObjectState.Stopped) Thread.Sleep(50);
                            else loopGuard = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "Install - Error setting Site -");
                if (ex.InnerException != null) DebugFlowster.WriteException(ex.InnerException, _logHandle, "Install - Error setting Site -");
            }
        }

        public static string Legacy_UninstallComponent(string productCode)
        {
            MethodBase _callingMethod = MethodBase.GetCurrentMethod();
            string _logHandle = string.Format("{0}.{1}", _callingMethod.DeclaringType, _callingMethod.Name);
            // Stays 0 if msiexec cannot be started, so a launch failure also returns "0", the same
            // as a clean uninstall.
            int ExitCode = 0;

            DebugFlowster.WriteInfo(_logHandle, "attempting to uninstall " + productCode);
            try
            {
                ProcessStartInfo ins = new ProcessStartInfo("msiexec.exe");
                ins.WindowStyle = ProcessWindowStyle.Normal;
                ins.CreateNoWindow = false;
                ins.ErrorDialog = true;
                ins.WorkingDirectory = Environment.CurrentDirectory.ToString();
                DebugFlowster.WriteInfo(_logHandle, "working directory set to " + ins.WorkingDirectory);
                DebugFlowster.WriteInfo(_logHandle, "current productcode: " + productCode);
                // Produces /x "<code>" /passive; quotes are removed from the code so it stays one
                // quoted argument, and null becomes an empty string.
                ins.Arguments = "/x \"" + (productCode ?? string.Empty).Replace("\"", string.Empty) + "\" /passive";

                Process installerProc = new Process();
                installerProc.StartInfo = ins;
                installerProc.Start();
                // Blocks until msiexec exits; its exit code is returned as text.
                installerProc.WaitForExit();
                ExitCode = installerProc.ExitCode;
            }

            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, _logHandle, "Install - Error setting Site -");
                if (ex.InnerException != null) DebugFlowster.WriteException(ex.InnerException, _logHandle, "Install - Error setting Site -");
            }

            return ExitCode.ToString();
        }

        //==============================================================================================================================
        //Regex
        //==============================================================================================================================
        public static System.Text.RegularExpressions.Regex _guidFormat = new System.Text.RegularExpressions.Regex(
                @"(\{)[0-9a-fA-F]{8}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{12}(\})");
        //==============================================================================================================================
        #endregion
    }
}
