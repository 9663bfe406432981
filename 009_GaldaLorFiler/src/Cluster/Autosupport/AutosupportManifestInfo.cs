namespace GaldaLor.Filer.Cluster.Autosupport {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Autosupport subsystem information containing an overview about its collections (cf.
    /// invoke-autosupport-manifest-collect), its results (cf. invoke-autosupport-manifest-upload)
    /// and its current Autosupport queue (cf. list-autosupport-manifest-headers).
    /// </summary>
    [XmlRoot("autosupport-manifest-info")]
    public partial class AutosupportManifestInfo : NaSerializable {
        private string BodyFileField;
        private string CmdField;
        private string CmdTgtField;
        private string ContentTypeField;
        private string ErrorField;
        private string NodeNameField;
        private global::System.Nullable<long> PrioNumField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PrioNumSpecified;
        private string QueryField;
        private global::System.Nullable<decimal> SeqNumField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SeqNumSpecified;
        private global::System.Nullable<decimal> SizeCollectedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeCollectedSpecified;
        private string StatusField;
        private string SubsystemField;
        private global::System.Nullable<decimal> TimeCollectedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeCollectedSpecified;
        
        /// <summary>
        /// Pathname of the body file
        /// </summary>
        [XmlElement("body-file")]
        public string BodyFile {
            // Body file, command, target and content type are plain text. None of them carries a
            // Specified flag, and each is omitted when null.
            get {
                return this.BodyFileField;
            }
            set {
                this.BodyFileField = value;
            }
        }
        
        /// <summary>
        /// CLI command to run
        /// </summary>
        [XmlElement("cmd")]
        public string Cmd {
            get {
                return this.CmdField;
            }
            set {
                this.CmdField = value;
            }
        }
        
        /// <summary>
        /// CLI command target
        /// </summary>
        [XmlElement("cmd-tgt")]
        public string CmdTgt {
            get {
                return this.CmdTgtField;
            }
            set {
                this.CmdTgtField = value;
            }
        }
        
        /// <summary>
        /// Type of the content.
        /// </summary>
        [XmlElement("content-type")]
        public string ContentType {
            get {
                return this.ContentTypeField;
            }
            set {
                this.ContentTypeField = value;
            }
        }
        
        /// <summary>
        /// Detailed error message
        /// </summary>
        [XmlElement("error")]
        public string Error {
            get {
                return this.ErrorField;
            }
            set {
                this.ErrorField = value;
            }
        }
        
        /// <summary>
        /// Node name
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
        
        /// <summary>
        /// Priority: The larger number means the higher priority
        /// </summary>
        [XmlElement("prio-num")]
        public System.Nullable<long> PrioNum {
            // Higher numbers rank first, so an entry with priority 5 comes before one with 2 when
            // ordering by priority.
            get {
                return this.PrioNumField;
            }
            set {
                this.PrioNumField = value;
                // The numeric setters in this class raise their Specified flags. The flag stays
                // set even when null is assigned later.
                this.PrioNumSpecified = true;
            }
        }
        
        /// <summary>
        /// The URI path to a file being requested. Optional only for GET
        /// </summary>
        [XmlElement("query")]
        public string Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Sequence number of this message
        /// </summary>
        [XmlElement("seq-num")]
        public System.Nullable<decimal> SeqNum {
            // Held as decimal rather than long. Keep that type when storing or comparing sequence
            // numbers.
            get {
                return this.SeqNumField;
            }
            set {
                this.SeqNumField = value;
                this.SeqNumSpecified = true;
            }
        }
        
        /// <summary>
        /// Size of the collected data in kilobytes
        /// </summary>
        [XmlElement("size-collected")]
        public System.Nullable<decimal> SizeCollected {
            // Kilobytes: 2048 means two megabytes of collected data.
            get {
                return this.SizeCollectedField;
            }
            set {
                this.SizeCollectedField = value;
                this.SizeCollectedSpecified = true;
            }
        }
        
        /// <summary>
        /// Short status message
        /// </summary>
        [XmlElement("status")]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        /// <summary>
        /// An Autosupport Subsystem which generated this message
        /// </summary>
        [XmlElement("subsystem")]
        public string Subsystem {
            get {
                return this.SubsystemField;
            }
            set {
                this.SubsystemField = value;
            }
        }
        
        /// <summary>
        /// Time spent in collecting data in milliseconds
        /// </summary>
        [XmlElement("time-collected")]
        public System.Nullable<decimal> TimeCollected {
            // Milliseconds: 1500 means the collection took one and a half seconds.
            get {
                return this.TimeCollectedField;
            }
            set {
                this.TimeCollectedField = value;
                this.TimeCollectedSpecified = true;
            }
        }
    }
}
