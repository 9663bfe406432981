using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes
{
    /// <summary>Msvm_VirtualHardDiskSettingData.Type.</summary>
    public enum VirtualHardDiskType
    {
        Unknown = 0,
        FixedSize = 2,
        DynamicallyExpanding = 3,
        Differencing = 4
    }

    /// <summary>Msvm_VirtualHardDiskSettingData.Format.</summary>
    public enum VirtualHardDiskFormat
    {
        Unknown = 0,
        Vhd = 2,
        Vhdx = 3
    }

    /// <summary>The settings of a new virtual hard disk, handed to CreateVirtualHardDisk as an embedded instance (v2).</summary>
    public class VirtualHardDiskSettingData
    {
        private readonly VirtualHardDiskType diskType;
        private readonly VirtualHardDiskFormat diskFormat;
        private readonly string path;
        private readonly string parentPath;
        private readonly long maxInternalSize;
        private readonly int logicalSectorSize;
        private readonly int physicalSectorSize;
        private readonly int blockSize;

        public VirtualHardDiskSettingData(VirtualHardDiskType diskType, VirtualHardDiskFormat diskFormat, string path, string parentPath, long maxInternalSize, int logicalSectorSize, int physicalSectorSize, int blockSize)
        {
            this.diskType = diskType;
            this.diskFormat = diskFormat;
            this.path = path;
            this.parentPath = parentPath;
            this.maxInternalSize = maxInternalSize;
            this.logicalSectorSize = logicalSectorSize;
            this.physicalSectorSize = physicalSectorSize;
            this.blockSize = blockSize;
        }

        /// <summary>The settings as a Msvm_VirtualHardDiskSettingData instance of the server's namespace, in WMI DTD 2.0 text.</summary>
        public string GetVirtualHardDiskSettingDataEmbeddedInstance(string server, string imageManagementServicePath)
        {
            var servicePath = new ManagementPath(imageManagementServicePath);
            var scope = new ManagementScope(new ManagementPath { Server = server, NamespacePath = servicePath.NamespacePath });
            using (var settingsClass = new ManagementClass(scope, new ManagementPath("Msvm_VirtualHardDiskSettingData"), null))
            using (var settings = settingsClass.CreateInstance())
            {
                settings["Type"] = (ushort)diskType;
                settings["Format"] = (ushort)diskFormat;
                settings["Path"] = path;
                settings["ParentPath"] = parentPath;
                settings["MaxInternalSize"] = maxInternalSize;
                settings["LogicalSectorSize"] = logicalSectorSize;
                settings["PhysicalSectorSize"] = physicalSectorSize;
                settings["BlockSize"] = blockSize;
                return settings.GetText(TextFormat.WmiDtd20);
            }
        }
    }
}
