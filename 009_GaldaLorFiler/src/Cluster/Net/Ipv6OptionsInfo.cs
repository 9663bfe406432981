namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// <p class="Indent-0">
    /// IPv6 options.
    /// </p>
    /// </summary>
    [XmlRoot("ipv6-options-info")]
    public partial class Ipv6OptionsInfo : NaSerializable {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIpv6RaProcessingEnabledSpecified;
        
        /// <summary>
        /// Both members are nullable with specified flags. One instance can therefore carry just
        /// the status that is known or being changed, and the other element is left out.
        /// </summary>
        private bool? EnabledField;
        
        private bool? IsIpv6RaProcessingEnabledField;
        
        /// <summary>
        /// <p class="Indent-1">
        /// IPv6 status (enabled or disabled).
        /// </p>
        /// <p>
        /// <code>enabled</code> is the admin status of IPv6.
        /// </p>
        /// </summary>
        [XmlElement("enabled")]
        public bool? Enabled {
            get {
                return this.EnabledField;
            }
            set {
                this.EnabledField = value;
                // Assigning null still raises the flag, so the element is sent without a value.
                this.EnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// <p class="Indent-1">
        /// Router Advertisement packet processing on this node is enabled or not. See
        /// the "net-ipv6-ra-enable" and "net-ipv6-ra-disable" API's.
        /// </p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("is-ipv6-ra-processing-enabled")]
        public bool? IsIpv6RaProcessingEnabled {
            get {
                return this.IsIpv6RaProcessingEnabledField;
            }
            set {
                this.IsIpv6RaProcessingEnabledField = value;
                this.IsIpv6RaProcessingEnabledSpecified = true;
            }
        }
    }
}
