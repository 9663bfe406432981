namespace GaldaLor.Filer.Lun
{
    using System;
    using System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("lun-snap-usage-lun-info", Namespace="", IsNullable=false)]
    public partial class LunSnapUsageLunInfo : NaSerializable {
        [XmlElement("backing-store", typeof(string))]
        public  string BackingStore {  get { return this.BackingStoreField; } set { this.BackingStoreField = value; } }
        [XmlElement("path", typeof(string))]
        public  string Path {  get { return this.PathField; } set { this.PathField = value; } }
        [XmlElement("snapshot", typeof(string))]
        public  string Snapshot {  get { return this.SnapshotField; } set { this.SnapshotField = value; } }
    }
}
