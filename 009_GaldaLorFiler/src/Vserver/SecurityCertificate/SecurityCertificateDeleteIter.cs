namespace GaldaLor.Filer.Vserver.SecurityCertificate
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor.Filer.Vserver.SecurityCertificate;

    /// <summary>
    /// Delete one or more security certificates. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: security-certificate-delete-iter</summary>
    [XmlRoot("security-certificate-delete-iter")]
    public partial class SecurityCertificateDeleteIter : NaApi<SecurityCertificateDeleteIterResult>
    {
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CertificateInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        
        /// <summary>
        /// If set to "true", continue deleting security certificates, even on failure of one or more deletes. The default is 
        /// "false". <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get
            {
                // Leave this unassigned to keep the server default of false.
                return ContinueOnFailureField;
            }
            set
            {
                ContinueOnFailureField = value;
                // Setting the property, even to null, sets the flag that writes
                // continue-on-failure.
                ContinueOnFailureSpecified = true;
            }
        }
        
        /// <summary>
        /// Maximum number of failures encountered before aborting the operation. 
        /// <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount
        {
            get
            {
                // For example, a value of 5 lets the operation continue until five deletes have
                // failed.
                return MaxFailureCountField;
            }
            set
            {
                MaxFailureCountField = value;
                // MaxFailureCount is written only after assignment, and nothing here clears the
                // flag again.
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
                // Not assigning MaxRecords omits max-records, which the server treats as 0,
                // meaning as many records as fit.
                MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The query element for the security certificates to delete. <p>Attributes: required-for-create, abstract, 
        /// non-modifiable</summary>
        [XmlElement("query")]
        public CertificateInfo Query
        {
            get
            {
                // CertificateInfo selects the certificates to delete. Query has no Specified flag,
                // so null drops the required element.
                return QueryField;
            }
            set
            {
                QueryField = value;
            }
        }
        
        /// <summary>
        /// Boolean to control whether to return the failing entries in the 'failure-list' part of the output. 
        /// <p>Attributes: non-creatable, non-modifiable</summary>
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
                // Assign true to have the failing certificates listed in the result's FailureList.
                ReturnFailureListSpecified = true;
            }
        }
        
        /// <summary>
        /// Boolean to control whether to return the successful entries in the 'success-list' part of the output. 
        /// <p>Attributes: non-creatable, non-modifiable</summary>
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
                // Assign true to have the deleted certificates listed in the result's SuccessList.
                ReturnSuccessListSpecified = true;
            }
        }
        
        /// <summary>
        /// The tag element is used for fast iteration of objects on the security certificates. The value for the first iteration 
        /// should always be specified as "" and for subsequent iterations, the caller is expected to pass in the value returned 
        /// by 'next-tag' element by the previous iteration. When 'next-tag' is absent, it indicates the end of objects. 
        /// <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("tag")]
        public string Tag
        {
            get
            {
                // Pass the previous call's NextTag here unchanged to continue the iteration.
                return TagField;
            }
            set
            {
                TagField = value;
            }
        }
    }
}
