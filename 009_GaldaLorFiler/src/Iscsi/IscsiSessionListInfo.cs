namespace GaldaLor.Filer.Iscsi
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("iscsi-session-list-info", Namespace="", IsNullable=false)]
    public partial class IscsiSessionListInfo : NaApi<IscsiSessionListInfoResult> {
        private long? TsihField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TsihSpecified;
        [XmlElement("tsih", typeof(long?))]
        public  long? Tsih { 
            get { return this.TsihField; }
            set { this.TsihField = value; TsihSpecified = true; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class IscsiSessionListInfoResult : ApiResult {
        private GaldaLor.Filer.Iscsi.IscsiSessionListEntryInfo[] IscsiSessionListEntriesField;
        [XmlArray("iscsi-session-list-entries")]
        [XmlArrayItem("iscsi-session-list-entry-info", typeof(GaldaLor.Filer.Iscsi.IscsiSessionListEntryInfo), IsNullable=false)]
        public  GaldaLor.Filer.Iscsi.IscsiSessionListEntryInfo[] IscsiSessionListEntries {  get { return this.IscsiSessionListEntriesField; } set { this.IscsiSessionListEntriesField = value; } }
    }
}
