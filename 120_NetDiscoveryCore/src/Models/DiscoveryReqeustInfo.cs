/*
 * Property bag pairing an identification, platform GUID and sent time with a TCP address and port.
 */
using System;

namespace NetDiscoveryCore.Models
{
    public class DiscoveryReqeustInfo
    {
        public string Identification { get; set; }
        public DateTime SentAt { get; set; }
        public String PlatformGuid { get; set; }
        public string TcpAddress { get; set; }
        public int TcpPort { get; set; }
    }
}
