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
    [System.Xml.Serialization.XmlRootAttribute("snapshot-get-reserve", Namespace="", IsNullable=false)]
    public partial class SnapshotGetReserve : NaApi<SnapshotGetReserveResult> {
        private string VolumeField;
        [XmlElement("volume", typeof(string))]
        public  string Volume {  get { return this.VolumeField; } set { this.VolumeField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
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
