namespace GaldaLor.Filer.Snapmirror
{
    using System;
    using System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-get-volume-status", Namespace="", IsNullable=false)]
    public partial class SnapmirrorGetVolumeStatus : NaApi<SnapmirrorGetVolumeStatusResult> {
        [XmlElement("volume", typeof(string))]
        public  string Volume {  get { return this.VolumeField; } set { this.VolumeField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class SnapmirrorGetVolumeStatusResult : ApiResult {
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
