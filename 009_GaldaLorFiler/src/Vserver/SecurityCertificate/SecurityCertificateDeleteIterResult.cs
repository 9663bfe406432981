namespace GaldaLor.Filer.Vserver.SecurityCertificate
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.SecurityCertificate;
    
    /// <summary>
    /// Delete one or more security certificates. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: security-certificate-delete-iter</summary>
    [XmlRoot("results")]
    public partial class SecurityCertificateDeleteIterResult : ApiResult
    {
        private SecurityCertificateDeleteIterInfo[] FailureListField;
        private string NextTagField;
        private long? NumFailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
        private long? NumSucceededField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
        private SecurityCertificateDeleteIterInfo[] SuccessListField;
        
        /// <summary>
        /// List of Security certificate delete iterations failure that includes certificate-name, Vserver and it's corresponding 
        /// error message. <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("security-certificate-delete-iter-info")]
        public SecurityCertificateDeleteIterInfo[] FailureList
        {
            get
            {
                // FailureList is null when the response has no failure-list element. Check for
                // null before reading entries.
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
                // When NextTag is null, all matching certificates have been processed.
                return NextTagField;
            }
            set
            {
                NextTagField = value;
            }
        }
        
        /// <summary>
        /// Total number of security certificates that failed to be deleted, used when input ':return-failure-list' is "true"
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
                // This setter also runs while reading a response, so a num-failed read from the
                // response sets NumFailedSpecified.
                NumFailedSpecified = true;
            }
        }
        
        /// <summary>
        /// Total number of security certificates successfully deleted, used when input ':return-success-list' is "true". 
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
                // Assigning any value, null included, sets NumSucceededSpecified to true.
                NumSucceededSpecified = true;
            }
        }
        
        /// <summary>
        /// List of Security certificate delete iterations success that includes certificate-name, Vserver that is deleted and 
        /// serial-number of that certificate. <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlArray("success-list")]
        [XmlArrayItem("security-certificate-delete-iter-info")]
        public SecurityCertificateDeleteIterInfo[] SuccessList
        {
            get
            {
                // Both lists use the same item element name, so only the wrapper element
                // distinguishes a success entry from a failure entry.
                return SuccessListField;
            }
            set
            {
                SuccessListField = value;
            }
        }
    }
}
