namespace GaldaLor.Filer.Lun
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("invalid-cfmode-setting-info", Namespace="", IsNullable=false)]
    public partial class InvalidCfmodeSettingInfo : NaSerializable {
        private string LocalFcpCfmodeField;
        private string PartnerFcpCfmodeField;
        [XmlElement("local-fcp-cfmode", typeof(string))]
        public  string LocalFcpCfmode {  get { return this.LocalFcpCfmodeField; } set { this.LocalFcpCfmodeField = value; } }
        [XmlElement("partner-fcp-cfmode", typeof(string))]
        public  string PartnerFcpCfmode {  get { return this.PartnerFcpCfmodeField; } set { this.PartnerFcpCfmodeField = value; } }
    }
}
