/*
 * Carries one iSCSI interface listing entry as XmlSerializer maps it: the interface name, its
 * address and port, the node and port it currently sits on, a tpgroup name and tag, a relative
 * port id, an enabled flag and the owning vserver. Every member is a plain stored value. The
 * numbers and the flag are nullable, so an element missing from the reply stays null instead of
 * reading as 0 or false.
 */
namespace GaldaLor.Filer.Cluster.Iscsi {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("iscsi-interface-list-entry-info")]
    public partial class IscsiInterfaceListEntryInfo : GaldaLor.NaSerializable {
        private string CurrentNodeField;
        private string CurrentPortField;
        private string InterfaceNameField;
        private string IpAddressField;
        /// <summary>
        /// Unlike the flagged nullables in other classes here, none of the nullable members in this
        /// class has a Specified companion. Assigning them raises no flag, and nothing beyond the
        /// value itself is recorded.
        /// </summary>
        private global::System.Nullable<int> IpPortField;
        private global::System.Nullable<bool> IsInterfaceEnabledField;
        private global::System.Nullable<int> RelativePortIdField;
        private string TpgroupNameField;
        private global::System.Nullable<int> TpgroupTagField;
        private string VserverField;
        [System.Xml.Serialization.XmlElementAttribute("current-node")]
        public string CurrentNode {
            get {
                return this.CurrentNodeField;
            }
            set {
                this.CurrentNodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("current-port")]
        public string CurrentPort {
            get {
                return this.CurrentPortField;
            }
            set {
                this.CurrentPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ip-address")]
        public string IpAddress {
            get {
                return this.IpAddressField;
            }
            set {
                this.IpAddressField = value;
            }
        }
        
        /// <summary>
        /// Kept as int? so that a reply without ip-port yields null, which can be told apart from
        /// any real port number.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ip-port")]
        public System.Nullable<int> IpPort {
            get {
                return this.IpPortField;
            }
            set {
                this.IpPortField = value;
            }
        }
        
        /// <summary>
        /// This has three states: true, false, or null. Null means the is-interface-enabled element
        /// was absent, not that the interface is disabled.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("is-interface-enabled")]
        public System.Nullable<bool> IsInterfaceEnabled {
            get {
                return this.IsInterfaceEnabledField;
            }
            set {
                this.IsInterfaceEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("relative-port-id")]
        public System.Nullable<int> RelativePortId {
            get {
                return this.RelativePortIdField;
            }
            set {
                this.RelativePortIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tpgroup-name")]
        public string TpgroupName {
            get {
                return this.TpgroupNameField;
            }
            set {
                this.TpgroupNameField = value;
            }
        }
        
        /// <summary>
        /// tpgroup-tag is read as an int? and tpgroup-name as a string. They are stored
        /// independently, and nothing here keeps them consistent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tpgroup-tag")]
        public System.Nullable<int> TpgroupTag {
            get {
                return this.TpgroupTagField;
            }
            set {
                this.TpgroupTagField = value;
            }
        }
        
        /// <summary>
        /// A null value leaves the vserver element out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
