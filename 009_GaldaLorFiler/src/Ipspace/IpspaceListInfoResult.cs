/*
 * Reply listing ipspace-info items inside an ipspaces wrapper. A missing wrapper leaves the array
 * null rather than empty.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ipspace
{
    [XmlRoot("results")]
    public partial class IpspaceListInfoResult : ApiResult
    {
        private IpspaceInfo[] IpspacesField;
        [XmlArray("ipspaces")]
        [XmlArrayItemAttribute("ipspace-info")]
        public IpspaceInfo[] Ipspaces
        {
            get { return this.IpspacesField; }
            set { this.IpspacesField = value; }
        }
    }
}
