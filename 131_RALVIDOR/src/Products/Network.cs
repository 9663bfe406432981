/*
 * Finds this machine's local IPv4 address. GetPreferedIPs collects the IPv4 addresses in the
 * Preferred state on interfaces that are up. GetLocalIp uses that list to choose among several
 * addresses returned by resolving the host's own name through DNS.
 */
using RALVIDOR.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;

namespace RALVIDOR.Products
{
    public class Network
    {
        public static List<string> GetPreferedIPs()
        {
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            IPGlobalProperties ip = IPGlobalProperties.GetIPGlobalProperties();
            List<string> addList = new List<string>();
            foreach (var adapter in adapters.Where(adapter => adapter.OperationalStatus == OperationalStatus.Up && adapter.Supports(NetworkInterfaceComponent.IPv4)))
            {
                var ipProps = adapter.GetIPProperties();
                var ipv4Props = ipProps.GetIPv4Properties();

                if (ipv4Props == null)
                    continue;

                // Keeps only addresses whose duplicate-address detection state is Preferred, which
                // leaves out tentative, duplicate and deprecated ones.
                var addresses = ipProps.UnicastAddresses.Where(uap => uap.DuplicateAddressDetectionState == DuplicateAddressDetectionState.Preferred)
                    .Select(uap => uap.Address)
                    .Where(adr => adr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    .Select(x => x.ToString());

                addList.AddRange(addresses);
            }
            return addList;
        }

        /// <summary>
        /// A single DNS address is returned as it is. Otherwise the first DNS address that is also
        /// in the preferred list wins, and the result is null when none matches or DNS returned no
        /// IPv4 address. Failures of the DNS lookup itself happen outside the try and propagate to
        /// the caller. Failures inside the try are logged and return the fixed fallback string.
        /// </summary>
        public static string GetLocalIp()
        {
            string globalDebugConfig = "LOCALHOST";

            System.Net.IPHostEntry host;
            host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            IEnumerable<string> clientIPAddrList = host.AddressList.Where(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                .Select(ip => ip.ToString());

            try
            {
                if (clientIPAddrList.Count() == 1)
                {
                    return clientIPAddrList.FirstOrDefault();
                }
                else
                {
                    var prefered = GetPreferedIPs();
                    return clientIPAddrList.FirstOrDefault(x => prefered.Contains(x));
                }
            }
            catch (Exception ex)
            {
                DebugLogFile.WriteError(ex, "Network.getLocalIp()", LogTypeEnum.ErrorLog, "TalveNix",null);                
                return globalDebugConfig;
            }                             
        }



    }
}
