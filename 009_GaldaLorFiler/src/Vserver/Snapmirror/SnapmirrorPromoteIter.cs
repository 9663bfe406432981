namespace GaldaLor.Filer.Vserver.Snapmirror
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor.Filer.Vserver.Snapmirror;

    /// <summary>
    /// Promotes one or more relationships. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: snapmirror-promote-iter</summary>
    [XmlRoot("snapmirror-promote-iter")]
    public partial class SnapmirrorPromoteIter : NaApi<SnapmirrorPromoteIterResult>
    {
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private SnapmirrorInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        
        /// <summary>
        /// If set to "true", continue seeking more SnapMirror destinations to promote, even on failure of previous 
        /// destinations. The default is "false". <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get
            {
                // Leave this property unassigned to let the server apply its default of false.
                return ContinueOnFailureField;
            }
            set
            {
                ContinueOnFailureField = value;
                // Any assignment, including false or null, sets the flag and asks for
                // continue-on-failure to be written.
                ContinueOnFailureSpecified = true;
            }
        }
        
        /// <summary>
        /// Maximum number of failures encountered before aborting the operation.
        ///  <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount
        {
            get
            {
                // MaxFailureCount sets how many failures are tolerated. For example, 3 aborts the
                // operation once the third failure is encountered.
                return MaxFailureCountField;
            }
            set
            {
                MaxFailureCountField = value;
                // MaxFailureCount is written only after it has been assigned. An untouched
                // property leaves the element out of the request.
                MaxFailureCountSpecified = true;
            }
        }
        
        /// <summary>
        /// The maximum number of object records to return in 'results', subject to the size of the 'results' XML element 
        /// limitation of 1 megabytes. If this parameter is absent or specified as 0, then as many records are returned as 
        /// possible given space constraints. <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get
            {
                // Leaving MaxRecords unassigned omits max-records, which the server treats the
                // same as sending 0.
                return MaxRecordsField;
            }
            set
            {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The query element for the SnapMirror promotions. <p>Attributes: required-for-create, abstract, non-modifiable</summary>
        [XmlElement("query")]
        public SnapmirrorInfo Query
        {
            get
            {
                // Query has no Specified flag, so a null value drops the element even though the
                // server requires it.
                return QueryField;
            }
            set
            {
                QueryField = value;
            }
        }
        
        /// <summary>
        /// Boolean to control whether to return the failing entries in the 'failure-list' part of the output. 
        ///  <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList
        {
            get
            {
                return ReturnFailureListField;
            }
            set
            {
                ReturnFailureListField = value;
                // Assign true here if the result's FailureList should be filled in.
                ReturnFailureListSpecified = true;
            }
        }
        
        /// <summary>
        /// Boolean to control whether to return the successful entries in the 'success-list' part of the output. 
        ///  <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList
        {
            get
            {
                return ReturnSuccessListField;
            }
            set
            {
                ReturnSuccessListField = value;
                // Assign true here if the result's SuccessList should be filled in.
                ReturnSuccessListSpecified = true;
            }
        }
        
        /// <summary>
        /// The tag element is used for fast iteration of objects on the SnapMirror relationships. The value for the first 
        /// iteration should always be specified as "" and for subsequent iterations, the caller is expected to pass in the 
        /// value returned by 'next-tag' element by the previous iteration. When 'next-tag' is absent, it indicates the end of 
        /// objects. <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("tag")]
        public string Tag
        {
            get
            {
                // For each follow-up call, copy SnapmirrorPromoteIterResult.NextTag into this
                // property unchanged.
                return TagField;
            }
            set
            {
                TagField = value;
            }
        }
    }
}
