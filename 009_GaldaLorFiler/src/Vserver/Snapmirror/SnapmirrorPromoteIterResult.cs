namespace GaldaLor.Filer.Vserver.Snapmirror
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Snapmirror;
    
    /// <summary>
    /// Promotes one or more relationships. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: snapmirror-promote-iter</summary>
    [XmlRoot("results")]
    public partial class SnapmirrorPromoteIterResult : ApiResult
    {
        private SnapmirrorPromoteIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private SnapmirrorPromoteIterInfo[] SuccessListField;
        /// <summary>
        /// Promote list of SnapMirror relationship failures with succeesful operation-ids and their corresponding failure 
        /// reasons.
        ///  <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("snapmirror-promote-iter-info")]
        public SnapmirrorPromoteIterInfo[] FailureList
        {
            get
            {
                // Deserialization leaves FailureList null when the response carries no
                // failure-list element, so check for null before iterating.
                return FailureListField;
            }
            set
            {
                FailureListField = value;
            }
        }
        
        /// <summary>
        /// The tag denoting the next object record to return. If 'next-tag' is absent from the output, all objects have been 
        /// returned. <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            get
            {
                // Pass this value back as the request's Tag to fetch the next page. A null here
                // means no next-tag came back and every record has been returned.
                return NextTagField;
            }
            set
            {
                NextTagField = value;
            }
        }
        
        /// <summary>
        /// Total number of SnapMirror promote failures, used when input ':return-failure-list' is true.
        ///  <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("num-failed")]
        public long? NumFailed
        {
            get
            {
                return NumFailedField;
            }
            set
            {
                NumFailedField = value;
                // Any assignment, even of null, marks num-failed as present. Deserialization also
                // goes through this setter, so a value read from the response sets the flag as
                // well.
                NumFailedSpecified = true;
            }
        }
        
        /// <summary>
        /// Total number of SnapMirror promote successes, used when input ':return-success-list' is true.
        ///  <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("num-succeeded")]
        public long? NumSucceeded
        {
            get
            {
                return NumSucceededField;
            }
            set
            {
                NumSucceededField = value;
                // The flag only ever becomes true here. Assigning null afterwards does not clear
                // it.
                NumSucceededSpecified = true;
            }
        }
        
        /// <summary>
        /// Promote list of SnapMirror relationship successes with corresponding operation-ids. 
        /// <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlArray("success-list")]
        [XmlArrayItem("snapmirror-promote-iter-info")]
        public SnapmirrorPromoteIterInfo[] SuccessList
        {
            get
            {
                // SuccessList uses the same item element name as FailureList, so only the wrapper
                // element tells the two lists apart.
                return SuccessListField;
            }
            set
            {
                SuccessListField = value;
            }
        }
    }
}
