/*
 * Wraps a single DNS server address for XML exchange under dnsserver-info; the address is kept as
 * plain text with no format check, and null leaves its element out.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vfiler
{
    [XmlRoot("dnsserver-info")]
    public partial class DnsserverInfo : NaSerializable
    {
        private string IpaddressField;
        /// <summary>
        /// IP address of DNS Service.
        /// </summary>
        [XmlElement("ipaddress")]
        public string Ipaddress
        {
            get { return this.IpaddressField;}
            set { this.IpaddressField = value;}
        }
        
    }
}
