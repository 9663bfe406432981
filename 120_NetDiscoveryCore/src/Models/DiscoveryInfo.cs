/*
 * Plain property bag describing one sender: name, address, identification, platform GUID and send
 * time, without validation.
 */
using System;

namespace NetDiscoveryCore.Models
{
    public class DiscoveryInfo
    {
        public DateTime SendDate { get; set; }
        public String ApplicationName { get; set; }
        public String Address { get; set; }
        public String Identification { get; set; }
        public String PlatformGuid { get; set; }
    }
}
