/*
 * Describes one Fibre Channel switch seen from an FCP adapter's topology: the adapter id, the
 * switch's domain, its names, port count, firmware release and vendor, and the list of logical
 * ports behind the switch port. Scalar values are nullable, so an element missing from the reply
 * leaves them null rather than zero. The port list is a wrapped array of
 * FcpAdapterTopologySwitchPortInfo entries.
 */
namespace GaldaLor.Filer.Fcp
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("fcp-adapter-topology-switch-info")]
    public class FcpAdapterTopologySwitchInfo : NaSerializable
    {
        #region Fields

        #region Adapter

        /// <summary>
        /// Holds the switch:port form as a single string; nothing here splits it, so a caller that
        /// needs the switch or the port part must parse it, for example by splitting on the colon.
        /// </summary>
        private string AdapterField;

        /// <summary>
        /// <para>FCP Adapter id in the form switch:port.</para>
        /// </summary>
        [XmlElement("adapter")]
        public string Adapter
        {
            get
            {
                return this.AdapterField;
            }
            set
            {
                this.AdapterField = value;
            }
        }

        #endregion

        #region Domain

        /// <summary>
        /// An int?, so a missing domain element reads as null, distinct from a domain id of 0.
        /// </summary>
        private int? DomainField;

        /// <summary>
        /// <para>FC switch domain id.</para>
        /// </summary>
        [XmlElement("domain")]
        public int? Domain
        {
            get
            {
                return this.DomainField;
            }
            set
            {
                this.DomainField = value;
            }
        }

        #endregion

        #region FcpAdapterTopologySwitchPorts

        /// <summary>
        /// Null when the reply lacks the fcp-adapter-topology-switch-ports element; nothing here
        /// ties PortCount to this array's length.
        /// </summary>
        private FcpAdapterTopologySwitchPortInfo[] FcpAdapterTopologySwitchPortsField;

        /// <summary>
        /// <para>List of logical ports on switch port</para>
        /// </summary>
        [XmlArrayItem("fcp-adapter-topology-switch-port-info")]
        [XmlArray("fcp-adapter-topology-switch-ports")]
        public FcpAdapterTopologySwitchPortInfo[] FcpAdapterTopologySwitchPorts
        {
            get
            {
                return this.FcpAdapterTopologySwitchPortsField;
            }
            set
            {
                this.FcpAdapterTopologySwitchPortsField = value;
            }
        }

        #endregion

        #region LogicalName

        /// <summary>
        /// Logical name and node name come from separate elements and are not checked against each
        /// other.
        /// </summary>
        private string LogicalNameField;

        /// <summary>
        /// <para>FC switch logical name.</para>
        /// </summary>
        [XmlElement("logical-name")]
        public string LogicalName
        {
            get
            {
                return this.LogicalNameField;
            }
            set
            {
                this.LogicalNameField = value;
            }
        }

        #endregion

        #region NodeName

        private string NodeNameField;

        /// <summary>
        /// <para>FC switch node.</para>
        /// </summary>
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

        #endregion

        #region PortCount

        /// <summary>
        /// A long?, whereas Domain is an int?; a missing element gives null.
        /// </summary>
        private long? PortCountField;

        /// <summary>
        /// <para>FC switch port count.</para>
        /// </summary>
        [XmlElement("port-count")]
        public long? PortCount
        {
            get
            {
                return this.PortCountField;
            }
            set
            {
                this.PortCountField = value;
            }
        }

        #endregion

        #region Release

        /// <summary>
        /// Kept as text, not parsed into a version.
        /// </summary>
        private string ReleaseField;

        /// <summary>
        /// <para>FC switch firmware release version.</para>
        /// </summary>
        [XmlElement("release")]
        public string Release
        {
            get
            {
                return this.ReleaseField;
            }
            set
            {
                this.ReleaseField = value;
            }
        }

        #endregion

        #region Vendor

        /// <summary>
        /// Maps the vendor element, although its summary calls the value the switch model.
        /// </summary>
        private string VendorField;

        /// <summary>
        /// <para>FC switch Model.</para>
        /// </summary>
        [XmlElement("vendor")]
        public string Vendor
        {
            get
            {
                return this.VendorField;
            }
            set
            {
                this.VendorField = value;
            }
        }

        #endregion

        #endregion
    }
}
