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
    [System.Xml.Serialization.XmlRootAttribute("lun-snap-usage-lun-info", Namespace="", IsNullable=false)]
    public partial class LunSnapUsageLunInfo : NaSerializable {
        private string BackingStoreField;
        private string PathField;
        private string SnapshotField;
        [XmlElement("backing-store", typeof(string))]
        public  string BackingStore {  get { return this.BackingStoreField; } set { this.BackingStoreField = value; } }
        [XmlElement("path", typeof(string))]
        public  string Path {  get { return this.PathField; } set { this.PathField = value; } }
        [XmlElement("snapshot", typeof(string))]
        public  string Snapshot {  get { return this.SnapshotField; } set { this.SnapshotField = value; } }
    }
}
