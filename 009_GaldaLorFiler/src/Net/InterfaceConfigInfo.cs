namespace GaldaLor.Filer.Net
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("interface-config-info", Namespace="", IsNullable=false)]
    public partial class InterfaceConfigInfo : NaSerializable {
        private GaldaLor.Filer.Net.IpAddressInfo[] AliasesField;
        private long? DadAttemptsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DadAttemptsSpecified;
        private string FlowcontrolField;
        private string InterfaceNameField;
        private string IpspaceNameField;
        private bool? IsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        private bool? IsNfoEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNfoEnabledSpecified;
        private bool? IsTrustedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsTrustedSpecified;
        private bool? IsWinsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsWinsEnabledSpecified;
        private string MacAddressField;
        private string MediatypeField;
        private long? MtusizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MtusizeSpecified;
        private string PartnerField;
        private string PortRoleField;
        private GaldaLor.Filer.Net.IpAddressInfo V4PrimaryAddressField;
        private GaldaLor.Filer.Net.IpAddressInfo V6PrimaryAddressField;
        [XmlArray("aliases")]
        [XmlArrayItem("ip-address-info", typeof(GaldaLor.Filer.Net.IpAddressInfo), IsNullable=false)]
        public  GaldaLor.Filer.Net.IpAddressInfo[] Aliases {  get { return this.AliasesField; } set { this.AliasesField = value; } }
        [XmlElement("dad-attempts", typeof(long?))]
        public  long? DadAttempts { 
            get { return this.DadAttemptsField; }
            set { this.DadAttemptsField = value; DadAttemptsSpecified = true; }
        }
        [XmlElement("flowcontrol", typeof(string))]
        public  string Flowcontrol {  get { return this.FlowcontrolField; } set { this.FlowcontrolField = value; } }
        [XmlElement("interface-name", typeof(string))]
        public  string InterfaceName {  get { return this.InterfaceNameField; } set { this.InterfaceNameField = value; } }
        [XmlElement("ipspace-name", typeof(string))]
        public  string IpspaceName {  get { return this.IpspaceNameField; } set { this.IpspaceNameField = value; } }
        [XmlElement("is-enabled", typeof(bool?))]
        public  bool? IsEnabled { 
            get { return this.IsEnabledField; }
            set { this.IsEnabledField = value; IsEnabledSpecified = true; }
        }
        [XmlElement("is-nfo-enabled", typeof(bool?))]
        public  bool? IsNfoEnabled { 
            get { return this.IsNfoEnabledField; }
            set { this.IsNfoEnabledField = value; IsNfoEnabledSpecified = true; }
        }
        [XmlElement("is-trusted", typeof(bool?))]
        public  bool? IsTrusted { 
            get { return this.IsTrustedField; }
            set { this.IsTrustedField = value; IsTrustedSpecified = true; }
        }
        [XmlElement("is-wins-enabled", typeof(bool?))]
        public  bool? IsWinsEnabled { 
            get { return this.IsWinsEnabledField; }
            set { this.IsWinsEnabledField = value; IsWinsEnabledSpecified = true; }
        }
        [XmlElement("mac-address", typeof(string))]
        public  string MacAddress {  get { return this.MacAddressField; } set { this.MacAddressField = value; } }
        [XmlElement("mediatype", typeof(string))]
        public  string Mediatype {  get { return this.MediatypeField; } set { this.MediatypeField = value; } }
        [XmlElement("mtusize", typeof(long?))]
        public  long? Mtusize { 
            get { return this.MtusizeField; }
            set { this.MtusizeField = value; MtusizeSpecified = true; }
        }
        [XmlElement("partner", typeof(string))]
        public  string Partner {  get { return this.PartnerField; } set { this.PartnerField = value; } }
        [XmlElement("port-role", typeof(string))]
        public  string PortRole {  get { return this.PortRoleField; } set { this.PortRoleField = value; } }
        [XmlElement("v4-primary-address", typeof(GaldaLor.Filer.Net.IpAddressInfo))]
        public  GaldaLor.Filer.Net.IpAddressInfo V4PrimaryAddress {  get { return this.V4PrimaryAddressField; } set { this.V4PrimaryAddressField = value; } }
        [XmlElement("v6-primary-address", typeof(GaldaLor.Filer.Net.IpAddressInfo))]
        public  GaldaLor.Filer.Net.IpAddressInfo V6PrimaryAddress {  get { return this.V6PrimaryAddressField; } set { this.V6PrimaryAddressField = value; } }
    }
}
