/*
 * Queries WMI classes for processor, board, BIOS, disk, network, memory and OS details and returns
 * each as a string. Every method passes its ipAddress parameter to ManagementObjectSearcher as the
 * WMI scope path, and the default is the local root\CIMV2 namespace. Most methods read only the
 * first instance they find. The Get methods built on GetPropertyValue swallow per-instance
 * exceptions and fall back to a fixed text.
 */
using System;
using System.Data.SqlClient;
using System.Management;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Helpers
{
    public static class HardwareInfo
    {
        /// <summary>
        /// Takes the processorID of the first Win32_Processor instance only. Returns an empty
        /// string when the query yields no instances.
        /// </summary>
        public static string GetProcessorId(string ipAddress = @"root\CIMV2")
        {
            ManagementObjectSearcher mbs = new ManagementObjectSearcher(ipAddress, "select * from win32_processor");

            string processorID = string.Empty;
            foreach (ManagementObject mo in mbs.Get())
            {
                processorID = mo.Properties["processorID"].Value.ToString();
                break;
            }
            return processorID;
        }

        public static string GetDomain(string ipAddress = @"root\CIMV2")
        {
            ManagementObjectSearcher myScope = new ManagementObjectSearcher(ipAddress, "select * from Win32_ComputerSystem ");
            string myDomain = string.Empty;
            foreach (ManagementObject queryObj in myScope.Get())
            {
                myDomain = queryObj.Properties["Domain"].Value.ToString();
                break;
            }
            return myDomain;
        }

        /// <summary>
        /// Appends the VolumeSerialNumber of every logical disk with no separator. A disk without a
        /// serial adds nothing, because Convert.ToString turns null into an empty string.
        /// </summary>
        public static string GetHDDSerialNo(string ipAddress = @"root\CIMV2")
        {
            ManagementObjectSearcher mbs = new ManagementObjectSearcher(ipAddress, "select * from Win32_LogicalDisk");
            string HDDSerial = "";
            foreach (ManagementObject mo in mbs.Get())
            {
                HDDSerial += Convert.ToString(mo["VolumeSerialNumber"]);
            }
            return HDDSerial;
        }

        public static string GetMACAddress(string ipAddress = @"root\CIMV2")
        {
            // Keeps the MacAddress of the first adapter whose IPEnabled flag is true and disposes
            // every instance it visits, including later ones.
            ManagementObjectSearcher mbs = new ManagementObjectSearcher(ipAddress, "select * from Win32_NetworkAdapterConfiguration");
            string MACAddress = string.Empty;
            foreach (ManagementObject mo in mbs.Get())
            {
                if (MACAddress == string.Empty)
                {
                    if ((bool)mo["IPEnabled"]) MACAddress = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }
            // Removes the colons, so six colon-separated pairs become twelve hex characters. With
            // no IP-enabled adapter the result stays empty.
            MACAddress = MACAddress.Replace(":", "");
            return MACAddress;
        }

        public static string GetBoardMaker(string ipAddress = @"root\CIMV2")
        {
            ManagementObjectSearcher query = new ManagementObjectSearcher(ipAddress, "SELECT * FROM Win32_BaseBoard");

            // Returns from the first instance whose property reads successfully. If reading
            // throws, the catch moves on to the next instance, and the fallback text is returned
            // only when none succeed. The three methods that follow use the same pattern.
            foreach (ManagementObject item in query.Get())
            {
                try
                {
                    return item.GetPropertyValue("Manufacturer").ToString();
                }
                catch { }
            }
            return "Board Maker: Unknown";
        }

        public static string GetBoardProductId(string ipAddress = @"root\CIMV2")
        {
            ManagementObjectSearcher query = new ManagementObjectSearcher(ipAddress, "SELECT * FROM Win32_BaseBoard");

            foreach (ManagementObject item in query.Get())
            {
                try
                {
                    return item.GetPropertyValue("Product").ToString();
                }
                catch { }
            }
            return "Product: Unknown";
        }

        public static string GetMachineName(string ipAddress = @"root\CIMV2")
        {
            ManagementObjectSearcher query = new ManagementObjectSearcher(ipAddress, "SELECT * FROM Win32_ComputerSystem");

            foreach (ManagementObject item in query.Get())
            {
                try
                {
                    return item.GetPropertyValue("Name").ToString();
                }
                catch { }
            }
            return "Unknown";
        }

        public static string GetBIOScaption(string ipAddress = @"root\CIMV2")
        {
            ManagementObjectSearcher query = new ManagementObjectSearcher(ipAddress, "SELECT * FROM Win32_BIOS");
            foreach (ManagementObject wmi in query.Get())
            {
                try
                {
                    return wmi.GetPropertyValue("Caption").ToString();
                }
                catch { }
            }
            return "BIOS Caption: Unknown";
        }

        public static string GetPhysicalMemory(string ipAddress = @"root\CIMV2")
        {
            // Sums Capacity, which WMI reports in bytes, over all memory modules.
            ManagementObjectSearcher query = new ManagementObjectSearcher(ipAddress, "SELECT Capacity FROM Win32_PhysicalMemory");
            ManagementObjectCollection collection = query.Get();
            long memsize = 0;
            long mCap = 0;
            foreach (ManagementObject item in collection)
            {
                mCap = Convert.ToInt64(item["Capacity"]);
                memsize += mCap;
            }
            // Two integer divisions by 1024 convert bytes to whole megabytes and drop any
            // remainder. For example, 8589934592 bytes becomes "8192 MB".
            memsize = (memsize / 1024) / 1024;
            return memsize.ToString() + " MB";
        }

        public static string GetCPUCurrentClockSpeed(string ipAddress = @"root\CIMV2")
        {
            // Starts at zero so that the check below keeps the first nonzero CurrentClockSpeed
            // reported.
            double? retVal = 0;

            ManagementObjectSearcher query = new ManagementObjectSearcher(ipAddress, "SELECT CurrentClockSpeed FROM Win32_Processor");

            foreach (ManagementObject item in query.Get())
            {
                if (retVal == 0)
                    retVal = Convert.ToUInt32(item.Properties["CurrentClockSpeed"].Value.ToString());
            }

            // CurrentClockSpeed is in MHz, so multiplying by 0.001 gives GHz. For example, 2400
            // becomes "2.4 GHz".
            retVal = retVal * 0.001;
            return retVal + " GHz";
        }

        public static string GetOSInformation(string ipAddress = @"root\CIMV2")
        {
            ManagementObjectSearcher query = new ManagementObjectSearcher(ipAddress, "SELECT * FROM Win32_OperatingSystem");

            // Joins the trimmed Caption, Version and OSArchitecture of the first instance with ",
            // ".
            foreach (ManagementObject item in query.Get())
            {
                try
                {
                    return ((string)item["Caption"]).Trim() + ", " + (string)item["Version"] + ", " +
                      (string)item["OSArchitecture"];
                }
                catch { }
            }
            return "BIOS Maker: Unknown";
        }

        public static string GetProcessorInformation(string ipAddress = @"root\CIMV2")
        {
            ManagementClass managClass = new ManagementClass("win32_processor");
            ManagementObjectCollection managCollection = managClass.GetInstances();
            string output = string.Empty;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(ipAddress, "SELECT * FROM win32_processor");

            // Reads the first processor only. It replaces the (TM), (R) and (C) markers in either
            // case with their symbols, then shortens runs of spaces before joining Name, Caption
            // and SocketDesignation.
            foreach (ManagementObject mo in searcher.Get())
            {
                string PC_NAME = (string)mo["Name"];

                PC_NAME = (PC_NAME.Replace("(TM)", "™")
                    .Replace("(tm)", "™")
                    .Replace("(R)", "®")
                    .Replace("(r)", "®")
                    .Replace("(C)", "©")
                    .Replace("(c)", "©")
                        .Replace("    ", " ")
                    .Replace("  ", " "));
                output = PC_NAME + ", " + (string)mo["Caption"] + ", " + (string)mo["SocketDesignation"];
                break;
            }
            return output;
        }
    }
}
