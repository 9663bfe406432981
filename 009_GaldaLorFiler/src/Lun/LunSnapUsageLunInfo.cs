namespace GaldaLor.Filer.Lun
{
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("lun-snap-usage-lun-info", Namespace="", IsNullable=false)]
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
