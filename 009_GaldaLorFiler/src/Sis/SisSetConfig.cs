namespace GaldaLor.Filer.Sis {
    
    /// <summary>
    /// Sets the configuration values for a flexible volume
    /// or an entire aggregate in the controller.
    /// 
    /// </summary>
    /// <param name="CompressionType">
    /// Compression type to use for compression operation.
    /// 
    /// </param>
    /// <param name="EnableCompression">
    /// Enable or disable compression.
    /// 
    /// </param>
    /// <param name="EnableIdd">
    /// Enables or disables aggressive duplication
    /// detection.
    /// 
    /// </param>
    /// <param name="EnableInlineCompression">
    /// Enable or disable inline compression.
    /// 
    /// </param>
    /// <param name="Path">
    /// The pathname of a sis-enabled volume.
    /// 
    /// If the pathname is /vol/, this means the operation 
    /// should be applied to the entire aggregate. Using /vol/
    /// as the path is supported only in DATA ONTAP 8.2 and later.
    /// 
    /// </param>
    /// <param name="QuickCheckFsize">
    /// Quick Check file size threshold in Kilobytes. It should be greater than zero
    /// </param>
    /// <param name="Schedule">
    /// Deduplication schedule. A possible value for
    /// the schedule is "auto", the schedule will be
    /// created based on the load on the filer.
    /// The use of "auto" value is not recommended when performing
    /// deduplication operations on any volume that is the source of,
    /// or is the destination of, an active SnapMirror relationship.
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("sis-set-config")]
    public partial class SisSetConfig : global::GaldaLor.NaApi<global::GaldaLor.Filer.Sis.SisSetConfigResult> {
        private string CompressionTypeField;
        private bool? EnableCompressionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableCompressionSpecified;
        private bool? EnableIddField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableIddSpecified;
        private bool? EnableInlineCompressionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableInlineCompressionSpecified;
        private string PathField;
        private decimal? QuickCheckFsizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuickCheckFsizeSpecified;
        private string ScheduleField;
        [global::System.Xml.Serialization.XmlElementAttribute("compression-type")]
        public string CompressionType {
            get {
                return this.CompressionTypeField;
            }
            set {
                this.CompressionTypeField = value;
            }
        }
        
        /// <summary>
        /// Assigning this raises EnableCompressionSpecified on every assignment, including null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("enable-compression")]
        public bool? EnableCompression {
            get {
                return this.EnableCompressionField;
            }
            set {
                this.EnableCompressionField = value;
                this.EnableCompressionSpecified = true;
            }
        }
        
        /// <summary>
        /// Assigning this raises EnableIddSpecified on every assignment, including null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("enable-idd")]
        public bool? EnableIdd {
            get {
                return this.EnableIddField;
            }
            set {
                this.EnableIddField = value;
                this.EnableIddSpecified = true;
            }
        }
        
        /// <summary>
        /// Assigning this raises EnableInlineCompressionSpecified on every assignment, including
        /// null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("enable-inline-compression")]
        public bool? EnableInlineCompression {
            get {
                return this.EnableInlineCompressionField;
            }
            set {
                this.EnableInlineCompressionField = value;
                this.EnableInlineCompressionSpecified = true;
            }
        }
        
        /// <summary>
        /// A path of exactly "/vol/" applies the settings to the entire aggregate rather than to
        /// one volume.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <summary>
        /// Threshold in kilobytes, and it should be greater than zero. The setter raises
        /// QuickCheckFsizeSpecified for any assigned value, including null or zero.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("quick-check-fsize")]
        public decimal? QuickCheckFsize {
            get {
                return this.QuickCheckFsizeField;
            }
            set {
                this.QuickCheckFsizeField = value;
                this.QuickCheckFsizeSpecified = true;
            }
        }
        
        /// <summary>
        /// The value "auto" lets the filer derive the schedule from its load. It is discouraged for
        /// volumes that are the source or destination of an active SnapMirror relationship.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("schedule")]
        public string Schedule {
            get {
                return this.ScheduleField;
            }
            set {
                this.ScheduleField = value;
            }
        }
    }
}
