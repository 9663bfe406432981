namespace GaldaLor.Filer.Snapmirror
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-get-volume-status", Namespace="", IsNullable=false)]
    public partial class SnapmirrorGetVolumeStatus : NaApi<SnapmirrorGetVolumeStatusResult> {
        private string VolumeField;
        [XmlElement("volume", typeof(string))]
        public  string Volume {  get { return this.VolumeField; } set { this.VolumeField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class SnapmirrorGetVolumeStatusResult : ApiResult {
        private bool? IsDestinationField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDestinationSpecified;
        private bool? IsSourceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSourceSpecified;
        private bool? IsTransferBrokenField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsTransferBrokenSpecified;
        private bool? IsTransferInProgressField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsTransferInProgressSpecified;
        [XmlElement("is-destination", typeof(bool?))]
        public  bool? IsDestination { 
            get { return this.IsDestinationField; }
            set { this.IsDestinationField = value; IsDestinationSpecified = true; }
        }
        [XmlElement("is-source", typeof(bool?))]
        public  bool? IsSource { 
            get { return this.IsSourceField; }
            set { this.IsSourceField = value; IsSourceSpecified = true; }
        }
        [XmlElement("is-transfer-broken", typeof(bool?))]
        public  bool? IsTransferBroken { 
            get { return this.IsTransferBrokenField; }
            set { this.IsTransferBrokenField = value; IsTransferBrokenSpecified = true; }
        }
        [XmlElement("is-transfer-in-progress", typeof(bool?))]
        public  bool? IsTransferInProgress { 
            get { return this.IsTransferInProgressField; }
            set { this.IsTransferInProgressField = value; IsTransferInProgressSpecified = true; }
        }
    }
}
