/*
 * Mutable settings bag for multicast and TCP endpoints, identity strings and an interval, with no
 * defaults or checks.
 */
using System;

namespace NetDiscoveryCore.Options
{
    public class NetDiscoveryOptions
    {
        public string Identification { get; set; }
        public int MulticastPort { get; set; }
        public string MulticastAddress { get; set; }
        public string ApplicationName { get; set; }
        public string Address { get; set; }
        public string PlatformGuid { get; set; }
        /// <summary>
        /// Left unset, this stays TimeSpan.Zero.
        /// </summary>
        public TimeSpan Interval { get; set; }
        public int TcpPort { get; set; }
        public string TcpAddress { get; set; }
    }
}
