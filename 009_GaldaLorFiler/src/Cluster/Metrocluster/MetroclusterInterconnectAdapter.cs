/*
 * Serializable record for one MetroCluster interconnect adapter under a
 * metrocluster-interconnect-adapter element. It covers the local adapter and its port, the switch
 * it connects to, and a nested list of remote adapters. Apart from IsOodEnabled, its flag and the
 * remote adapter array, every member is a string. Values such as link speed, IP address and WWNs
 * are therefore carried as text with no parsing or validation.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Metrocluster {
    [XmlRoot(ElementName = "metrocluster-interconnect-adapter")]
    public partial class MetroclusterInterconnectAdapter : NaSerializable {
        private string AdapterNameField;
        private string AdapterTypeField;
        /// <summary>
        /// FirmwareVersion is text, so comparing versions needs parsing outside this class.
        /// </summary>
        private string FirmwareVersionField;
        /// <summary>
        /// IpAddress is held as a string, so no address parsing or family check happens when it is
        /// set or read.
        /// </summary>
        private string IpAddressField;
        /// <summary>
        /// The only value with a presence flag. IsOodEnabledSpecified is raised by the setter, so
        /// is-ood-enabled appears in output only after an assignment or a read.
        /// </summary>
        private global::System.Nullable<bool> IsOodEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOodEnabledSpecified;
        /// <summary>
        /// LinkSpeed and LinkSpeedNegType are separate strings, and no numeric speed is derived
        /// from them here.
        /// </summary>
        private string LinkSpeedField;
        private string LinkSpeedNegTypeField;
        private string NodeNameField;
        private string PhysicalLinkStatusField;
        private string PortNameField;
        /// <summary>
        /// PortWwn, SwitchPortWwn and SwitchWwn are independent strings; nothing here compares or
        /// formats them.
        /// </summary>
        private string PortWwnField;
        /// <summary>
        /// Nested list of MetroclusterInterconnectRemoteAdapter entries, each written as its own
        /// element inside remote-adapter-list. A null array omits the wrapper.
        /// </summary>
        private MetroclusterInterconnectRemoteAdapter[] RemoteAdapterListField;
        /// <summary>
        /// The seven switch fields are filled independently, so a record can carry some switch
        /// details and not others, and each null one is omitted.
        /// </summary>
        private string SwitchModelField;
        private string SwitchNameField;
        private string SwitchPortNameField;
        private string SwitchPortWwnField;
        /// <summary>
        /// SwitchStatus and PhysicalLinkStatus are free text; their values are not checked against
        /// any fixed set here.
        /// </summary>
        private string SwitchStatusField;
        private string SwitchVendorField;
        private string SwitchWwnField;
        [XmlElement(ElementName = "adapter-name", DataType="string")]
        public string AdapterName { get { return this.AdapterNameField; } set { this.AdapterNameField = value; } }

        [XmlElement(ElementName = "adapter-type", DataType="string")]
        public string AdapterType { get { return this.AdapterTypeField; } set { this.AdapterTypeField = value; } }

        [XmlElement(ElementName = "firmware-version", DataType="string")]
        public string FirmwareVersion { get { return this.FirmwareVersionField; } set { this.FirmwareVersionField = value; } }

        [XmlElement(ElementName = "ip-address", DataType="string")]
        public string IpAddress { get { return this.IpAddressField; } set { this.IpAddressField = value; } }

        [XmlElement(ElementName = "is-ood-enabled", DataType="boolean")]
        public global::System.Nullable<bool> IsOodEnabled { get { return this.IsOodEnabledField; } set { this.IsOodEnabledField = value; this.IsOodEnabledSpecified = true; } }

        [XmlElement(ElementName = "link-speed", DataType="string")]
        public string LinkSpeed { get { return this.LinkSpeedField; } set { this.LinkSpeedField = value; } }

        [XmlElement(ElementName = "link-speed-neg-type", DataType="string")]
        public string LinkSpeedNegType { get { return this.LinkSpeedNegTypeField; } set { this.LinkSpeedNegTypeField = value; } }

        [XmlElement(ElementName = "node-name", DataType="string")]
        public string NodeName { get { return this.NodeNameField; } set { this.NodeNameField = value; } }

        [XmlElement(ElementName = "physical-link-status", DataType="string")]
        public string PhysicalLinkStatus { get { return this.PhysicalLinkStatusField; } set { this.PhysicalLinkStatusField = value; } }

        [XmlElement(ElementName = "port-name", DataType="string")]
        public string PortName { get { return this.PortNameField; } set { this.PortNameField = value; } }

        [XmlElement(ElementName = "port-wwn", DataType="string")]
        public string PortWwn { get { return this.PortWwnField; } set { this.PortWwnField = value; } }

        [XmlArray("remote-adapter-list")]
        [XmlArrayItem("metrocluster-interconnect-remote-adapter", IsNullable=false)]
        public MetroclusterInterconnectRemoteAdapter[] RemoteAdapterList { get { return this.RemoteAdapterListField; } set { this.RemoteAdapterListField = value; } }

        [XmlElement(ElementName = "switch-model", DataType="string")]
        public string SwitchModel { get { return this.SwitchModelField; } set { this.SwitchModelField = value; } }

        [XmlElement(ElementName = "switch-name", DataType="string")]
        public string SwitchName { get { return this.SwitchNameField; } set { this.SwitchNameField = value; } }

        [XmlElement(ElementName = "switch-port-name", DataType="string")]
        public string SwitchPortName { get { return this.SwitchPortNameField; } set { this.SwitchPortNameField = value; } }

        [XmlElement(ElementName = "switch-port-wwn", DataType="string")]
        public string SwitchPortWwn { get { return this.SwitchPortWwnField; } set { this.SwitchPortWwnField = value; } }

        [XmlElement(ElementName = "switch-status", DataType="string")]
        public string SwitchStatus { get { return this.SwitchStatusField; } set { this.SwitchStatusField = value; } }

        [XmlElement(ElementName = "switch-vendor", DataType="string")]
        public string SwitchVendor { get { return this.SwitchVendorField; } set { this.SwitchVendorField = value; } }

        [XmlElement(ElementName = "switch-wwn", DataType="string")]
        public string SwitchWwn { get { return this.SwitchWwnField; } set { this.SwitchWwnField = value; } }
    }
}
