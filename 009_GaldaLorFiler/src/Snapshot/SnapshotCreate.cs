namespace GaldaLor.Filer.Snapshot
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("snapshot-create", Namespace="", IsNullable=false)]
    public partial class SnapshotCreate : NaApi<SnapshotCreateResult> {
        private bool? AsyncField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AsyncSpecified;
        private bool? IsValidLunCloneSnapshotField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValidLunCloneSnapshotSpecified;
        private string SnapshotField;
        private string VolumeField;
        [XmlElement("async", typeof(bool?))]
        public  bool? Async { 
            get { return this.AsyncField; }
            set { this.AsyncField = value; AsyncSpecified = true; }
        }
        [XmlElement("is-valid-lun-clone-snapshot", typeof(bool?))]
        public  bool? IsValidLunCloneSnapshot { 
            get { return this.IsValidLunCloneSnapshotField; }
            set { this.IsValidLunCloneSnapshotField = value; IsValidLunCloneSnapshotSpecified = true; }
        }
        [XmlElement("snapshot", typeof(string))]
        public  string Snapshot {  get { return this.SnapshotField; } set { this.SnapshotField = value; } }
        [XmlElement("volume", typeof(string))]
        public  string Volume {  get { return this.VolumeField; } set { this.VolumeField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class SnapshotCreateResult : ApiResult {
    }
}
