/*
 * Data holder for a discovery request: identification, send time, platform GUID string, and a TCP
 * address and port.
 */
using System;

namespace RALVIDOR.Flowster.Designer.Models
{
    public class DiscoveryReqeustInfo
    {
        public string Identification { get; set; }
        public DateTime SentAt { get; set; }
        public string PlatformGuid { get; set; }
        public string TcpAddress { get; set; }
        public int TcpPort { get; set; }
    }
}
