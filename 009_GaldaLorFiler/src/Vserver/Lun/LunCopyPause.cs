namespace GaldaLor.Filer.Vserver.Lun {
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    
    /// <summary>
    /// Pauses a LUN copy operation.
    /// </summary>
    [XmlRoot("lun-copy-pause")]
    public partial class LunCopyPause : GaldaLor.NaApi<LunCopyPauseResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
        private string JobUuidField;
        
        /// <summary>
        /// Any assignment to LunIndex sets LunIndexSpecified, so lun-index is written. JobUuid is a
        /// string and is simply omitted when null.
        /// </summary>
        private System.Nullable<long> LunIndexField;
        
        /// <summary>
        /// Parameterless constructor for XmlSerializer.
        /// </summary>
        public LunCopyPause() {
        }
        
        /// <summary>
        /// The UUID of the LUN copy job to pause.
        /// </summary>
        [XmlElement("job-uuid")]
        public string JobUuid {
            get {
                return this.JobUuidField;
            }
            set {
                this.JobUuidField = value;
            }
        }
        
        /// <summary>
        /// The index of the LUN copy operation to pause.
        /// </summary>
        [XmlElement("lun-index")]
        public System.Nullable<long> LunIndex {
            get {
                return this.LunIndexField;
            }
            set {
                this.LunIndexField = value;
                this.LunIndexSpecified = true;
            }
        }
    }
}
