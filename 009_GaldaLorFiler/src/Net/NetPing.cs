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
    [System.Xml.Serialization.XmlRootAttribute("net-ping", Namespace="", IsNullable=false)]
    public partial class NetPing : NaApi<NetPingResult> {
        private string HostNameOrIpAddressField;
        private int? RetryCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RetryCountSpecified;
        [XmlElement("host-name-or-ip-address", typeof(string))]
        public  string HostNameOrIpAddress {  get { return this.HostNameOrIpAddressField; } set { this.HostNameOrIpAddressField = value; } }
        [XmlElement("retry-count", typeof(int?))]
        public  int? RetryCount { 
            get { return this.RetryCountField; }
            set { this.RetryCountField = value; RetryCountSpecified = true; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class NetPingResult : ApiResult {
    }
}
