/*
 * Wraps a VimClient connection and a set of static helpers that read inventory objects and virtual
 * machine hardware through it. A Connect object stores the server URL and credentials, installs a
 * process-wide certificate callback and points the client at the URL; Login must then be called so
 * that session and sic are filled before the helpers use the client. Each static helper fetches a
 * fresh view through GetView or the SearchIndex and returns a managed object reference, a typed
 * device, or lists of "Label : value" strings. getVirtualDeviceKey parses the strings getVMDevices
 * builds, so their order and format are shared. RunScript is separate: it opens its own PowerShell
 * runspace and connects with the stored credentials rather than the VimClient session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Collections.ObjectModel;
using System.Activities;
using VMware.Vim;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Management.Automation.Runspaces;
using System.Management.Automation;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes
{
    /// <summary>
    /// Holds no state of its own; every static method takes either a Connect or a VimClient
    /// explicitly.
    /// </summary>
    public static class VMwareSVC
    {
        /// <summary>
        /// Holds the connection to a VMware Virtual Center.
        /// </summary>
        public class Connect
        {
            //Variables declaration
            public ManagedObjectReference svcRef;
            /// <summary>
            /// Created in the constructor with its ServiceUrl already set, but not logged in until
            /// Login is called.
            /// </summary>
            public VimClient client;
            /// <summary>
            /// Stays null until Login succeeds, then holds the client's ServiceContent read after
            /// the login call.
            /// </summary>
            public ServiceContent sic;
            /// <summary>
            /// Null until Login succeeds.
            /// </summary>
            public UserSession session;
            /// <summary>
            /// Used both as the client's ServiceUrl and, with its scheme and "/sdk" removed, as the
            /// server name RunScript passes to Connect-VIServer.
            /// </summary>
            public string strUrl;
            private string strUser;
            private string strPassword;
            private bool useRemotely;

            /// <summary>
            /// VMwareSVC Contructor that recieves the connection details in order to connect to VMware Virtual Centers.
            /// </summary>
            /// <param name="url">the "url" to the center where the client is to connect once Login() method is invoke </param>
            /// <param name="user">the "user" that will login to the VMware center once Login() method is invoke</param>
            /// <param name="pwd">the "pwd" that will login to the VMware center once Login() method is invoke</param>
            public Connect(string url, string user, string pwd)
            {
                // The constructor only prepares the client; no network call happens until Login.
                client = new VimClientImpl();
                strUrl = url;
                strUser = user;
                strPassword = pwd;

                // ServicePointManager is static, so this callback applies to HTTPS requests in the
                // whole process, and each new Connect assigns it again.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

                // Builds the reference to the root ServiceInstance by hand, with both Type and
                // Value set to the literal "ServiceInstance".
                svcRef = new ManagedObjectReference();
                svcRef.Type = "ServiceInstance";
                svcRef.Value = "ServiceInstance";

                // The URL has to be on the client before Login, which connects to it.
                client.ServiceUrl = strUrl;
            }

            /// <summary>
            /// ValidateServerCertificate callback function, accepts server certificates that pass the platform's standard validation to connect to VMware Virtual Centers.
            /// </summary>
            /// <param name="sender">see above </param>
            /// <param name="certificate">see above</param>
            /// <param name="chain">see above</param>
            /// <param name="sslPolicyErrors">see above</param>
            private static bool ValidateServerCertificate(
                                                            object sender,
                                                            X509Certificate certificate,
                                                            X509Chain chain,
                                                            SslPolicyErrors sslPolicyErrors)
            {
                // Accepts a certificate only when the platform reports no policy errors, so a
                // self-signed or name-mismatched server certificate makes the connection fail.
                return sslPolicyErrors == SslPolicyErrors.None;
            }

            /// <summary>
            /// Login() performs the client.Login() method of VimClient class.
            /// </summary>
            public void Login()
            {
                try
                {
                    // Uses the credentials stored by the constructor; if Login throws, session and
                    // sic keep their previous values.
                    session = client.Login(strUser, strPassword);
                    // Read after the login so the static search helpers can reach
                    // ServiceContent.SearchIndex through this client.
                    sic = client.ServiceContent;
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
            
            /// <summary>
            /// RunScript Method
            /// </summary>
            /// <param name="script"> the PowerCLI command that was assigned to Script input property of the VMware Automation Command activity </param>
            internal System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject> RunScript(string script, bool useRemotely = false, bool throwIfHadErrors = false)
            {
                // Replaced by Invoke's output on every path that reaches the return statement.
                Collection<PSObject> results = new Collection<PSObject>();

                try
                {
                    // Create the Runspace object
                    using(Runspace runspace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault()))
                    {
                        // The runspace uses the default session state, so Import-Module and
                        // Connect-VIServer come from the modules installed on this machine.
                        runspace.Open();

                        // Use the Runspace to create a PowerShell pipeline
                        using(PowerShell powershell = PowerShell.Create())
                        {
                            // The password is copied into a SecureString; a blank or
                            // whitespace-only password becomes null instead.
                            PSCredential PSCreds = new PSCredential(strUser, ConvertToSecureString(strPassword));
                            powershell.Runspace = runspace;
                            // Exposes the credential to the script as $cred, which the
                            // Connect-VIServer prefix below refers to.
                            powershell.Runspace.SessionStateProxy.SetVariable("cred", PSCreds);
                            string ServerUrl = strUrl.Replace("https://", "").Replace("http://", "").Replace("/sdk", "");

                            // Single quotes in the server name are doubled so the name stays
                            // inside the single-quoted PowerShell string; module import errors are
                            // silenced and the connection output goes to out-null, so results hold
                            // only the caller's script output.
                            script = "Import-Module VMware.VumAutomation -ErrorAction SilentlyContinue;  Connect-VIServer -Server '" + ServerUrl.Replace("'", "''") + "' -Credential $cred | out-null ; " + script;

                            // With useRemotely, the whole script runs through Invoke-Command on
                            // the machine named by ServerUrl, using the same credential object.
                            if(useRemotely)
                            {
                                // Run the script on the server through invoke-command
                                powershell.AddCommand("invoke-command");
                                powershell.AddParameter("ComputerName", ServerUrl);
                                // The combined script, connection prefix included, is turned into
                                // a ScriptBlock so Invoke-Command can run it on the target
                                // computer.
                                ScriptBlock ComputerSettingVariable = ScriptBlock.Create(script);
                                powershell.AddParameter("ScriptBlock", ComputerSettingVariable);
                                powershell.AddParameter("Credential", PSCreds);
                            }
                            else
                            {
                                // Add a script to the PowerShell object
                                powershell.AddScript(script);
                            }

                            // Execute the script
                            script += " Disconnect-VIServer -Confirm:$false -Force";
                            // Runs synchronously; non-terminating PowerShell errors do not throw
                            // here but collect in Streams.Error.
                            results = powershell.Invoke();
                            // Only when the caller asks for it are collected errors turned into an
                            // exception; otherwise they are ignored and results are returned as
                            // normal.
                            if(throwIfHadErrors && powershell.HadErrors && powershell.Streams.Error.Count > 0)
                            {
                                string errText = "";
                                foreach(ErrorRecord err in powershell.Streams.Error)
                                {
                                    // Messages are joined with no separator, so errors "A." and
                                    // "B." produce the text "A.B.".
                                    errText += err.Exception.Message;
                                }
                                throw new Exception(errText);
                            }
                        }
                    }
                }
                catch(Exception err)
                {
                    throw err;
                }

                return results;
            }


            
            /// <summary>
            /// ConvertToSecureString Method
            /// Used only by the RunScript method to generate a Secured String
            /// </summary>
            private System.Security.SecureString ConvertToSecureString(string Source)
            {
                // Whitespace-only input counts as empty, so a password of spaces also yields null.
                if(string.IsNullOrWhiteSpace(Source))
                {
                    return null;
                }

                System.Security.SecureString secureString = new System.Security.SecureString();

                foreach(char character in Source.ToCharArray())
                {
                    secureString.AppendChar(character);
                }

                return secureString;

            }
        }

        /// <summary>
        /// findManagedObjectReferenceByPath() performs the Search Index SearchIndex.FindByInventoryPath as described in VI SDK Programming Guide (2006)
        /// </summary>
        /// <param name="vmc">see above </param>
        /// <param name="path">see above</param>
        public static ManagedObjectReference findManagedObjectReferenceByPath(VimClient vmc, string path)
        {
            // Each call fetches a new SearchIndex view from the client's ServiceContent before
            // searching.
            var searchIndex = (SearchIndex)vmc.GetView(vmc.ServiceContent.SearchIndex, null);

            try
            {
                //SearchIndex.FindByInventoryPath - Finds an inventory object based on its path, starting from the root folder or a datacenter-rooted path
                return searchIndex.FindByInventoryPath(path);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// findByIp() performs the Search Index SearchIndex.FindByIp as described in VI SDK Programming Guide (2006)
        /// </summary>
        /// <param name="vmc">see above </param>
        /// <param name="datacenterRef">see above</param>
        /// <param name="ip">see above</param>
        /// <param name="vmsearch">see above</param>
        public static ManagedObjectReference findByIp(VimClient vmc, ManagedObjectReference datacenterRef, string ip, bool vmsearch)
        {
            // Same SearchIndex lookup as in findManagedObjectReferenceByPath; datacenterRef limits
            // the search to one datacenter.
            var searchIndex = (SearchIndex)vmc.GetView(vmc.ServiceContent.SearchIndex, null);

            try
            {
                //SearchIndex.FindByIp - Retrieves a managed object reference to the inventory object 
                //that represents a virtual machine or host and is configured with the given IP address.
                return searchIndex.FindByIp(datacenterRef, ip, vmsearch);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// findChild() performs the Search Index SearchIndex.FindChild as described in VI SDK Programming Guide (2006)
        /// Finds a named child inventory object under the given entity. 
        /// </summary>
        /// <param name="vmc">see above </param>
        /// <param name="entity">see above</param>
        /// <param name="name">see above</param>
        public static ManagedObjectReference findChild(VimClient vmc, ManagedObjectReference entity, string name)
        {
            // Same SearchIndex lookup as the other find helpers; only direct children of entity,
            // or children nested in a folder under it, are matched by name.
            var searchIndex = (SearchIndex)vmc.GetView(vmc.ServiceContent.SearchIndex, null);

            try
            {
                //SearchIndex.FindChild - Retrieves a managed object reference to the inventory object 
                //that represents a child entity with a specified name from a parent inventory object. A child inventory object can be nested within a folder.
                return searchIndex.FindChild(entity, name);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// getVMidFromCustomString() gets the VMID from the encoded list item string 
        /// </summary>
        /// <param name="encodedVM">the "VirtualMachine-vm-55 (VMpath)" passed as input</param>
        public static string getVMidFromCustomString(string encodedVM)
        {
            // Null or empty input returns an empty string instead of throwing.
            if (encodedVM == string.Empty || encodedVM == null)
            {
                return string.Empty;
            }

            string fVM = encodedVM;
            // Both indexes must be above zero, so a string that starts with "(" is not treated as
            // wrapped; the first "(" and the first ")" are used.
            if (encodedVM.IndexOf("(") > 0 && encodedVM.IndexOf(")") > 0)
            {
                // Takes the text between the parentheses; for "web01 (VirtualMachine-vm-55)", "("
                // is at 6 and ")" at 27, so Substring(7, 20) gives "VirtualMachine-vm-55".
                fVM = encodedVM.Substring(encodedVM.IndexOf("(") + 1, encodedVM.IndexOf(")") - 1 - encodedVM.IndexOf("(")).Trim();
            }

            // Strips the type prefix, turning "VirtualMachine-vm-55" into "vm-55"; a string
            // without parentheses is used whole, so "VirtualMachine-vm-55" gives the same result.
            fVM = fVM.Replace("VirtualMachine-", "");

            return fVM;
        }

        /// <summary>
        /// Method to be deprecated since there is no more Command type ProcessVMList in the new WF Designer
        /// </summary>
        public static Collection<Collection<string>> getVMList(Connect connObj, ManagedObjectReference locRef, bool recursive, bool isTemplate, string filter = "All")
        {
            // Each entry is a pair of VM name and managed object id, such as [name, "vm-55"].
            Collection<Collection<string>> rt = new Collection<Collection<string>>();

            // locRef must refer to a Folder, since the view is cast to Folder to read its child
            // entities.
            ManagedObjectReference[] children = ((Folder)connObj.client.GetView(locRef, null)).ChildEntity;

            for (int i = 0; i < children.Length; i++)
            {
                // Only VirtualMachine children are listed and only Folder children are searched
                // further; other child types are skipped.
                if (children[i].Type == "VirtualMachine")
                {
                    var vmview = (VirtualMachine)connObj.client.GetView(children[i], null);
                    string name = vmview.Config.Name;
                    bool isTemplt = vmview.Config.Template;
                    VirtualMachineSummary vmsum = vmview.Summary;

                    if (isTemplate)
                    {
                        // && binds tighter than ||, so this reads (power state text equals filter)
                        // or filter is "All"; a null summary still passes when filter is "All".
                        if (vmsum != null && vmsum.Runtime != null && vmsum.Runtime.PowerState.ToString() == filter || filter == "All")
                        {
                            // In template mode a matching non-template is skipped by the continue,
                            // and a non-matching VM fails the same test again below, so only
                            // templates are returned.
                            if (isTemplt)
                                rt.Add(new Collection<string> { name, children[i].Value.ToString() });
                            continue;
                        }
                    }

                    // Without template mode only non-templates whose power state matches the
                    // filter are added.
                    if (vmsum != null && vmsum.Runtime != null && vmsum.Runtime.PowerState.ToString() == filter || filter == "All")
                        if (!isTemplt)
                            rt.Add(new Collection<string> { name, children[i].Value.ToString() });
                }
                else if (recursive && children[i].Type == "Folder")
                {
                    // Subfolders are searched with the filter reset to "All", so the power-state
                    // filter applies only to VMs directly inside locRef.
                    foreach (Collection<string> item in getVMList(connObj, children[i], recursive, isTemplate, "All"))
                    {
                        rt.Add(item);
                    }
                }
            }
            return rt;
        }

        /// <summary>
        /// Returns the VirtualE1000 whose Key equals key; if none matches, a new empty VirtualE1000
        /// is returned instead of null.
        /// </summary>
        public static VirtualE1000 getVMVirtualEthernetDevice(Connect connObj, ManagedObjectReference vmRef, int key)
        {
            var vmview = (VirtualMachine)connObj.client.GetView(vmRef, null);
            
            VirtualDevice[] devArray = vmview.Config.Hardware.Device;

            VirtualE1000 nic = new VirtualE1000();
            foreach (VirtualDevice dev in devArray)
            {
                // GetType().Equals needs the exact runtime type, so subclasses of VirtualE1000 are
                // not matched.
                if (dev.GetType().Equals(typeof(VirtualE1000)))
                {
                    if ((dev as VirtualE1000).Key == key)
                    {
                        nic = (dev as VirtualE1000);
                        break;
                    }
                }
            }
            return nic;
        }

        /// <summary>
        /// Same lookup as getVMVirtualEthernetDevice for CD-ROM devices; with no match it returns a
        /// new empty VirtualCdrom.
        /// </summary>
        public static VirtualCdrom getVMvirtualCdRom(Connect connObj, ManagedObjectReference vmRef, int key)
        {
            var vmview = (VirtualMachine)connObj.client.GetView(vmRef, null);

            VirtualDevice[] devArray = vmview.Config.Hardware.Device;

            VirtualCdrom cdrom = new VirtualCdrom();
            foreach (VirtualDevice dev in devArray)
            {
                if (dev.GetType().Equals(typeof(VirtualCdrom)))
                {
                    if ((dev as VirtualCdrom).Key == key)
                    {
                        cdrom = (dev as VirtualCdrom);
                        break;
                    }
                }
            }

            return cdrom;
        }

        /// <summary>
        /// Returns the first datastore used by the VM whose name equals Name (ordinal,
        /// case-sensitive), or null; each datastore view is fetched one by one until a match.
        /// </summary>
        public static ManagedObjectReference getVMDatastore(Connect connObj, ManagedObjectReference vmRef, string Name)
        {
            var vmview = (VirtualMachine)connObj.client.GetView(vmRef, null);
            foreach (ManagedObjectReference mor in vmview.Datastore)
            {
                var dsview = (Datastore)connObj.client.GetView(mor, null);
                if (dsview.Name.Equals(Name))
                {
                    return mor;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as getVMVirtualEthernetDevice for disks; with no match it returns a new
        /// empty VirtualDisk.
        /// </summary>
        public static VirtualDisk getVMvirtualDisk(Connect connObj, ManagedObjectReference vmRef, int key)
        {
            var vmview = (VirtualMachine)connObj.client.GetView(vmRef, null);

            VirtualDevice[] devArray = vmview.Config.Hardware.Device;

            VirtualDisk disk = new VirtualDisk();
            foreach (VirtualDevice dev in devArray)
            {
                if (dev.GetType().Equals(typeof(VirtualDisk)))
                {
                    if ((dev as VirtualDisk).Key == key)
                    {
                        disk = (dev as VirtualDisk);
                        break;
                    }
                }
            }

            return disk;
        }

        /// <summary>
        /// Returns one string collection per device of the exact named type; an unrecognised type
        /// returns an empty list. getVirtualDeviceKey relies on the key being the third entry of
        /// each collection.
        /// </summary>
        public static Collection<Collection<string>> getVMDevices(Connect connObj, ManagedObjectReference vmRef, string type)
        {
            var vmview = (VirtualMachine)connObj.client.GetView(vmRef, null);

            VirtualDevice[] devArray = vmview.Config.Hardware.Device;
            Collection<Collection<string>> deviceList = new Collection<Collection<string>>();
            Collection<string> device = new Collection<string>();

            switch (type)
            {
                case "VirtualLsiLogicSASController":
                    foreach (VirtualDevice dev in devArray)
                    {
                        if (dev.GetType().Equals(typeof(VirtualLsiLogicSASController)))
                        {
                            device = new Collection<string>();
                            device.Add("Type : VirtualLsiLogicSASController");
                            device.Add("Name : " + dev.DeviceInfo.Label);
                            device.Add("Controller Key : " + dev.Key.ToString());
                            VirtualLsiLogicSASController LSICntrl = (VirtualLsiLogicSASController)dev;
                            int cntrlBusyPorts = 0;
                            if (LSICntrl.Device != null)
                            {
                                cntrlBusyPorts = LSICntrl.Device.Count();
                            }
                            device.Add("Number of Devices assigned : " + cntrlBusyPorts.ToString());
                            // Counts free slots as 30 minus the devices attached; a controller
                            // with 3 devices reports "27 Hard Disk slots available".
                            device.Add("Resources availability : " + (30 - cntrlBusyPorts).ToString() + " Hard Disk slots available");
                            if (cntrlBusyPorts > 0)
                            {
                                string cntrlDevicesIds = string.Empty;
                                // Lists the keys of the attached devices separated by spaces, with
                                // a trailing space.
                                foreach (int controlled in LSICntrl.Device)
                                {
                                    cntrlDevicesIds = cntrlDevicesIds + controlled.ToString() + " ";
                                }
                                device.Add("Controlled devices Ids : " + cntrlDevicesIds);
                            }
                            deviceList.Add(device);
                        }
                    }
                    break;
                case "VirtualIDEController":
                    foreach (VirtualDevice dev in devArray)
                    {
                        if (dev.GetType().Equals(typeof(VirtualIDEController)))
                        {
                            device = new Collection<string>();
                            device.Add("Type : VirtualIDEController");
                            device.Add("Name : " + dev.DeviceInfo.Label);
                            device.Add("Controller Key : " + dev.Key.ToString());
                            VirtualIDEController IDECntrl = (VirtualIDEController)dev;
                            int cntrlBusyPorts = 0;
                            if (IDECntrl.Device != null)
                            {
                                cntrlBusyPorts = IDECntrl.Device.Count();
                            }
                            device.Add("Number of Devices assigned : " + cntrlBusyPorts.ToString());
                            // Counts free slots as 2 minus the devices attached, so one attached
                            // device reports "1 CDRom slots available".
                            device.Add("Resources availability : " + (2 - cntrlBusyPorts).ToString() + " CDRom slots available"); // assuming 2 is the IDE supported max
                            if (cntrlBusyPorts > 0)
                            {
                                string cntrlDevicesIds = string.Empty;
                                foreach (int controlled in IDECntrl.Device)
                                {
                                    cntrlDevicesIds = cntrlDevicesIds + controlled.ToString() + " ";
                                }
                                device.Add("Controlled devices Ids : " + cntrlDevicesIds);
                            }
                            deviceList.Add(device);
                        }
                    }
                    break;

                case "VirtualDisk":
                    foreach (VirtualDevice dev in devArray)
                    {
                        if (dev.GetType().Equals(typeof(VirtualDisk)))
                        {
                            device = new Collection<string>();
                            device.Add("Type : VirtualDisk");
                            device.Add("Name : " + dev.DeviceInfo.Label);
                            device.Add("Device Key : " + dev.Key.ToString());
                            VirtualDisk dc = (VirtualDisk)dev;
                            // The capacity is written as the raw KB number with no unit.
                            device.Add("Capacity : " + dc.CapacityInKB.ToString());
                            device.Add("Controller Key : " + dc.ControllerKey.ToString());
                            deviceList.Add(device);
                        }
                    }
                    break;
                case "VirtualCdrom":
                    foreach (VirtualDevice dev in devArray)
                    {
                        if (dev.GetType().Equals(typeof(VirtualCdrom)))
                        {
                            device = new Collection<string>();
                            device.Add("Type : VirtualCdrom");
                            device.Add("Name : " + dev.DeviceInfo.Label);
                            device.Add("Device Key : " + dev.Key.ToString());
                            VirtualCdrom dc = (VirtualCdrom)dev;
                            device.Add("Controller Key : " + dc.ControllerKey.ToString());
                            deviceList.Add(device);
                        }
                    }
                    break;
                case "VirtualE1000":
                    foreach (VirtualDevice dev in devArray)
                    {
                        if (dev.GetType().Equals(typeof(VirtualE1000)))
                        {
                            device = new Collection<string>();
                            device.Add("Type : VirtualE1000");
                            device.Add("Name : " + dev.DeviceInfo.Label);
                            device.Add("Device Key : " + dev.Key.ToString());
                            VirtualE1000 dc = (VirtualE1000)dev;
                            device.Add("Controller Key : " + dc.ControllerKey.ToString());
                            deviceList.Add(device);
                        }
                    }
                    break;
            }
            return deviceList;
        }


        /// <summary>
        /// Returns the keys of all devices whose runtime type exactly matches the named type; an
        /// unrecognised type yields an empty collection.
        /// </summary>
        public static Collection<int> getDevicesKeys(Connect connObj, ManagedObjectReference vmRef, string type)
        {
            var vmview = (VirtualMachine)connObj.client.GetView(vmRef, null);

            VirtualDevice[] devArray = vmview.Config.Hardware.Device;
            Collection<int> keyList = new Collection<int>();

            switch (type)
            {
                case "VirtualLsiLogicSASController":
                    foreach (VirtualDevice dev in devArray)
                    {
                        if (dev.GetType().Equals(typeof(VirtualLsiLogicSASController)))
                        {
                            keyList.Add(dev.Key);
                        }
                    }
                    break;
                case "VirtualIDEController":
                    foreach (VirtualDevice dev in devArray)
                    {
                        if (dev.GetType().Equals(typeof(VirtualIDEController)))
                        {
                            keyList.Add(dev.Key);
                        }
                    }
                    break;

                case "VirtualDisk":
                    foreach (VirtualDevice dev in devArray)
                    {
                        if (dev.GetType().Equals(typeof(VirtualDisk)))
                        {
                            keyList.Add(dev.Key);
                        }
                    }
                    break;
                case "VirtualCdrom":
                    foreach (VirtualDevice dev in devArray)
                    {
                        if (dev.GetType().Equals(typeof(VirtualCdrom)))
                        {
                            keyList.Add(dev.Key);
                        }
                    }
                    break;
                case "VirtualE1000":
                    foreach (VirtualDevice dev in devArray)
                    {
                        if (dev.GetType().Equals(typeof(VirtualE1000)))
                        {
                            keyList.Add(dev.Key);
                        }
                    }
                    break;
            }
            return keyList;
        }

        /// <summary>
        /// Only the last space-separated word of Name is compared; "Hard disk 2" is reduced to "2".
        /// </summary>
        public static int getVirtualDeviceKey(Connect connObj, ManagedObjectReference vmRef, string type, string Name)
        {
            // A Name without spaces gives one element, so the whole Name is used.
            string[] Names = Name.Split(' ');

            switch (type)
            {
                case "VirtualDisk":
                    foreach (Collection<string> device in getVMDevices(connObj, vmRef, "VirtualDisk"))
                    {
                        foreach (string prop in device)
                        {
                            // The Name entry is the second string; the first entry, "Type : ...",
                            // does not contain "Name".
                            if (prop.Contains("Name"))
                            {
                                // Substring match, so "2" also matches the label "Hard disk 12";
                                // the first device in hardware order that matches wins.
                                if (prop.Contains(Names[Names.Count() - 1].ToString()))
                                {
                                    List<string> proposedDevice = device.ToList<string>();
                                    // The third entry is "Device Key : 2001", and its last word
                                    // gives 2001.
                                    return Convert.ToInt32(proposedDevice[2].Split(' ').Last());
                                }
                                else
                                {
                                    // Leaves only the inner loop, so the search moves on to the
                                    // next device.
                                    break;
                                }

                            }
                        }

                    }
                    break;

                case "VirtualCdrom":
                    foreach (Collection<string> device in getVMDevices(connObj, vmRef, "VirtualCdrom"))
                    {
                        foreach (string prop in device)
                        {
                            if (prop.Contains("Name"))
                            {
                                if (prop.Contains(Names[Names.Count() - 1].ToString()))
                                {
                                    List<string> proposedDevice = device.ToList<string>();
                                    return Convert.ToInt32(proposedDevice[2].Split(' ').Last());
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    break;

                case "VirtualE1000":
                    foreach (Collection<string> device in getVMDevices(connObj, vmRef, "VirtualE1000"))
                    {
                        foreach (string prop in device)
                        {
                            if (prop.Contains("Name"))
                            {
                                if (prop.Contains(Names[Names.Count() - 1].ToString()))
                                {
                                    List<string> proposedDevice = device.ToList<string>();
                                    return Convert.ToInt32(proposedDevice[2].Split(' ').Last());
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }
            // Returns 0 when nothing matches or the type is not one of these three, so controllers
            // are never resolved here.
            return 0;
        }

        public static TaskInfo getTaskInfo( Connect connObj, ManagedObjectReference taskRef)
        {
            // Fetches a fresh Task view on every call, so repeated calls see the task's current
            // state.
            return ((Task)connObj.client.GetView(taskRef, null)).Info;
        }

        public static Collection<Collection<string>> getAnnotations(Connect connObj, ManagedObjectReference objRef)
        {
            // dynamic lets any view type be used, as long as it exposes Value and AvailableField
            // at run time.
            dynamic moView = connObj.client.GetView(objRef, null);
            var moValue = moView.Value;
            CustomFieldDef[] availFields = moView.AvailableField;
            Collection<Collection<string>> hashProps = new Collection<Collection<string>>();

            foreach (var prop in moValue)
            {
                // Looks up the field name for each value by key; First throws
                // InvalidOperationException when no definition has that key.
                string propName = availFields.Where(x => x.Key == prop.Key).Select(x => x.Name).First();
                var annotation = new Collection<string>();
                annotation.Add(propName);
                // prop.Value is added as a string, giving pairs of [field name, value].
                annotation.Add(prop.Value);
                hashProps.Add(annotation);
            }
            return hashProps;
        }
    }
}
