/*
 * Request for ipspace information carrying one ipspace string. If it is left null, no ipspace
 * element is sent.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ipspace
{
    [XmlRoot("ipspace-list-info")]
    public partial class IpspaceListInfo : NaApi<IpspaceListInfoResult>
    {
        private string IpspaceField;
        [XmlElement("ipspace")]
        public string Ipspace
        {
            get { return this.IpspaceField; }
            set { this.IpspaceField = value; }
        }
    }
}
