/*
 * Read from a <results> element. Its single attributes child becomes a ReceiveBuffer, the same
 * type the matching request sends as desired-attributes.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// The output for net-connections-receive-window-size-get.
    /// </summary>
    [XmlRoot("results")]
    public partial class NetConnectionsReceiveWindowSizeGetResult : ApiResult
    {
        private ReceiveBuffer AttributesField;
        [XmlElement("attributes")]
        public ReceiveBuffer Attributes
        {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
