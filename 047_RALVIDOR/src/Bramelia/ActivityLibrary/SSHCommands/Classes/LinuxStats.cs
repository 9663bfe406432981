/*
 * Plain data holder for one reading of a host's disk, memory and CPU figures. Every value is a
 * string kept exactly as the setter supplies it, so units, percent signs and number formats depend
 * on whoever fills the object. Nothing here parses, converts, or checks that the figures add up.
 */
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes
{
    public class LinuxStats
    {
        private string _diskFree;
        private string _memoryFree;
        private string _cpuLoad;
        private string _memoryUsed;
        private string _memoryTotal;
        private string _diskSize;
        private string _diskUsed;
        private string _diskUsePercentage;
        private string _diskAvailable;

        public string DiskAvailable
        {
            get => _diskAvailable; set => _diskAvailable = value;
        }


        /// <summary>
        /// This is text, not a number, so parse it before comparing or summing.
        /// </summary>
        public string DiskUsePercentage
        {
            get => _diskUsePercentage; set => _diskUsePercentage = value;
        }

        public string DiskUsed
        {
            get => _diskUsed; set => _diskUsed = value;
        }
   

        public string DiskSize
        {
            get => _diskSize; set => _diskSize = value;
        }
      

        public string MemoryTotal
        {
            get => _memoryTotal; set => _memoryTotal = value;
        }

        public string MemoryUsed
        {
            get => _memoryUsed; set => _memoryUsed = value;
        }

        public string CpuLoad
        {
            get => _cpuLoad; set => _cpuLoad = value;
        }

        public string MemoryFree
        {
            get => _memoryFree; set => _memoryFree = value;
        }

        public string DiskFree
        {
            get => _diskFree;
            set => _diskFree = value;
        }
    }
}
