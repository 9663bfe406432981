/*
 * Wraps calls to the vSphere web service, made through the VimApi25 proxy, for listing virtual
 * machines, reading their devices, datastores and annotations, and polling tasks. A Connect
 * instance is built first: its constructor fetches the service content, and Login then opens a
 * session on the same proxy, whose cookie container carries the session to later calls. Every
 * static helper reads data through the property collector. getProperties, getVMInfo and
 * getObjectInfo each build a one-object PropertyFilterSpec and call RetrieveProperties, and the
 * other helpers reshape those results into string rows, integer keys or device objects.
 * getVirtualDeviceKey parses the text rows that getVMDevices builds, so the two depend on the same
 * row layout.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using VimApi25;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Classes {
   
    /// <summary>
    /// Holds no state of its own; every member reaches the server only through the proxy and
    /// service content kept on the Connect passed in.
    /// </summary>
    public static class VMwareSVC {
        /// <summary>
        /// Grab VMid from the VM list object from picker
        /// 
        /// </summary>
        /// <param name="encodedVM">String Encoded VM ID</param>
        /// <returns>Just the VMID</returns>
        public static string getVMidFromCustomString(string encodedVM) {
            // Null and empty input both give an empty string; the string == operator tolerates
            // null, so the order of the two tests does not matter.
            if (encodedVM == string.Empty || encodedVM == null) {
                return string.Empty;
            }
            var vmId = encodedVM;
            //Check to see if it is in the DisplayMemeber|VMID Format
            if (encodedVM.IndexOf("(", StringComparison.Ordinal) > 0  && encodedVM.IndexOf(")", StringComparison.Ordinal) > 0)
            {
                // The start is one past "(" and the length is the index of ")" minus one minus the
                // index of "(". For "web01 (vm-42)", "(" is at 6 and ")" at 12, so Substring(7, 5)
                // gives "vm-42".
                vmId = encodedVM.Substring(encodedVM.IndexOf("(", StringComparison.Ordinal) + 1,
                    (encodedVM.IndexOf(")", StringComparison.Ordinal) - 1) - (encodedVM.IndexOf("(", StringComparison.Ordinal))).Trim();
            }

            // Runs whether or not brackets were found and removes the prefix wherever it occurs,
            // so "VirtualMachine-vm-42" becomes "vm-42" and a plain "vm-42" passes through
            // unchanged.
            vmId = vmId.Replace("VirtualMachine-", "");
            return vmId;
        }

        /// <summary>
        /// Owns one proxy and its login state. The constructor contacts the server without
        /// authenticating, and Login must be called afterwards to fill session.
        /// </summary>
        public class Connect {
            /// <summary>
            /// Fixed reference to the root ServiceInstance object, the only object
            /// RetrieveServiceContent is asked about.
            /// </summary>
            public ManagedObjectReference svcRef;
            public VimService service;
            /// <summary>
            /// Service content whose sessionManager is used by Login and whose propertyCollector is
            /// used by getTaskInfo, getVMInfo and getObjectInfo.
            /// </summary>
            public ServiceContent sic;
            /// <summary>
            /// Stays null until Login succeeds.
            /// </summary>
            public UserSession session;
            public string strUrl;
            /// <summary>
            /// The credentials are kept only so that Login can send them later.
            /// </summary>
            private string strUser;
            private string strPassword;

            /// <summary>
            /// Constructor for ServiceConnect
            /// </summary>
            /// <param name="url">URL to VMware</param>
            /// <param name="user">vCenter user name</param>
            /// <param name="pwd">Current Password</param>
            public Connect(string url, string user, string pwd) {

                strUrl = url;
                strUser = user;
                strPassword = pwd;
                // The callback is process-wide. It replaces the handler for every HTTPS request
                // made through ServicePointManager in the application domain, and each new Connect
                // assigns it again.
                ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;

                svcRef = new ManagedObjectReference {
                    type = "ServiceInstance",
                    Value = "ServiceInstance"
                };

                // A fresh CookieContainer per Connect lets the session cookie returned by Login be
                // sent with every later call on this proxy, and keeps it separate from other
                // Connect instances.
                service = new VimService {Url=strUrl,CookieContainer = new CookieContainer() };

                try
                {
                    // This is the first round trip, so a bad URL, a network failure or a refused
                    // certificate surfaces here as an exception from the constructor.
                    sic = service.RetrieveServiceContent(svcRef);
                } catch (Exception e) {

                    // The caught exception is rethrown unchanged in type, so the caller never
                    // receives a half-built Connect.
                    throw e;
                }
                


            }

            /// <summary>
            /// Accepts a server certificate only when the framework reports no policy error; a name
            /// mismatch, an untrusted chain or a missing certificate makes the TLS handshake fail.
            /// </summary>
            private static bool ValidateServerCertificate(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
            {
                // Any non-zero SslPolicyErrors flag, alone or combined with others, gives false.
                return sslPolicyErrors == SslPolicyErrors.None;
            }

            /// <summary>
            /// Depends on sic from the constructor for the sessionManager reference. The null
            /// fourth argument is the locale, so the server's default is used.
            /// </summary>
            public void Login() {
                try {
                    // The returned UserSession replaces any earlier one, and the login cookie
                    // lands in the proxy's container.
                    session = service.Login(sic.sessionManager, strUser, strPassword, null);
                }
                catch (Exception e)
                {
                    throw e;
                }
                    
            }
        }

        /// <summary>
        /// Gets list of VM's 
        /// </summary>
        /// <param name="connObj">VMware Connection Object</param>
        /// <param name="locRef">VMware "Location" record</param>
        /// <param name="recursive">Run throw every data center in the root (expensive)</param>
        /// <param name="isTemplate">Is this to select a VM or Template (true)</param>
        /// <param name="filter">Supported by the "runTime:powerState so, All,PoweredOn, Suspended, PoweredOff</param>
        /// <returns>Collection of collections of strings that contains Name then VMid</returns>
        public static Collection<Collection<string>> getVMList(Connect connObj, ManagedObjectReference locRef, bool recursive, bool isTemplate, string filter = "All") {


            // Each entry is a two-item collection, the display name first and the child
            // reference's Value second.
            Collection<Collection<string>> retVal =new Collection<Collection<string>>();
            //Get the children in the parent
            var children = (ManagedObjectReference[])getObjectProperty(connObj, locRef, "childEntity");
           
            // childEntity is read from locRef through getObjectProperty. If the object has no such
            // property, the cast yields null and reading Length throws.
            for (var x = 0; x < children.Length; x++)
            {
                //Add all of the VM to the list
                if (children[x].type == "VirtualMachine")
                {
                    // pTest[0] holds the configured name and pTest[1] the template flag, in the
                    // order requested, whatever order the server returns them in.
                    var pTest = getProperties(connObj, children[x],new [] {"config.name" ,"config.template"});
                    // The reference is rebuilt from the child's Value after it passes through
                    // getVMidFromCustomString; a plain id such as "vm-42" comes out unchanged.
                    var tempMoRef = new ManagedObjectReference {
                        type = "VirtualMachine",
                        Value = getVMidFromCustomString(children[x].Value)
                    };

                    // The summary costs a further round trip for each VM. The "as" cast gives null
                    // when the property is unset, and then only filter "All" lets the VM through.
                    var vSummary = getObjectProperty(connObj, tempMoRef, "summary") as VirtualMachineSummary;

                    // Both branches apply the same power-state test and differ only in whether
                    // templates are kept or skipped.
                    if (isTemplate) {
                        // The power state enum is turned into text and compared with == against
                        // filter, which is ordinal and case-sensitive, so filter must match that
                        // text exactly unless it is "All".
                        if ((vSummary != null && vSummary.runtime != null && vSummary.runtime.powerState.ToString() == filter) || (filter == "All")) {

                            // The flag is turned into text, lowercased and parsed, so "True"
                            // becomes true. A VM whose template flag is unset makes ToString throw
                            // on null.
                            if (!Boolean.Parse(pTest[1].ToString().ToLower().Trim()))
                                continue;

                            // The stored id is the child's original Value, not the stripped value
                            // used for the summary lookup.
                            retVal.Add(new Collection<string> { pTest[0].ToString(), children[x].Value.ToString() });

                        }
                         
                    }
                    else {
                        if ((vSummary != null && vSummary.runtime != null && vSummary.runtime.powerState.ToString() == filter) || (filter == "All")) {

                            // The inverse of the template branch: only VMs whose flag parses to
                            // false are added.
                            if (!Boolean.Parse(pTest[1].ToString().ToLower().Trim()))
                                retVal.Add(new Collection<string> { pTest[0].ToString(), children[x].Value.ToString()});

                        }
                    }
                    
                }
                else if (recursive == true && children[x].type == "Folder")
                {
                    // Only children of type "Folder" are followed, and nested calls always pass
                    // "All", so the power-state filter applies only to VMs directly under locRef.
                    foreach (Collection<string> vm in getVMList(connObj,
                                                      children[x],
                                                      recursive, isTemplate,"All")) {
                       
                        // Results from deeper folders are appended after the VMs already collected
                        // at this level, in child order.
                        retVal.Add(vm);
                    }
                        
                }

            }

            return retVal;
        }

        /// <summary>
        /// Reads the VM's full device list in one call and returns the device whose runtime type is
        /// exactly VirtualE1000 and whose key equals key.
        /// </summary>
        public static VirtualE1000 getVMVirtualEthernetDevice(Connect connObj, ManagedObjectReference vmRef, int key) {
           

            // Get the virtual devices configured on the VM.
            var vDevices = getVMInfo(connObj, vmRef,new string[] { "config.hardware.device" });
                     
                        // Only the first ObjectContent is used because the filter names a single
                        // object. propSet[0] is the only requested path, and an empty result makes
                        // the indexing throw.
                        var tempReference = ((ObjectContent[])vDevices)[0];
                        var virtualDevices = ((VirtualDevice[])tempReference.propSet[0].val);

            // When no device matches, this freshly constructed VirtualE1000 with default fields is
            // returned, not null.
            var eth_nic = new VirtualE1000();
                        foreach (var vDevice in virtualDevices) {
                            // GetType().Equals needs an exact type match, so instances of derived
                            // types are not picked up.
                            if (vDevice.GetType().Equals(typeof(VirtualE1000)) && ((VirtualE1000)vDevice).key == key) {
                                eth_nic = ((VirtualE1000)vDevice);
                                break;
                            } 
                        }
                    return eth_nic;
               
        }

        /// <summary>
        /// Same lookup as the Ethernet helper, for a CD-ROM with the given device key.
        /// </summary>
        public static VirtualCdrom getVMvirtualCdRom(Connect connObj, ManagedObjectReference vmRef , int key) {
           
            // Get the virtual devices configured on the VM.
            var vDevices = getVMInfo(connObj, vmRef, new[] { "config.hardware.device" }); 

            var tempReference = ((ObjectContent[])vDevices)[0];
            var virtualDevices = ((VirtualDevice[])tempReference.propSet[0].val);

            // Returned with default fields when no CD-ROM carries the key.
            var theCdRom = new VirtualCdrom();
            foreach (var vDevice in virtualDevices)
            {
                if (vDevice.GetType().Equals(typeof(VirtualCdrom)) && ((VirtualCdrom)vDevice).key == key)
                {
                    theCdRom = ((VirtualCdrom)vDevice);
                    break;
                }
            }
         return theCdRom;
        }

        /// <summary>
        /// Resolves one of the VM's datastores by its name and gives back that datastore's
        /// reference, or null.
        /// </summary>
        public static ManagedObjectReference getVMDatastore(Connect connObj, ManagedObjectReference vmRef, string name) {

            var vmInfo = getVMInfo(connObj, vmRef,new string[] { "datastore" });
                           var tempReference = ((ObjectContent[])vmInfo)[0];
                        var arrDataStores =
                            ((ManagedObjectReference[])tempReference.propSet[0].val);

                        // Each datastore's name is fetched in its own round trip, and the first
                        // exact, case-sensitive match ends the search.
                        foreach (var ds in arrDataStores) {
                            if (getProperties(connObj, ds, new []{"name"})[0].Equals(name))
                                return ds;
                        }
                    
                
            // Reached when the VM has no datastore with that name.
            return null;
        }

        /// <summary>
        /// Same lookup as the CD-ROM helper, for a virtual disk with the given device key.
        /// </summary>
        public static VirtualDisk getVMvirtualDisk(Connect connObj, ManagedObjectReference vmRef, int key) {
            // Get the virtual devices configured on the VM.
            var vDevices = getVMInfo(connObj, vmRef, new[] { "config.hardware.device" });

            var tempReference = ((ObjectContent[])vDevices)[0];
            var virtualDevices = ((VirtualDevice[])tempReference.propSet[0].val);

            // Returned with default fields when no disk carries the key.
            var theVirtualDisk = new VirtualDisk();
            foreach (var vDevice in virtualDevices)
            {
                if (vDevice.GetType().Equals(typeof(VirtualDisk)) && ((VirtualDisk)vDevice).key == key)
                {
                    theVirtualDisk = ((VirtualDisk)vDevice);
                    break;
                }
            }
            return theVirtualDisk;
        }

        /// <summary>
        /// Builds one row of "Label : value" strings for each device whose exact type matches the
        /// type argument. A type outside the five handled cases gives an empty collection.
        /// </summary>
        public static Collection<Collection<string>> getVMDevices(Connect connObj, ManagedObjectReference vmRef, string type) {
                // Get the virtual devices configured on the VM.
                var vDevices = getVMInfo(connObj, vmRef,new string[] { "config.hardware.device" });
                 var cSpecs =  new Collection<Collection<string>>();
                var cSpec = new Collection<string>();
                     
                        var tempReference = ((ObjectContent[])vDevices)[0];
                        var ds = ((VirtualDevice[])tempReference.propSet[0].val);

                                foreach (var vDevice in ds) {
                                    // In every case the row's item at index 2 is a key line
                                    // ("Controller Key" for controllers, "Device Key" for disks,
                                    // CD-ROMs and NICs), and getVirtualDeviceKey parses that
                                    // position.
                                    switch (type) {
                                        case "VirtualLsiLogicSASController":
                                            if (vDevice.GetType().Equals(typeof(VirtualLsiLogicSASController))) {
                                                cSpec = new Collection<string>();
                                                cSpec.Add("Type : VirtualLsiLogicSASController");
                                                cSpec.Add("Name : " + vDevice.deviceInfo.label);
                                                cSpec.Add("Controller Key : " + vDevice.key);
                                                var sasController = (VirtualLsiLogicSASController)vDevice;
                                                var devcount = 0;
                                                // A controller with nothing attached has a null
                                                // device array, so the count stays 0 and no id line
                                                // is added.
                                                if (sasController.device != null) {
                                                    devcount = sasController.device.Count();
                                                }
                                                cSpec.Add("Number of Devices assigned : " + devcount);
                                                // The free-slot figure is 30 minus the attached
                                                // count, so 3 attached devices read "27 Hard Disk
                                                // slots available".
                                                cSpec.Add("Resources availability : " + (30 - devcount) + " Hard Disk slots available");

                                                if (devcount > 0) {
                                                    var dev = string.Empty;
                                                    foreach (var sasKeys in sasController.device) {
                                                        // Keys are joined with a space after each one, so
                                                        // keys 2000 and 2001 give "2000 2001 ".
                                                        dev = dev + sasKeys + " ";
                                                    }
                                                    cSpec.Add("Controlled devices Ids : " + dev);
                                                }

                                                cSpecs.Add(cSpec);

                                            }
                                            break;
                                        case "VirtualIDEController":
                                            if (vDevice.GetType().Equals(typeof(VirtualIDEController))) {
                                                cSpec = new Collection<string>();
                                                cSpec.Add("Type : VirtualIDEController");
                                                cSpec.Add("Name : " + vDevice.deviceInfo.label);
                                                cSpec.Add("Controller Key : " + vDevice.key);
                                                var IDEController = (VirtualIDEController)vDevice;
                                                var devcount = 0;
                                                if (IDEController.device != null) {
                                                    devcount = IDEController.device.Count();
                                                }
                                                cSpec.Add("Number of Devices assigned : " + devcount);
                                                // The free-slot figure here is 2 minus the attached
                                                // count, so one attached device reads "1 CDRom slots
                                                // available".
                                                cSpec.Add("Resources availability : " + (2 - devcount) + " CDRom slots available");
                                                if (devcount > 0) {
                                                    var dev = string.Empty;
                                                    foreach (var sasKeys in IDEController.device) {
                                                        dev = dev + sasKeys + " ";
                                                    }
                                                    cSpec.Add("Controlled devices Ids : " + dev);
                                                }

                                                cSpecs.Add(cSpec);

                                            }
                                            break;
                                        case "VirtualDisk":
                                            if (vDevice.GetType().Equals(typeof(VirtualDisk))) {
                                                cSpec = new Collection<string>();
                                                cSpec.Add("Type : VirtualDisk");
                                                cSpec.Add("Name : " + vDevice.deviceInfo.label);
                                                cSpec.Add("Device Key : " + vDevice.key);
                                                var hdd = (VirtualDisk)vDevice;
                                                // Capacity is written in KB as stored on the device,
                                                // with no unit conversion.
                                                cSpec.Add("Capacity : " + hdd.capacityInKB);
                                                cSpec.Add("Controller Key : " + hdd.controllerKey);

                                                cSpecs.Add(cSpec);

                                            }
                                            break;
                                        case "VirtualCdrom":
                                            if (vDevice.GetType().Equals(typeof(VirtualCdrom)))
                                            {
                                                cSpec = new Collection<string>();
                                                cSpec.Add("Type : VirtualCdrom");
                                                cSpec.Add("Name : " + vDevice.deviceInfo.label);
                                                cSpec.Add("Device Key : " + vDevice.key);
                                                var cdrom = (VirtualCdrom)vDevice;
                                                cSpec.Add("Controller Key : " + cdrom.controllerKey);
                                               

                                                cSpecs.Add(cSpec);

                                            }
                                            break;
                                        case "VirtualE1000":
                                            if (vDevice.GetType().Equals(typeof(VirtualE1000))) {
                                                cSpec = new Collection<string>();
                                                cSpec.Add("Type : VirtualE1000");
                                                cSpec.Add("Name : " + vDevice.deviceInfo.label);
                                                cSpec.Add("Device Key : " + vDevice.key);
                                                
                                                var nic = (VirtualE1000)vDevice;

                                                cSpec.Add("Controller Key : " + nic.controllerKey);

                                                cSpecs.Add(cSpec);

                                            }
                                            break;
                                    }

                                }
                            
                        
                    
                return cSpecs;
            }

        /// <summary>
        /// Returns only the integer keys of devices whose runtime type exactly equals the named
        /// one, in device-list order. An unhandled type name gives an empty collection.
        /// </summary>
        public static Collection<int> getDevicesKeys(Connect connObj, ManagedObjectReference vmRef, string type) {
            // Get the virtual devices configured on the VM.
            var vDevices = getVMInfo(connObj, vmRef, new string[] { "config.hardware.device" });

            var cSpecs = new Collection<int>();


            var tempReference = ((ObjectContent[])vDevices)[0];
            var ds = ((VirtualDevice[])tempReference.propSet[0].val);


                                foreach (var vDevice in ds) {
                                    switch (type) {
                                        case "VirtualLsiLogicSASController":
                                            if (vDevice.GetType().Equals(typeof(VirtualLsiLogicSASController))) {
                                                cSpecs.Add((int)vDevice.key);
                                            }
                                            break;
                                        case "VirtualIDEController":
                                            if (vDevice.GetType().Equals(typeof(VirtualIDEController))) {
                                                cSpecs.Add((int)vDevice.key);
                                            }
                                            break;
                                        case "VirtualDisk":
                                            if (vDevice.GetType().Equals(typeof(VirtualDisk))) {
                                                cSpecs.Add((int)vDevice.key);
                                            }
                                            break;
                                        case "VirtualCdrom":
                                            if (vDevice.GetType().Equals(typeof(VirtualCdrom))) {
                                                cSpecs.Add((int)vDevice.key);
                                            }
                                            break;
                                        case "VirtualE1000":
                                            if (vDevice.GetType().Equals(typeof(VirtualE1000))) {
                                                cSpecs.Add((int)vDevice.key);
                                            }
                                            break;
                                    }

                                }
                            
                        
                    
                return cSpecs;
            }

        /// <summary>
        /// Maps a device label to its key by reusing the text rows from getVMDevices. It handles
        /// only disks, CD-ROMs and E1000 NICs.
        /// </summary>
        public static int getVirtualDeviceKey(Connect connObj, ManagedObjectReference vmRef, string type, string name) {
            // Only the last space-separated word of name is matched, so "Hard disk 2" searches for
            // "2". A null name throws here.
            var namePortion = name.Split(' ');
            var cSpecs = new Collection<Collection<string>>();
            switch (type) {
                case "VirtualDisk":
                    cSpecs = getVMDevices(connObj, vmRef, "VirtualDisk");
                    foreach (var cSpec in cSpecs) {
                        foreach (var item in cSpec) {
                            if (item.Contains("Name")) {
                                // The match is a substring test on the Name line, so "2" also
                                // matches a label such as "Hard disk 12" if that row comes first.
                                if (item.Contains(namePortion[namePortion.Count() - 1].ToString())) {
                                    // Item 2 is the "Device Key : n" line, and its last word is
                                    // parsed, so "Device Key : 2001" gives 2001.
                                    return Convert.ToInt32((cSpec.ToList()[2].Split(' ')).Last());
                                }
                                // Only the first line containing "Name" in each row is examined
                                // before moving on to the next row.
                                break;
                            }
                        }
                    }
                    break;
                case "VirtualCdrom":
                    cSpecs = getVMDevices(connObj, vmRef, "VirtualCdrom");
                    foreach (var cSpec in cSpecs) {
                        foreach (var item in cSpec) {
                            if (item.Contains("Name")) {
                                if (item.Contains(namePortion[namePortion.Count() - 1].ToString())) {
                                    return Convert.ToInt32((cSpec.ToList()[2].Split(' ')).Last());
                                }
                                break;
                            }
                        }
                    }
                    break;
                case "VirtualE1000":
                    cSpecs = getVMDevices(connObj, vmRef, "VirtualE1000");
                    foreach (var cSpec in cSpecs)
                    {
                        foreach (var item in cSpec)
                        {
                            if (item.Contains("Name"))
                            {
                                if (item.Contains(namePortion[namePortion.Count() - 1].ToString()))
                                {
                                    return Convert.ToInt32((cSpec.ToList()[2].Split(' ')).Last());
                                }
                                break;
                            }
                        }
                    }
                    break;
            }


            // 0 is returned when the type is not handled or when no label matches.
            return 0;
        }

        /// <summary>
        /// Get status of active task within VMware
        /// </summary>
        /// <param name="connObj">VMware Connection Object</param>
        /// <param name="taskRef">VMware "Task" record</param>
        /// <returns>Task information</returns>
        public static TaskInfo getTaskInfo(Connect connObj, ManagedObjectReference taskRef) {
            // Reads only the task's "info" property and returns the value of the first property of
            // the first object. The cast throws if the server returns something other than
            // TaskInfo.
            return (TaskInfo)connObj.service.RetrieveProperties(
                connObj.sic.propertyCollector, 
                new []{new PropertyFilterSpec {
                    objectSet = new []{new ObjectSpec {
                        obj = taskRef
                    }},
                    propSet = new []{new PropertySpec {
                        // allSpecified must be true so that the serializer sends the explicit all
                        // = false; the server then returns only the paths in pathSet.
                        all = false, allSpecified =true,
                        type = "Task", pathSet = new string[] {"info"}
                    }}
                }})[0].propSet[0].val;
        }

        /// <summary>
        /// Properties retrieval 
        /// </summary>
        /// <param name="connObj">VMware Connection Object</param>
        /// <param name="moRef">VMware "Object" record</param>
        /// <param name="properties">propery list to be loaded </param>
        /// <returns> object array of properties</returns>
        public static object[] getProperties(Connect connObj, ManagedObjectReference moRef,string[] properties) {
                // The property type is taken from moRef.type, so the reference's type must name
                // the object's real managed type for the paths to resolve.
                var pSpec = new PropertySpec {
                    type = moRef.type, pathSet = properties
                };

                var oSpec = new ObjectSpec {
                    obj = moRef
                };
                var pfSpec = new PropertyFilterSpec {
                    propSet = new[] { pSpec }, objectSet = new[] { oSpec }
                };
                var moRef1 = new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" };
                // Each call fetches the service content again and uses that propertyCollector, so
                // every property read costs two round trips.
                var serviceContent = connObj.service.RetrieveServiceContent(moRef1);

                ObjectContent[] ocs;
                    ocs = connObj.service.RetrieveProperties(serviceContent.propertyCollector, new[] { pfSpec });


                // The result lines up with properties by index. A path the server does not return,
                // such as an unset property, leaves null in its slot.
                var objPropArray = new object[properties.Length];

                if (ocs != null)
                {
                    for (var o = 0; o < ocs.Length; o++)
                    {
                        var dps = ocs[o].propSet;
                        if (dps != null)
                        {
                            for (var i = 0; i < dps.Length; i++)
                            {
                                var dp = dps[i];
                                for (var p = 0; p < objPropArray.Length; p++)
                                {
                                    // There is no break, so a path listed twice in properties
                                    // receives the same value in both slots.
                                    if (properties[p].Equals(dp.name))
                                    {
                                        objPropArray[p] = dp.val;
                                    }

                                }
                            }
                        }
                    }
                }
                return objPropArray;
            }

        /// <summary>
        /// Single-property shortcut over getProperties; gives null when the property is unset.
        /// </summary>
        public static Object getObjectProperty(Connect connObj, ManagedObjectReference moRef, string propertyName) {
            return getProperties(connObj, moRef,new []{ propertyName })[0];
        }

        /// <summary>
        /// Get specific properties for a VM
        /// </summary>
        /// <param name="connObj">VMware Connection Object</param>
        /// <param name="vmMoRef">VMware "vm" record</param>
        /// <param name="propSpecs">Specific properties </param>
        /// <returns>Requested properties</returns>
        public static ObjectContent[] getVMInfo(Connect connObj, ManagedObjectReference vmMoRef,string[] propSpecs) {
            // The property type is fixed to VirtualMachine, so vmMoRef must refer to a virtual
            // machine.
            var vmPropSpec = new PropertySpec {
                type = "VirtualMachine"
            };
            // A null propSpecs loads the default set below; a non-null array, even an empty one,
            // is sent as given.
            if (propSpecs != null) {
                vmPropSpec.pathSet = propSpecs;
            } else {
                //Load all relevant properties.
                vmPropSpec.pathSet = new[]{
                                  "name"
                                , "config.guestFullName"
                                , "config.hardware.memoryMB"
                                , "config.hardware.numCPU"
                                , "guest.toolsStatus"
                                , "guestHeartbeatStatus"
                                , "guest.ipAddress"
                                , "guest.hostName"
                                , "runtime.powerState"
                                , "summary.quickStats.overallCpuUsage"
                                , "summary.quickStats.hostMemoryUsage"
                                , "summary.quickStats.guestMemoryUsage"
                                };

            }
            // An empty selectSet means no traversal, so only properties of vmMoRef itself are
            // returned.
            var oSpec = new ObjectSpec {
                obj = vmMoRef, selectSet = new SelectionSpec[] { }
            };
            var pfSpec = new PropertyFilterSpec {
                propSet = new[] { vmPropSpec }, 
                objectSet = new[] {oSpec}
            };

            // Uses the collector cached on connObj.sic during construction, unlike getProperties.
            return connObj.service.RetrieveProperties(connObj.sic.propertyCollector, new[]{pfSpec});
        }

        /// <summary>
        /// Get specific properties for an object
        /// </summary>
        /// <param name="connObj">VMware Connection Object</param>
        /// <param name="objMoRef">VMware "object" record</param>
        /// <param name="objectType">object type to lookup</param>
        /// <param name="propSpecs">Specific properties </param>
        /// <returns>Requested properties</returns>
        public static ObjectContent[] getObjectInfo(Connect connObj, ManagedObjectReference objMoRef, string objectType, string[] propSpecs) {
            // Same request as getVMInfo, but the caller supplies the managed type and the paths,
            // with no default list.
            var vmPropSpec = new PropertySpec {
                type = objectType,
                pathSet = propSpecs
            };
            var oSpec = new ObjectSpec {
                obj = objMoRef, selectSet = new SelectionSpec[] { }
            };
            var pfSpec = new PropertyFilterSpec {
                propSet = new[] { vmPropSpec }, 
                objectSet = new[] {oSpec}
            };
            return connObj.service.RetrieveProperties(connObj.sic.propertyCollector, new[]{pfSpec});
        }

        /// <summary>
        /// Get the annotations in a object
        /// </summary>
        /// <param name="connObj">VMware Connection Object</param>
        /// <param name="vmRef">VMware "vm" record</param>
        /// <param name="objectType">object type to lookup</param>
        /// <returns>Collection of annotation Name Value pairs starting with its "num. name | value | fieldId"</returns>
        public static Collection<Collection<string>> getObjectAnnotations(Connect connObj, ManagedObjectReference vmRef, string objectType) {

            // Requests both custom field definitions and values in one call. The server may return
            // them in either order, so they are told apart by name below.
            var vPropertySets = getObjectInfo(connObj, vmRef, objectType, new[] { "value", "availableField" });

            var retval = new Collection<Collection<string>>();



            var returnObject = ((ObjectContent[])vPropertySets)[0];
            DynamicProperty aDefinitions = returnObject.propSet[0];
            DynamicProperty aValues;

            // The lowercased name is compared so that the check does not depend on the name's
            // case. If only one of the two properties came back, reading propSet[1] throws.
            if (aDefinitions.name.ToLower() == "availablefield") {
                aValues = returnObject.propSet[1];
            }
            else {
                aDefinitions = returnObject.propSet[1];
                aValues = returnObject.propSet[0];

            }

            foreach (var definitions in (CustomFieldDef[])(aDefinitions.val)) {
                // Each definition starts a row of three items: its name, an empty value and its
                // key as text.
                retval.Add(new Collection<string> {definitions.name , "" , definitions.key.ToString()});
                    }
            // The foreach cast turns each value into CustomFieldStringValue and throws if an
            // element is another value type.
            foreach (CustomFieldStringValue values in (CustomFieldValue[])(aValues.val)) {
                foreach (var aValue in retval) {
                    // A row still holding three items has not been filled yet. Filling it removes
                    // the key, so a row is set only once. Definition {Owner, 101} plus value {101,
                    // "ops"} becomes ["Owner", "ops"].
                    if (aValue.Count == 3)  {//testing to see if the line is resolved
                        if (values.key.ToString() == aValue[2]) {
                            aValue[1] = values.value.ToString();
                            aValue.RemoveAt(2);
                            break;
                        }
                    }
                    }
                }

            // Definitions with no value keep three items, with an empty value and their key.
            return retval;
        }

        /// <summary>
        /// Get the VM annotations
        /// </summary>
        /// <param name="connObj">VMware Connection Object</param>
        /// <param name="vmRef">VMware "vm" record</param>
        /// <returns>Collection of annotation Name Value pairs starting with its "num. name | value"</returns>
        public static Collection<Collection<string>> getVMannotations(Connect connObj, ManagedObjectReference vmRef) {

            // Same pairing as getObjectAnnotations, except that the lookup goes through getVMInfo,
            // so the type is fixed to VirtualMachine.
            var vPropertySets = getVMInfo(connObj, vmRef, new [] {"value","availableField"} );

            var retval = new Collection<Collection<string>>();



            var returnObject = ((ObjectContent[])vPropertySets)[0];
            DynamicProperty aDefinitions = returnObject.propSet[0];
            DynamicProperty aValues;

            // The two properties may come back in either order, so the one named availableField is
            // taken as the definitions.
            if (aDefinitions.name.ToLower() == "availablefield") {
                aValues = returnObject.propSet[1];
            }
            else {
                aDefinitions = returnObject.propSet[1];
                aValues = returnObject.propSet[0];

            }

            foreach (var definitions in (CustomFieldDef[])(aDefinitions.val)) {
                retval.Add(new Collection<string> {definitions.name , "" , definitions.key.ToString()});
                    }
            foreach (CustomFieldStringValue values in (CustomFieldValue[])(aValues.val)) {
                foreach (var aValue in retval) {
                    // Only rows still holding their key are matched. Filling one drops the key, so
                    // a resolved row has two items and an unmatched one keeps three.
                    if (aValue.Count == 3) { //testing to see if the line is resolved
                        if (values.key.ToString() == aValue[2]) {
                            aValue[1] = values.value.ToString();
                            aValue.RemoveAt(2);
                            break;
                        }
                    }
                    }
                }

            return retval;
        }

    }

    /// <summary>
    /// Thin holder that lets one Connect be passed around as a single object.
    /// </summary>
    public class Connection {
        /// <summary>
        /// Set by the constructor to the given instance; a null argument is stored as null.
        /// </summary>
        public VMwareSVC.Connect vSVCConnection;

        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="vSVCsession">Current VMware session</param>
        public Connection(VMwareSVC.Connect vSVCsession) {

            vSVCConnection = vSVCsession;
        }
    }
}
