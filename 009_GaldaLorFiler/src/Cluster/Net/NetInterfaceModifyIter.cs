namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Modifies the firewall configuration of the nodes that match a query.
    /// All inputs are optional unless otherwise specified.
    /// </summary>
    [XmlRoot("net-firewall-config-modify-iter")]
    public partial class NetFirewallConfigModifyIter : NaApi<NetFirewallConfigModifyIterResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        
        /// <summary>
        /// Attributes holds the new values and Query selects which nodes receive them. Both are
        /// reference types with no specified flag, so a null one is left out of the request.
        /// </summary>
        private NetFirewallConfigInfo AttributesField;
        
        /// <summary>
        /// The nullable value-type fields below are paired with a specified flag that their setters
        /// raise, so each element goes out only after its property has been assigned.
        /// </summary>
        private bool? ContinueOnFailureField;
        
        private long? MaxFailureCountField;
        
        private long? MaxRecordsField;
        
        private NetFirewallConfigInfo QueryField;
        
        private bool? ReturnFailureListField;
        
        private bool? ReturnSuccessListField;
        
        /// <summary>
        /// Copy the NextTag of a previous result here to resume the run where that call stopped.
        /// Left null, no tag element is sent.
        /// </summary>
        private string TagField;
        
        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// </summary>
        [XmlElement("attributes")]
        public NetFirewallConfigInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
        
        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure {
            get {
                return this.ContinueOnFailureField;
            }
            set {
                this.ContinueOnFailureField = value;
                // Any assignment, null included, raises the flag, and nothing in this class lowers
                // it again. Clearing the value back to null therefore does not drop the element.
                this.ContinueOnFailureSpecified = true;
            }
        }
        
        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount {
            get {
                return this.MaxFailureCountField;
            }
            set {
                this.MaxFailureCountField = value;
                this.MaxFailureCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// </summary>
        [XmlElement("query")]
        public NetFirewallConfigInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList {
            get {
                return this.ReturnFailureListField;
            }
            set {
                this.ReturnFailureListField = value;
                this.ReturnFailureListSpecified = true;
            }
        }
        
        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList {
            get {
                return this.ReturnSuccessListField;
            }
            set {
                this.ReturnSuccessListField = value;
                this.ReturnSuccessListSpecified = true;
            }
        }
        
        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    /// Results returned by NetFirewallConfigModifyIter API
    /// </summary>
    [XmlRoot("results")]
    public partial class NetFirewallConfigModifyIterResult : ApiResult {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        
        /// <summary>
        /// FailureList and SuccessList stay null when the response has no such element, so check
        /// for null before iterating. The XmlArrayItem name must match the response exactly,
        /// because XmlSerializer skips elements it does not recognise.
        /// </summary>
        private NetFirewallConfigModifyIterInfo[] FailureListField;
        
        /// <summary>
        /// A null NextTag means the server sent no tag. Otherwise pass it back as Tag on the next
        /// call to continue.
        /// </summary>
        private string NextTagField;
        
        /// <summary>
        /// NumFailed and NumSucceeded count the records processed in this call. For example, 3
        /// matching nodes with 1 error give NumSucceeded 2 and NumFailed 1.
        /// </summary>
        private long? NumFailedField;
        
        private long? NumSucceededField;
        
        private NetFirewallConfigModifyIterInfo[] SuccessListField;

        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// <p>
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("net-firewall-config-modify-iter-info")]
        public NetFirewallConfigModifyIterInfo[] FailureList {
            get {
                return this.FailureListField;
            }
            set {
                this.FailureListField = value;
            }
        }
        
        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// <p>
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// <p>
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [XmlElement("num-failed")]
        public long? NumFailed {
            get {
                return this.NumFailedField;
            }
            set {
                this.NumFailedField = value;
                this.NumFailedSpecified = true;
            }
        }
        
        /// <summary>
        /// Available in Data ONTAP 8.1 and later.
        /// <p>
        /// Attributes: non-creatable, non-modifiable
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
        /// Available in Data ONTAP 8.1 and later.
        /// <p>
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("net-firewall-config-modify-iter-info")]
        public NetFirewallConfigModifyIterInfo[] SuccessList {
            get {
                return this.SuccessListField;
            }
            set {
                this.SuccessListField = value;
            }
        }
    }
}
