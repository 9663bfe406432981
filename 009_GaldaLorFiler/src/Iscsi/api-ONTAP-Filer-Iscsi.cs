namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("iscsi-portal-list-entry-info", Namespace="", IsNullable=false)]
    public partial class IscsiPortalListEntryInfo : GaldaLor.NaSerializable {
        private string InterfaceNameField;
        private string IpAddressField;
        private global::System.Nullable<int> IpPortField;
        private global::System.Nullable<int> TpgroupTagField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ip-address")]
        public string IpAddress {
            get {
                return this.IpAddressField;
            }
            set {
                this.IpAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ip-port")]
        public System.Nullable<int> IpPort {
            get {
                return this.IpPortField;
            }
            set {
                this.IpPortField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tpgroup-tag")]
        public System.Nullable<int> TpgroupTag {
            get {
                return this.TpgroupTagField;
            }
            set {
                this.TpgroupTagField = value;
            }
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("iscsi-config-adapter-info", Namespace="", IsNullable=false)]
    public partial class IscsiConfigAdapterInfo : GaldaLor.NaSerializable {
        private string NameField;
        private GaldaLor.Filer.Iscsi.IscsiPortalAddressInfo[] PortalAddressesField;
        private string StateField;
        private string StatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("portal-addresses")]
        [System.Xml.Serialization.XmlArrayItemAttribute("iscsi-portal-address-info")]
        public GaldaLor.Filer.Iscsi.IscsiPortalAddressInfo[] PortalAddresses {
            get {
                return this.PortalAddressesField;
            }
            set {
                this.PortalAddressesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("state")]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
    }
}
