namespace GaldaLor.Filer.Snapshot
{
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("snapshot-get-reserve", Namespace="", IsNullable=false)]
    public partial class SnapshotGetReserve : NaApi<SnapshotGetReserveResult> {
        private string VolumeField;
        [XmlElement("volume", typeof(string))]
        public  string Volume {  get { return this.VolumeField; } set { this.VolumeField = value; } }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class SnapshotGetReserveResult : ApiResult {
        private long? BlocksReservedField;
        private long? PercentReservedField;
        [XmlElement("blocks-reserved", typeof(long?))]
        public  long? BlocksReserved { 
            get { return this.BlocksReservedField; }
            set { this.BlocksReservedField = value; }
        }
        [XmlElement("percent-reserved", typeof(long?))]
        public  long? PercentReserved { 
            get { return this.PercentReservedField; }
            set { this.PercentReservedField = value; }
        }
    }
}
