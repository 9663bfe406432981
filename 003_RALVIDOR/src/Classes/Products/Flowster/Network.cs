/*
 * Network finds this machine's IPv4 address for log messages. getLocalIp takes the IPv4 addresses
 * that DNS gives for the host name. When there is more than one, it uses GetPreferedIPs, the
 * addresses on active adapters that are in the Preferred duplicate-detection state, to choose
 * between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using RALVIDOR.Classes.Logging;
using RALVIDOR.Bl.FlowsterIntegration.BL;
using RALVIDOR.Classes.Flowster;

namespace RALVIDOR.Classes.Products.Flowster
{
    public class Network
    {
        #region Public methods
        public static List<string> GetPreferedIPs()
        {
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            
            IPGlobalProperties pro = IPGlobalProperties.GetIPGlobalProperties();
            List<string> preferedIPs = new List<string>();

            // Only adapters that are up and support IPv4 are considered.
            foreach (NetworkInterface adapter in adapters.Where(adapter => adapter.OperationalStatus == OperationalStatus.Up
                                                                                && adapter.Supports(NetworkInterfaceComponent.IPv4)))
            {
                IPInterfaceProperties properties = adapter.GetIPProperties();
                // From each adapter, only unicast IPv4 addresses whose duplicate-address state is
                // Preferred are kept.
                if (properties.GetIPv4Properties() != null)
                {
                    IEnumerable<string> preferedIP = properties.UnicastAddresses
                        .Where(uap => uap.DuplicateAddressDetectionState == DuplicateAddressDetectionState.Preferred)
                        .Select(uap => uap.Address)
                        .Where(adr => adr.AddressFamily == AddressFamily.InterNetwork)
                        .Select(x => x.ToString());

                    preferedIPs.AddRange(preferedIP);
                }
            }

            return preferedIPs;
        }

        public static string getLocalIp()
        {
            var output = "LOCALHOST";
            // The host lookup runs before the try block, so its exceptions go to the caller. The
            // address filtering is deferred until ips is enumerated.
            var ips = Dns.GetHostEntry(Dns.GetHostName())
                         .AddressList.Where(ip => ip.AddressFamily == AddressFamily.InterNetwork)
                         .Select(ip => ip.ToString());
            try
            {
                // A single DNS address is returned directly, without checking adapters.
                if (ips.Count() == 1)
                    return ips.FirstOrDefault();
                else
                {
                    List<string> prefered = GetPreferedIPs();

                    // With zero or several DNS addresses, the result is the first one that also
                    // appears in the preferred list, or null when none does.
                    return ips.FirstOrDefault(x => prefered.Contains(x));
                }
            }
            catch (Exception e)
            {
                // Errors are logged under the fixed hash shown, and the method then falls back to
                // "LOCALHOST".
                DebugLogFile.WriteError(e, "Network.getLocalIp()", LogTypeID.ErrorLog, "TalveNix");

                return output;
            }
        }

        #endregion
    }
}
