namespace GaldaLor.Filer.Vserver.Snapmirror
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor.Filer.Vserver.Snapmirror;

    /// <summary>
    /// Delete one or more SnapMirror relationships. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: snapmirror-destroy-iter</summary>
    [XmlRoot("snapmirror-destroy-iter")]
    public partial class SnapmirrorDestroyIter : NaApi<SnapmirrorDestroyIterResult>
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
        /// If set to "true", continue seeking more SnapMirror destinations to delete, even on failure of previous destinations. 
        /// The default is "false". <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get
            {
                // Leaving this unassigned keeps the server default of false, so the first failure
                // stops the remaining deletes.
                return ContinueOnFailureField;
            }
            set
            {
                ContinueOnFailureField = value;
                // Any assignment marks continue-on-failure as present, even when the value
                // assigned is null.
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
                // With a value of 2, for example, the delete aborts when the second failure is
                // encountered.
                return MaxFailureCountField;
            }
            set
            {
                MaxFailureCountField = value;
                // MaxFailureCount is written only once it has been set, and the flag is never
                // reset here.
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
                return MaxRecordsField;
            }
            set
            {
                MaxRecordsField = value;
                // An unassigned MaxRecords omits max-records, which the server handles the same
                // way as an explicit 0.
                MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The query element for the SnapMirrors to delete. <p>Attributes: required-for-create, abstract, non-modifiable</summary>
        [XmlElement("query")]
        public SnapmirrorInfo Query
        {
            get
            {
                // SnapmirrorInfo acts here as a filter for which relationships are deleted. A null
                // Query omits the required element.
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
                // Assign true to receive per-relationship failure entries in
                // SnapmirrorDestroyIterResult.FailureList.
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
                // Assign true to receive per-relationship success entries in
                // SnapmirrorDestroyIterResult.SuccessList.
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
                // For each later call, set this to the NextTag returned by the previous one.
                return TagField;
            }
            set
            {
                TagField = value;
            }
        }
    }
}
