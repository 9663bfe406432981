namespace GaldaLor.Filer.Snapvault
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("snapvault-primary-initiate-incremental-restore-transfer", Namespace="", IsNullable=false)]
    public partial class SnapvaultPrimaryInitiateIncrementalRestoreTransfer : NaApi<SnapvaultPrimaryInitiateIncrementalRestoreTransferResult> {
        private string ConnectionModeField;
        private long? MaxTransferRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        private bool? NoLunCloneExpansionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NoLunCloneExpansionSpecified;
        private string PrimaryPathField;
        private string SecondaryPathField;
        private string SecondarySnapshotField;
        private string SecondarySystemField;
        [XmlElement("connection-mode", typeof(string))]
        public  string ConnectionMode {  get { return this.ConnectionModeField; } set { this.ConnectionModeField = value; } }
        [XmlElement("max-transfer-rate", typeof(long?))]
        public  long? MaxTransferRate { 
            get { return this.MaxTransferRateField; }
            set { this.MaxTransferRateField = value; MaxTransferRateSpecified = true; }
        }
        [XmlElement("no-lun-clone-expansion", typeof(bool?))]
        public  bool? NoLunCloneExpansion { 
            get { return this.NoLunCloneExpansionField; }
            set { this.NoLunCloneExpansionField = value; NoLunCloneExpansionSpecified = true; }
        }
        [XmlElement("primary-path", typeof(string))]
        public  string PrimaryPath {  get { return this.PrimaryPathField; } set { this.PrimaryPathField = value; } }
        [XmlElement("secondary-path", typeof(string))]
        public  string SecondaryPath {  get { return this.SecondaryPathField; } set { this.SecondaryPathField = value; } }
        [XmlElement("secondary-snapshot", typeof(string))]
        public  string SecondarySnapshot {  get { return this.SecondarySnapshotField; } set { this.SecondarySnapshotField = value; } }
        [XmlElement("secondary-system", typeof(string))]
        public  string SecondarySystem {  get { return this.SecondarySystemField; } set { this.SecondarySystemField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class SnapvaultPrimaryInitiateIncrementalRestoreTransferResult : ApiResult {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("snapvault-chained-destination-info", Namespace="", IsNullable=false)]
    public partial class SnapvaultChainedDestinationInfo : NaSerializable {
        private string DestinationPathField;
        private string DestinationSystemField;
        [XmlElement("destination-path", typeof(string))]
        public  string DestinationPath {  get { return this.DestinationPathField; } set { this.DestinationPathField = value; } }
        [XmlElement("destination-system", typeof(string))]
        public  string DestinationSystem {  get { return this.DestinationSystemField; } set { this.DestinationSystemField = value; } }
    }
}
