/*
 * Reads VMware inventory data through the VIM API property collector, using the service proxy and
 * service content held in a VMWareConnect. GetProperties is the core lookup: GetObjectProperty and
 * GetVMList build on it, and GetVMextraInfo walks the inventory with it. GetVMInfo and
 * GetObjectInfo return raw ObjectContent, which the two annotation readers reshape into name/value
 * pairs. Every public method catches its own exceptions and logs them under the method name.
 * Depending on the method, the caller gets null, an empty collection or a partly filled
 * collection.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.CompatibilityService.Models;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Services.Virtualization
{
    public class VMWareSdkService : IVMWareSdkService
    {
        /// <summary>
        /// NLog logger for this class, created once in the constructor and used by every catch
        /// block.
        /// </summary>
        private readonly ILogger _logger;

        public VMWareSdkService()
        {
            _logger = LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Returns one [name, managed object value] pair per virtual machine found under locRef.
        /// Because ret is created outside the try, an exception part-way through returns the pairs
        /// collected so far.
        /// </summary>
        public Collection<Collection<string>> GetVMList(VMWareConnect connObj, VimApi25.ManagedObjectReference locRef, bool? recursive, bool? isTemplate)
        {
            Collection<Collection<string>> ret = new Collection<Collection<string>>();
            try
            {
                // Reads childEntity, the array of references to the folder's direct children. The
                // loop below dispatches on each child's type string.
                VimApi25.ManagedObjectReference[] cynotec = (VimApi25.ManagedObjectReference[])GetObjectProperty(connObj, locRef, "childEntity");

                for (int i = 0; i < cynotec.Length; i++)
                {
                    if (cynotec[i].type == "VirtualMachine")
                    {
                        // Asks for config.name and config.template together. GetProperties returns
                        // them in that order, so index 0 is the name and index 1 is the template
                        // flag.
                        var properties = GetProperties(connObj, cynotec[i], new string[] { "config.name", "config.template" });

                        // Only whether isTemplate is null is tested: with any value, only
                        // templates are kept, and with null, only non-template machines are kept.
                        if (isTemplate != null)
                        {
                            if (bool.Parse(properties[1].ToString().ToLower().Trim()) == true)
                                ret.Add(new Collection<string> { properties[0].ToString(), cynotec[i].Value.ToString() });
                        }
                        else
                        {
                            if (bool.Parse(properties[1].ToString().ToLower().Trim()) == false)
                                ret.Add(new Collection<string> { properties[0].ToString(), cynotec[i].Value.ToString() });
                        }
                    }
                    else if (recursive != null)
                    {
                        if (cynotec[i].type == "Folder")
                        {
                            // The recursive call passes the same flags and appends its pairs to
                            // this level's results.
                            foreach (var item in GetVMList(connObj, cynotec[i], recursive, isTemplate))
                                ret.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetVMListSdk()");
            }
            return ret;
        }

        /// <summary>
        /// Asks the cached property collector for the Task's info property alone, then takes the
        /// first returned object's first property as TaskInfo. Returns null after logging if the
        /// call or the indexing fails.
        /// </summary>
        public VimApi25.TaskInfo GetTaskInfo(VMWareConnect connObj, VimApi25.ManagedObjectReference taskRef)
        {
            try
            {
                return (VimApi25.TaskInfo)connObj.service.RetrieveProperties(connObj.sic.propertyCollector, new VimApi25.PropertyFilterSpec[]
                        {    new VimApi25.PropertyFilterSpec{ objectSet = new VimApi25.ObjectSpec[]
                                {  new VimApi25.ObjectSpec{ obj = taskRef } },
                                    propSet = new VimApi25.PropertySpec[]
                                {  new VimApi25.PropertySpec{ all = false, allSpecified = true, type = "Task", pathSet = new string[] { "info" } }, }}})[0].propSet[0].val;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetTaskInfo()");
                return null;
            }
        }

        /// <summary>
        /// Returns an array aligned with the properties argument, so ret[i] holds the value for
        /// properties[i]. A property the server does not return stays null. On any failure it
        /// returns null, so callers that index the result directly will throw.
        /// </summary>
        public object[] GetProperties(VMWareConnect connObj, VimApi25.ManagedObjectReference moRef, string[] properties)
        {
            try
            {
                VimApi25.PropertySpec propSpec = new VimApi25.PropertySpec();
                propSpec.type = moRef.type;
                propSpec.pathSet = properties;
                VimApi25.ObjectSpec objSpec = new VimApi25.ObjectSpec();
                objSpec.obj = moRef;
                VimApi25.PropertyFilterSpec propFilterSpec = new VimApi25.PropertyFilterSpec();
                propFilterSpec.propSet = new VimApi25.PropertySpec[] { propSpec };
                propFilterSpec.objectSet = new VimApi25.ObjectSpec[] { objSpec };
                VimApi25.ManagedObjectReference sicRef = new VimApi25.ManagedObjectReference();
                sicRef.type = "ServiceInstance";
                sicRef.Value = "ServiceInstance";
                // Fetches a fresh ServiceContent for its property collector instead of using
                // connObj.sic, which costs one extra round trip per call.
                VimApi25.ServiceContent sic = connObj.service.RetrieveServiceContent(sicRef);
                VimApi25.ObjectContent[] objContent = new VimApi25.ObjectContent[20];
                objContent = connObj.service.RetrieveProperties(sic.propertyCollector, new VimApi25.PropertyFilterSpec[] { propFilterSpec });
                object[] ret = new object[properties.Length];
                if (objContent != null)
                {
                    for (int j = 0; j < objContent.Length; j++)
                    {
                        VimApi25.DynamicProperty[] dynaProperty = objContent[j].propSet;
                        if (dynaProperty != null)
                        {
                            for (int k = 0; k < dynaProperty.Length; k++)
                            {
                                VimApi25.DynamicProperty dynaPropertyVar = dynaProperty[k];
                                // Matches each returned property to the request by exact name. If
                                // the same name is requested twice, both slots get the value.
                                for (int i = 0; i < ret.Length; i++)
                                {
                                    if (properties[i].Equals(dynaPropertyVar.name))
                                    {
                                        ret[i] = dynaPropertyVar.val;
                                    }
                                }
                            }
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetProperties()");
                return null;
            }
        }

        public object GetObjectProperty(VMWareConnect connObj, VimApi25.ManagedObjectReference moRef, string propertyName)
        {
            // Single-property shortcut. If GetProperties fails and returns null, the indexing here
            // throws NullReferenceException in the caller's context.
            return GetProperties(connObj, moRef, new string[] { propertyName })[0];
        }

        /// <summary>
        /// Without propSpecs, a fixed set of name, guest, hardware, power-state and quick-stats
        /// paths is requested. The raw ObjectContent array is returned unprocessed, or null after a
        /// logged failure.
        /// </summary>
        public VimApi25.ObjectContent[] GetVMInfo(VMWareConnect connObj, VimApi25.ManagedObjectReference vmMoRef, string[] propSpecs)
        {
            try
            {
                VimApi25.PropertySpec propertySpec = new VimApi25.PropertySpec();
                propertySpec.type = "VirtualMachine";
                if (propSpecs != null)
                {
                    propertySpec.pathSet = propSpecs;
                }
                else
                {
                    propertySpec.pathSet = new string[] { "name", "config.guestFullName", "config.hardware.memoryMB", "config.hardware.numCPU", "guest.toolsStatus",
                                                          "guestHeartbeatStatus", "guest.ipAddress", "guest.hostName", "runtime.powerState", "summary.quickStats.overallCpuUsage",
                                                          "summary.quickStats.hostMemoryUsage", "summary.quickStats.guestMemoryUsage" };
                }
                VimApi25.ObjectSpec objectSpec = new VimApi25.ObjectSpec();
                objectSpec.obj = vmMoRef;
                // An empty selectSet means no traversal, so only the given object's properties
                // come back.
                VimApi25.SelectionSpec[] selectionSpecs = new VimApi25.SelectionSpec[0];
                objectSpec.selectSet = selectionSpecs;
                VimApi25.PropertyFilterSpec propertyFilterSpec = new VimApi25.PropertyFilterSpec();
                VimApi25.PropertySpec[] propertySpecs = new VimApi25.PropertySpec[] { propertySpec };
                propertyFilterSpec.propSet = propertySpecs;
                VimApi25.ObjectSpec[] objectSpecs = new VimApi25.ObjectSpec[] { objectSpec };
                propertyFilterSpec.objectSet = objectSpecs;
                return connObj.service.RetrieveProperties(connObj.sic.propertyCollector, new VimApi25.PropertyFilterSpec[] { propertyFilterSpec });
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetVMInfo()");
                return null;
            }
        }

        /// <summary>
        /// Same request as GetVMInfo, but the caller supplies the managed object type and the
        /// paths, with no default path set.
        /// </summary>
        public VimApi25.ObjectContent[] GetObjectInfo(VMWareConnect connObj, VimApi25.ManagedObjectReference objMoRef, string objectType, string[] propSpecs)
        {
            try
            {
                VimApi25.PropertySpec propertySpec = new VimApi25.PropertySpec();
                propertySpec.type = objectType;
                propertySpec.pathSet = propSpecs;
                VimApi25.ObjectSpec objectSpec = new VimApi25.ObjectSpec();
                objectSpec.obj = objMoRef;
                VimApi25.SelectionSpec[] selectionSpecs = new VimApi25.SelectionSpec[0];
                objectSpec.selectSet = selectionSpecs;
                VimApi25.PropertyFilterSpec propertyFilterSpec = new VimApi25.PropertyFilterSpec();
                VimApi25.PropertySpec[] propertySpecs = new VimApi25.PropertySpec[] { propertySpec };
                propertyFilterSpec.propSet = propertySpecs;
                VimApi25.ObjectSpec[] objectSpecs = new VimApi25.ObjectSpec[] { objectSpec };
                propertyFilterSpec.objectSet = objectSpecs;
                return connObj.service.RetrieveProperties(connObj.sic.propertyCollector, new VimApi25.PropertyFilterSpec[] { propertyFilterSpec });
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetObjectInfo()");
                return null;
            }
        }

        /// <summary>
        /// Builds [field name, value] pairs for the custom fields defined on the object. A field
        /// with no value stays as [name, "", key]. On any failure it returns an empty collection,
        /// not a partial one.
        /// </summary>
        public Collection<Collection<string>> GetObjectAnnotations(VMWareConnect connObj, VimApi25.ManagedObjectReference vmRef, string objectType)
        {
            try
            {
                Collection<Collection<string>> retVal = new Collection<Collection<string>>();
                var returnValue = GetObjectInfo(connObj, vmRef, objectType, new string[] { "value", "availableField" });

                VimApi25.ObjectContent oContent = returnValue[0];

                VimApi25.DynamicProperty availableFieldsProperty = null;
                VimApi25.DynamicProperty valueProperty = null;

                // The server does not promise any order for the two requested properties, so the
                // name of the first one decides which entry holds the field definitions and which
                // holds the values.
                var dynamicProperty = oContent.propSet[0];
                if (dynamicProperty.name.ToLower() == "availablefield")
                {
                    availableFieldsProperty = dynamicProperty;
                    valueProperty = oContent.propSet[1];
                }
                else
                {
                    dynamicProperty = oContent.propSet[1];
                    availableFieldsProperty = dynamicProperty;

                    valueProperty = oContent.propSet[0];
                }



                // First pass creates a three-element entry per field definition, with an empty
                // value slot and the key as text in slot 2.
                foreach (VimApi25.CustomFieldDef field in (VimApi25.CustomFieldDef[])availableFieldsProperty.val)
                    retVal.Add(new Collection<string> { field.name, "", field.key.ToString() });

                // Second pass fills the value into the entry whose key matches. For example,
                // definition "Owner" with key 101 and value "x" for key 101 gives ["Owner", "x"].
                foreach (VimApi25.CustomFieldStringValue v in (VimApi25.CustomFieldValue[])valueProperty.val)
                {
                    foreach (var collection in retVal)
                    {
                        if (collection.Count == 3)
                        {
                            if (v.key.ToString() == collection[2])
                            {
                                collection[1] = v.value.ToString();
                                // Removing the key drops the entry to two elements. The Count == 3
                                // check then skips it, so a second value with the same key cannot
                                // overwrite the first.
                                collection.RemoveAt(2);
                                break;
                            }
                        }
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetObjectAnnotations()");
                return new Collection<Collection<string>>();
            }
        }

        /// <summary>
        /// Returns Datacenter, DatacenterFolder, vCenter and Cluster entries in that order. A
        /// failure stops the method there, logs the error and returns the entries added so far.
        /// </summary>
        public Collection<Collection<string>> GetVMextraInfo(VMWareConnect connObj, VimApi25.ManagedObjectReference vmRef)
        {
            Collection<Collection<string>> retVal = new Collection<Collection<string>>();
            try
            {
                bool datcenterFound = false;
                bool pParentFound = false;
                VimApi25.ManagedObjectReference parentO = new VimApi25.ManagedObjectReference();
                // Climbs parent links from the VM until it reaches an object of type Datacenter. A
                // chain with no datacenter ends in an exception, which the outer catch logs.
                VimApi25.ManagedObjectReference nextParent = (VimApi25.ManagedObjectReference)GetObjectProperty(connObj, vmRef, "parent");
                while (!datcenterFound)
                {
                    if (nextParent.type.ToLower().Trim() == "datacenter")
                    {
                        retVal.Add(new Collection<string> { "Datacenter", GetObjectProperty(connObj, nextParent, "name").ToString() });
                        retVal.Add(new Collection<string> { "DatacenterFolder", GetObjectProperty(connObj, parentO, "name").ToString() });
                        datcenterFound = true;
                    }
                    else
                    {
                        // parentO follows the climb until pParentFound freezes it. The freeze
                        // happens once the next ancestor has a datacenter as its parent. For
                        // example, VM → A → B → Datacenter reports A as DatacenterFolder, and VM →
                        // B → Datacenter reports B.
                        if (!pParentFound) parentO = nextParent;
                        nextParent = (VimApi25.ManagedObjectReference)GetObjectProperty(connObj, nextParent, "parent");
                        // Looks one step further up to decide whether to freeze parentO. A failed
                        // lookup only leaves pParentFound false.
                        try
                        {
                            VimApi25.ManagedObjectReference newcOO = (VimApi25.ManagedObjectReference)GetObjectProperty(connObj, nextParent, "parent");
                            if (newcOO.type.ToLower().Trim() == "datacenter")
                            {
                                pParentFound = true;
                            }
                        }
                        catch
                        {
                            pParentFound = false;
                        }
                    }
                }

                try
                {
                    // Reports the vCenter as the host name that DNS resolves for the service URL's
                    // host, or as the raw URL if resolution fails.
                    var tU = new Uri(connObj.service.Url);
                    var ip = System.Net.Dns.GetHostEntry(tU.Host);
                    retVal.Add(new Collection<string> { "vCenter", ip.HostName });
                }
                catch
                {
                    retVal.Add(new Collection<string> { "vCenter", connObj.service.Url });
                }

                // The cluster is found through the VM's first network, that network's first host,
                // and the host's parent. The parent's name is reported as Cluster.
                VimApi25.ManagedObjectReference network = ((VimApi25.ManagedObjectReference[])GetObjectProperty(connObj, vmRef, "network"))[0];
                VimApi25.ManagedObjectReference host = ((VimApi25.ManagedObjectReference[])GetObjectProperty(connObj, network, "host"))[0];
                VimApi25.ManagedObjectReference cluster = (VimApi25.ManagedObjectReference)GetObjectProperty(connObj, host, "parent");
                string clusterName = GetObjectProperty(connObj, cluster, "name").ToString();

                retVal.Add(new Collection<string> { "Cluster", clusterName });
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetVMextraInfo()");
            }

            return retVal;
        }

        /// <summary>
        /// Same reshaping as GetObjectAnnotations, but the properties are fetched through
        /// GetVMInfo, so the object is always queried as VirtualMachine.
        /// </summary>
        public Collection<Collection<string>> GetVMannotations(VMWareConnect connObj, VimApi25.ManagedObjectReference vmRef)
        {
            try
            {
                Collection<Collection<string>> retVal = new Collection<Collection<string>>();
                var returnValue = GetVMInfo(connObj, vmRef, new string[] { "value", "availableField" });

                VimApi25.ObjectContent oContent = returnValue[0];

                VimApi25.DynamicProperty availableFieldsProperty = null;
                VimApi25.DynamicProperty valueProperty = null;

                var dynamicProperty = oContent.propSet[0];
                if (dynamicProperty.name.ToLower() == "availablefield")
                {
                    availableFieldsProperty = dynamicProperty;
                    valueProperty = oContent.propSet[1];
                }
                else
                {
                    dynamicProperty = oContent.propSet[1];
                    availableFieldsProperty = dynamicProperty;

                    valueProperty = oContent.propSet[0];
                }



                foreach (VimApi25.CustomFieldDef field in (VimApi25.CustomFieldDef[])availableFieldsProperty.val)
                    retVal.Add(new Collection<string> { field.name, "", field.key.ToString() });

                foreach (VimApi25.CustomFieldStringValue v in (VimApi25.CustomFieldValue[])valueProperty.val)
                {
                    foreach (var collection in retVal)
                    {
                        if (collection.Count == 3)
                        {
                            if (v.key.ToString() == collection[2])
                            {
                                collection[1] = v.value.ToString();
                                collection.RemoveAt(2);
                                break;
                            }
                        }
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetVMannotations()");
                return new Collection<Collection<string>>();
            }
        }

        /// <summary>
        /// Extracts a VM id from text such as "myvm (VirtualMachine-vm-42)", which yields "vm-42".
        /// Null or empty input returns an empty string.
        /// </summary>
        public string GetVMidFromCustomString(string encodedVM)
        {
            if (encodedVM == string.Empty || encodedVM == null) { return string.Empty; }
            string vmId = encodedVM;
            // A "(" at position 0 fails the > 0 test, so "(vm-1)" is kept whole and only the
            // prefix removal below applies.
            if (encodedVM.IndexOf("(") > 0 && encodedVM.IndexOf(")") > 0)
            {
                // The length works out to the number of characters between the first "(" and the
                // first ")". The result is then trimmed.
                vmId = encodedVM.Substring(encodedVM.IndexOf("(") + 1, (encodedVM.IndexOf(")") - 1) - encodedVM.IndexOf("(")).Trim();
            }
            // Removing the prefix also handles input without parentheses, so
            // "VirtualMachine-vm-42" becomes "vm-42".
            vmId = vmId.Replace("VirtualMachine-", "");

            return vmId;
        }
    }
}
