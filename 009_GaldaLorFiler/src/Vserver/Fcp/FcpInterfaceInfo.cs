/*
 * Describes one FCP interface as an fcp-interface-info element. It holds the interface name,
 * vserver, node name, current node and port, port address, port name and relative port id. Every
 * member is a nullable or reference value, so an instance read from XML leaves absent elements
 * null. Only RelativePortId carries a Specified flag; the string members are written whenever they
 * are non-null.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fcp
{
    [XmlRoot("fcp-interface-info")]
    public partial class FcpInterfaceInfo : NaSerializable
    {
        /// <summary>
        /// Each string field is left out of the output while it is null, because XmlSerializer
        /// skips null references when IsNullable is not set.
        /// </summary>
        private string CurrentNodeField;
        private string CurrentPortField;
        private string InterfaceNameField;
        private string NodeNameField;
        private string PortAddressField;
        private string PortNameField;
        private long? RelativePortIdField;
        /// <summary>
        /// Raised by the RelativePortId setter and never cleared by it; while false,
        /// relative-port-id is left out of the serialized XML. For example, an object with only
        /// InterfaceName set writes just interface-name.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RelativePortIdSpecified;
        private string VserverField;
        [XmlElement("current-node")]
        public string CurrentNode
        {
            get
            {
                return this.CurrentNodeField;
            }
            set
            {
                this.CurrentNodeField = value;
            }
        }

        [XmlElement("current-port")]
        public string CurrentPort
        {
            get
            {
                return this.CurrentPortField;
            }
            set
            {
                this.CurrentPortField = value;
            }
        }

        [XmlElement("interface-name")]
        public string InterfaceName
        {
            get
            {
                return this.InterfaceNameField;
            }
            set
            {
                this.InterfaceNameField = value;
            }
        }

        [XmlElement("node-name")]
        public string NodeName
        {
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }

        [XmlElement("port-address")]
        public string PortAddress
        {
            get
            {
                return this.PortAddressField;
            }
            set
            {
                this.PortAddressField = value;
            }
        }

        [XmlElement("port-name")]
        public string PortName
        {
            get
            {
                return this.PortNameField;
            }
            set
            {
                this.PortNameField = value;
            }
        }

        [XmlElement("relative-port-id")]
        public long? RelativePortId
        {
            get
            {
                return this.RelativePortIdField;
            }
            set
            {
                // Assigning null here still sets the flag, so to drop the element, clear
                // RelativePortIdSpecified after the assignment.
                this.RelativePortIdField = value;
                this.RelativePortIdSpecified = true;
            }
        }

        [XmlElement("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
