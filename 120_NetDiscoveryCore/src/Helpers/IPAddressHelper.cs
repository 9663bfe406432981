/*
 * Looks up this machine's own DNS entry and picks an IPv4 address from it.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace NetDiscoveryCore.Helpers
{
    public static class IPAddressHelper
    {
        public static String GetLocalAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());

            var firstIPv4 = host.AddressList.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);

            // Null when the host lists no IPv4 address.
            return firstIPv4?.ToString();
        }
    }
}
