using System;
using System.Management;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes
{
    /// <summary>WMI look-ups of the Hyper-V virtualization namespaces (v1 and v2 share these classes).</summary>
    public static class Utility
    {
        /// <summary>The first instance of a service class, e.g. Msvm_VirtualSystemManagementService.</summary>
        public static ManagementObject GetServiceObject(ManagementScope scope, string serviceName)
        {
            scope.Connect();
            using (var serviceClass = new ManagementClass(scope, new ManagementPath(serviceName), null))
            {
                foreach (ManagementObject service in serviceClass.GetInstances())
                {
                    return service;
                }
            }
            return null;
        }

        /// <summary>The virtual machine (Msvm_ComputerSystem) of that element name, or null.</summary>
        public static ManagementObject GetTargetComputer(string vmElementName, ManagementScope scope)
        {
            var query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem WHERE ElementName = '" + (vmElementName ?? "").Replace("'", "\\'") + "'");
            using (var searcher = new ManagementObjectSearcher(scope, query))
            {
                foreach (ManagementObject vm in searcher.Get())
                {
                    return vm;
                }
            }
            return null;
        }

        /// <summary>The virtual machine's current settings (its Msvm_VirtualSystemSettingData).</summary>
        public static ManagementObject GetVirtualSystemSetting(string vmName, ManagementScope scope)
        {
            ManagementObject vm = GetTargetComputer(vmName, scope);
            if (vm == null)
            {
                return null;
            }
            foreach (ManagementObject setting in vm.GetRelated("Msvm_VirtualSystemSettingData", "Msvm_SettingsDefineState", null, null, "SettingData", "ManagedElement", false, null))
            {
                return setting;
            }
            return null;
        }

        /// <summary>
        /// True when the method completed (ReturnValue 0), or started a job (4096) that then
        /// completed; the job is polled until it ends.
        /// </summary>
        public static bool JobCompleted(ManagementBaseObject outParams, ManagementScope scope)
        {
            uint returnValue = (uint)outParams["ReturnValue"];
            if (returnValue == ReturnCode.Completed)
            {
                return true;
            }
            if (returnValue != ReturnCode.Started)
            {
                return false;
            }

            using (var job = new ManagementObject(scope, new ManagementPath((string)outParams["Job"]), null))
            {
                job.Get();
                // JobState 3 Starting, 4 Running; 7 Completed; others end in failure.
                while ((ushort)job["JobState"] == 3 || (ushort)job["JobState"] == 4)
                {
                    Thread.Sleep(1000);
                    job.Get();
                }
                return (ushort)job["JobState"] == 7;
            }
        }

        /// <summary>The default (template) resource allocation setting data of a resource type and subtype.</summary>
        public static ManagementObject GetResourceAllocationsettingDataDefault(ManagementScope scope, int resourceType, string resourceSubType, string otherResourceType)
        {
            string query = "SELECT * FROM Msvm_AllocationCapabilities WHERE ResourceType = " + resourceType +
                (resourceSubType != null ? " AND ResourceSubType = '" + resourceSubType + "'" : "") +
                (otherResourceType != null ? " AND OtherResourceType = '" + otherResourceType + "'" : "");
            using (var searcher = new ManagementObjectSearcher(scope, new ObjectQuery(query)))
            {
                foreach (ManagementObject capabilities in searcher.Get())
                {
                    foreach (ManagementObject relation in capabilities.GetRelationships("Msvm_SettingsDefineCapabilities"))
                    {
                        // ValueRole 0: the default setting.
                        if (Convert.ToInt32(relation["ValueRole"]) == 0)
                        {
                            return new ManagementObject(scope, new ManagementPath((string)relation["PartComponent"]), null);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>The virtual machine's resource allocation setting data of a resource type and subtype, or null.</summary>
        public static ManagementObject GetResourceAllocationsettingData(ManagementObject vm, int resourceType, string resourceSubType, string otherResourceType)
        {
            foreach (ManagementObject setting in vm.GetRelated("Msvm_VirtualSystemSettingData"))
            {
                foreach (ManagementObject resource in setting.GetRelated("Msvm_ResourceAllocationSettingData"))
                {
                    if (Convert.ToInt32(resource["ResourceType"]) == resourceType
                        && (resourceSubType == null || resourceSubType == (string)resource["ResourceSubType"])
                        && (otherResourceType == null || otherResourceType == (string)resource["OtherResourceType"]))
                    {
                        return resource;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>The ReturnValue of a Hyper-V WMI method.</summary>
    public static class ReturnCode
    {
        public const uint Completed = 0;
        public const uint Started = 4096;
    }
}
