/*
 * Data holder for a discovery message: send time, application name, address, identification and
 * platform GUID string.
 */
using System;

namespace RALVIDOR.Flowster.Designer.Models
{
    public class DiscoveryInfo
    {
        public DateTime SendDate { get; set; }
        public string ApplicationName { get; set; }
        public string Address { get; set; }
        public string Identification { get; set; }
        public string PlatformGuid { get; set; }
    }
}
