/*
 * Maps one fcp-adapter-topology-switch-port-info XML element to an object for XmlSerializer. Four
 * scalar child elements become properties, and a wrapped list of attached-port entries becomes an
 * array. Each property only reads or writes its backing field, with no checks or conversions.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fcp {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("fcp-adapter-topology-switch-port-info", Namespace="", IsNullable=false)]
    public partial class FcpAdapterTopologySwitchPortInfo : NaSerializable {
        /// <summary>
        /// A missing fcp-adapter-topology-attached-ports wrapper leaves this null, while an empty
        /// wrapper gives a zero-length array, so check both before iterating; a null array is left
        /// out when serializing.
        /// </summary>
        private FcpAdapterTopologyAttachedPortInfo[] FcpAdapterTopologyAttachedPortsField;
        private string PortNameField;
        /// <summary>
        /// Nullable, so a reply without port-number stays null instead of reading as port 0.
        /// </summary>
        private long? PortNumberField;
        private string PortStateField;
        private string PortTypeField;
        /// <summary>
        /// Each array entry comes from one fcp-adapter-topology-attached-port-info child nested
        /// inside the wrapper element, not from direct children of this element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("fcp-adapter-topology-attached-ports", Namespace="")]
        [System.Xml.Serialization.XmlArrayItemAttribute("fcp-adapter-topology-attached-port-info", Namespace="")]
        public FcpAdapterTopologyAttachedPortInfo[] FcpAdapterTopologyAttachedPorts
        {
            get { return FcpAdapterTopologyAttachedPortsField; }
            set { FcpAdapterTopologyAttachedPortsField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("port-name", typeof(string))]
        public string PortName
        {
            get { return PortNameField; }
            set { PortNameField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("port-number")]
        public long? PortNumber
        {
            get { return PortNumberField; }
            set { PortNumberField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("port-state", typeof(string))]
        public string PortState
        {
            get { return PortStateField; }
            set { PortStateField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("port-type", typeof(string))]
        public string PortType
        {
            get { return PortTypeField; }
            set { PortTypeField = value; }
        }
    }
}
