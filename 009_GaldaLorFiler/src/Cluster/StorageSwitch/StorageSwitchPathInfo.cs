using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageSwitch
{
    /// <summary>
    /// The path information of a storage switch
    /// </summary>
    [XmlRoot(ElementName = "storage-switch-path-info")]
    public partial class StorageSwitchPathInfo : global::GaldaLor.NaSerializable
    {
        private string AdapterNameField;
        private string AdapterTypeField;
        private string NodeNameField;
        private string SwitchPortNameField;
        private long? SwitchPortSpeedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SwitchPortSpeedSpecified;
        /// <summary>
        /// Adapter connected to the switch
        /// </summary>
        [XmlElement("adapter-name")]
        public string AdapterName
        {
            // All members are optional in the reply, so each can be null when its element is
            // missing.
            get { return AdapterNameField; }
            set { AdapterNameField = value; }
        }

        /// <summary>
        /// Type of the adapter
        /// </summary>
        [XmlElement("adapter-type")]
        public string AdapterType
        {
            get { return AdapterTypeField; }
            set { AdapterTypeField = value; }
        }

        /// <summary>
        /// Name of the node
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
            get { return NodeNameField; }
            set { NodeNameField = value; }
        }

        /// <summary>
        /// Switch port to which the adapter is connected
        /// </summary>
        [XmlElement("switch-port-name")]
        public string SwitchPortName
        {
            get { return SwitchPortNameField; }
            set { SwitchPortNameField = value; }
        }

        /// <summary>
        /// Supported switch port speed
        /// </summary>
        [XmlElement("switch-port-speed")]
        public long? SwitchPortSpeed
        {
            // Null when the reply has no switch-port-speed element. The number is passed through
            // with no unit conversion.
            get { return SwitchPortSpeedField; }
            // The setter also sets SwitchPortSpeedSpecified, so any assignment writes the element
            // on serialization.
            set { SwitchPortSpeedField = value; SwitchPortSpeedSpecified = true; }
        }
    }
}
