namespace GaldaLor.Filer.Vserver.Snapmirror
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Snapmirror;

    /// <summary>
    /// Delete one or more SnapMirror relationships. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: snapmirror-destroy-iter</summary>
    [XmlRoot("results")]
    public partial class SnapmirrorDestroyIterResult : ApiResult
    {
        private SnapmirrorDestroyIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private SnapmirrorDestroyIterInfo[] SuccessListField;
        
        /// <summary>
        /// the List of SnapmirrorDestroyIterInfo. <p> Attributes: optional-for-create, modifiable </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("snapmirror-destroy-iter-info")]
        public SnapmirrorDestroyIterInfo[] FailureList
        {
            get
            {
                // FailureList is null if the response has no failure-list element. Test for null
                // before use.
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
                // A null NextTag means the server sent no next-tag and the iteration is finished.
                return NextTagField;
            }
            set
            {
                NextTagField = value;
            }
        }
        
        /// <summary>
        /// Total number of SnapMirror destinations that failed to be destroyed, used when input ':return-failure-list' is "true". 
        /// <p>Attributes: required-for-create, non-modifiable</summary>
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
                // The setter also runs during deserialization, so a num-failed read from a
                // response marks the value as specified.
                NumFailedSpecified = true;
            }
        }
        
        /// <summary>
        /// Total number of SnapMirror destinations successfully destroyed, used when input ':return-success-list' is "true". 
        /// <p>Attributes: required-for-create, non-modifiable</summary>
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
                // Assigning null still sets NumSucceededSpecified to true.
                NumSucceededSpecified = true;
            }
        }
        
        /// <summary>
        /// the List of SnapmirrorDestroyIterInfo. <p> Attributes: optional-for-create, modifiable </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("snapmirror-destroy-iter-info")]
        public SnapmirrorDestroyIterInfo[] SuccessList
        {
            get
            {
                // SuccessList and FailureList share the same item element name, so each entry is
                // placed only by its wrapper element.
                return SuccessListField;
            }
            set
            {
                SuccessListField = value;
            }
        }
    }
}
