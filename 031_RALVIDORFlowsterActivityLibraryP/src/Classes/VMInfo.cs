using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Classes
{
    /// <summary>The reply of GET /api2/json/nodes/{node}/qemu: the node's virtual machines.</summary>
    public class VMInfoList
    {
        public List<VMInfo> data { get; set; }
    }

    /// <summary>One virtual machine of a node as Proxmox VE lists it (fields matched by name, any case).</summary>
    public class VMInfo
    {
        public int VMId { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public long MaxMem { get; set; }
        public long Mem { get; set; }
        public long NetIn { get; set; }
        public long NetOut { get; set; }
        public long Disk { get; set; }
        public long MaxDisk { get; set; }
        public int CPUs { get; set; }
        public long Uptime { get; set; }
        public double CPU { get; set; }
        public long DiskWrite { get; set; }
        public long DiskRead { get; set; }
    }
}
