/*
 * Reply of net-resolve, mapping the ip-addresses list into a string array with one ip-address per
 * entry.
 */
using GaldaLor.Filer.Net;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Net
{
    [XmlRoot("results")]
    public partial class NetResolveResult : ApiResult
    {
        /// <summary>
        /// Addresses stay as text and are not parsed; null when the wrapper is missing.
        /// </summary>
        private string[] IpAddressesField;
        /// <summary>
        /// <para>The IPv4/IPv6 addresses corresponding to the hostname</para>
        /// 
        /// </summary>
        [XmlArrayItem("ip-address")]
        [XmlArray("ip-addresses")]
        public string[] IpAddresses
        {
            get
            {
                return IpAddressesField;
            }
            set
            {
                IpAddressesField = value;
            }
        }
    }
}
