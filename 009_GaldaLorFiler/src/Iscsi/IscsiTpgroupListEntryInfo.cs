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
    [System.Xml.Serialization.XmlRootAttribute("iscsi-tpgroup-list-entry-info", Namespace="", IsNullable=false)]
    public partial class IscsiTpgroupListEntryInfo : NaSerializable {
        private GaldaLor.Filer.Iscsi.InterfaceListEntryInfo[] InterfaceListEntriesField;
        private bool? TpgroupAluaPreferredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TpgroupAluaPreferredSpecified;
        private string TpgroupAluaStateField;
        private string TpgroupNameField;
        private long? TpgroupTagField;
        [XmlArray("interface-list-entries")]
        [XmlArrayItem("interface-list-entry-info", typeof(GaldaLor.Filer.Iscsi.InterfaceListEntryInfo), IsNullable=false)]
        public  GaldaLor.Filer.Iscsi.InterfaceListEntryInfo[] InterfaceListEntries {  get { return this.InterfaceListEntriesField; } set { this.InterfaceListEntriesField = value; } }
        [XmlElement("tpgroup-alua-preferred", typeof(bool?))]
        public  bool? TpgroupAluaPreferred { 
            get { return this.TpgroupAluaPreferredField; }
            set { this.TpgroupAluaPreferredField = value; TpgroupAluaPreferredSpecified = true; }
        }
        [XmlElement("tpgroup-alua-state", typeof(string))]
        public  string TpgroupAluaState {  get { return this.TpgroupAluaStateField; } set { this.TpgroupAluaStateField = value; } }
        [XmlElement("tpgroup-name", typeof(string))]
        public  string TpgroupName {  get { return this.TpgroupNameField; } set { this.TpgroupNameField = value; } }
        [XmlElement("tpgroup-tag", typeof(long?))]
        public  long? TpgroupTag { 
            get { return this.TpgroupTagField; }
            set { this.TpgroupTagField = value; }
        }
    }
}
