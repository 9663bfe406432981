namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Iteratively modifies attributes for up to a specified number of
    ///                 volume objects. Volumes to modify can be restricted with a query.  Attributes
    ///                 to modify are specified in the attributes element.
    ///                 Return success or failure information for each
    ///                 volume.
    /// </summary>
    [XmlRoot("volume-modify-iter-async")]
    public partial class VolumeModifyIterAsync : NaApi<GaldaLor.Filer.Cluster.Volume.VolumeModifyIterAsyncResult> {
        private GaldaLor.Filer.Cluster.Volume.VolumeAttributes AttributesField;
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Volume.VolumeAttributes QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        /// <summary>
        /// The volume attributes to be modified for all the volumes
        ///                 that match the <i>query</i> element.
        /// </summary>
        [XmlElement("attributes")]
        public GaldaLor.Filer.Cluster.Volume.VolumeAttributes Attributes {
            // Template of changes applied to every volume matched by Query. Fields left unset are
            // omitted from the XML and so are not sent as changes.
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
        
        /// <summary>
        /// If "true", this API will continue to modify the next matching volume
        /// if the modification of any volume fails for some reason.
        ///
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure {
            // Null means the element is not sent. Assigning any value, even false, marks it
            // specified.
            get {
                return this.ContinueOnFailureField;
            }
            set {
                this.ContinueOnFailureField = value;
                this.ContinueOnFailureSpecified = true;
            }
        }
        
        /// <summary>
        /// Maximum number of failures to encounter while performing the
        /// requested modifications.
        /// Applicable only if the 'continue-on-failure' flag is set to true.
        /// If the limit is reached, the iterative api will stop.
        /// Otherwise, the iterative API will continue processing all the records in the system.
        /// Optional - If not specified, all the records in the system will be processed.
        ///
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount {
            // Only takes effect when ContinueOnFailure is true. For example, a value of 3 stops
            // the run after the third failed volume.
            get {
                return this.MaxFailureCountField;
            }
            set {
                this.MaxFailureCountField = value;
                // Marks the value as specified on every assignment, so it is sent even when
                // ContinueOnFailure is not.
                this.MaxFailureCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Maximum number of VOLUMES to modify before returning; default/maximum 100.
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            // Example: 250 matching volumes at the default of 100 need three calls of 100, 100 and
            // 50, each resuming from the previous NextTag.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// If specified, identifies the subset of
        ///                 volume attributes to modify. <p>
        ///                 Cluster mode equivalent for 7-mode 'vol options'.
        ///                 </p>
        ///
        /// </summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Cluster.Volume.VolumeAttributes Query {
            // Selects which volumes Attributes is applied to. It shares the VolumeAttributes type,
            // so only its populated fields act as filters.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// If "true", this API will collect metric information on all
        /// the volumes that failed to be modified.
        /// Otherwise, only the number of modifications that failed would be returned.
        /// Optional - If not specified, API does not return information about individual
        /// volumes that failed modification.
        ///
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList {
            // When left unset, only the count in NumFailed describes the failures.
            get {
                return this.ReturnFailureListField;
            }
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }
        
        /// <summary>
        /// If "true", this API will collect metric information on all
        /// the volumes successfully modified. Otherwise, only the number
        /// of modifications would be returned. Optional - If not specified, API does not return
        /// information about individual volume success modifications.
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList {
            // When left unset, only NumSucceeded reports the successful modifications.
            get {
                return this.ReturnSuccessListField;
            }
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the continuation point for subsequent invocations
        ///                 of this API.  Specify "" for the initial call,
        ///                 subsequent calls will return "next-tag" as an output
        ///                 parameter; this should be passed back unchanged
        ///                 to continue.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            // Use "" on the first call. Null omits the element, which is a different request from
            // "".
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    /// Results for "volume-modify-iter-async" query.
    /// </summary>
    [XmlRoot("results")]
    public partial class VolumeModifyIterAsyncResult : ApiResult {
        private GaldaLor.Filer.Cluster.Volume.VolumeModifyIterAsyncInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private GaldaLor.Filer.Cluster.Volume.VolumeModifyIterAsyncInfo[] SuccessListField;
        /// <summary>
        /// Error details for the volumes that failed to be modified.
        /// This element will be returned only if 'return-failure-list' is set to
        /// 'true'.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("volume-modify-iter-async-info")]
        public GaldaLor.Filer.Cluster.Volume.VolumeModifyIterAsyncInfo[] FailureList {
            // Stays null unless ReturnFailureList was true, even when NumFailed is above zero.
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }
        
        /// <summary>
        /// If present, this is the value to pass in *tag* to identify the
        /// next set of volumes to scan.
        /// If not present, there are no more volumes to process.
        ///
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            // Loop until this is null. Passing it back unchanged resumes after the last volume
            // handled.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// The number of volumes modifications that were unsuccessful.
        /// </summary>
        [XmlElement("num-failed")]
        public long? NumFailed {
            // Example: NumFailed 3 with NumSucceeded 97 means 100 volumes were attempted in this
            // batch.
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                // Filling this from a response also raises the specified flag, so the object would
                // write it back out if re-serialized.
                this.NumFailedSpecified = true;
            }
        }
        
        /// <summary>
        /// The number of volumes successfully modified.
        /// </summary>
        [XmlElement("num-succeeded")]
        public long? NumSucceeded {
            get {
                return this.NumSucceededField;
            }
            set {
                this.NumSucceededField = value;
                this.NumSucceededSpecified = true;
            }
        }
        
        /// <summary>
        /// Success details for all the volumes that were successfully modified.
        /// This element will be returned only if 'return-success-list' is set to
        /// 'true'.
        ///
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("volume-modify-iter-async-info")]
        public GaldaLor.Filer.Cluster.Volume.VolumeModifyIterAsyncInfo[] SuccessList {
            // Null unless ReturnSuccessList was true. Entries use the same info type as
            // FailureList.
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
