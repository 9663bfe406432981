namespace GaldaLor.Filer.Net {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("net-ifconfig-get", Namespace="", IsNullable=false)]
    public partial class NetIfconfigGet : GaldaLor.NaApi<GaldaLor.Filer.Net.NetIfconfigGetResult> {
        private string InterfaceNameField;
        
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class NetIfconfigGetResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Net.InterfaceConfigInfo[] InterfaceConfigInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("interface-config-info")]
        [System.Xml.Serialization.XmlArrayItemAttribute("interface-config-info")]
        public GaldaLor.Filer.Net.InterfaceConfigInfo[] InterfaceConfigInfo {
            get {
                return this.InterfaceConfigInfoField;
            }
            set {
                this.InterfaceConfigInfoField = value;
            }
        }
    }
}
