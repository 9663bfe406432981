namespace GaldaLor.Filer.Vserver.Iscsi {
    using System = global::System;
    using System;
    
    /// <summary>
    /// Modify the iSNS configuration
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("iscsi-isns-config")]
    public partial class IscsiIsnsConfig : GaldaLor.NaApi<IscsiIsnsConfigResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        
        private System.Nullable<bool> ForceField;
        
        private string IsnsIpAddrField;
        
        /// <summary>
        /// Force primary iSNS server change, even if the multipath configuration has changed.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("force")]
        public System.Nullable<bool> Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                // Any assignment sets ForceSpecified, so force is written. It overrides the
                // multipath refusal that appears as error 9045.
                this.ForceSpecified = true;
            }
        }
        
        /// <summary>
        /// IP address of the iSNS host to use for registering iSCSI or iSER target.Address 0.0.0.0 can be used to disable the target for iSNS.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("isns-ip-addr")]
        public string IsnsIpAddr {
            get {
                return this.IsnsIpAddrField;
            }
            set {
                this.IsnsIpAddrField = value;
            }
        }
    }
}
