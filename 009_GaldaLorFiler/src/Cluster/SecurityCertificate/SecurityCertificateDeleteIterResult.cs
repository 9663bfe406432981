namespace GaldaLor.Filer.Cluster.SecurityCertificate
{
    using global::System.Xml.Serialization;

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
        /// Element failureList of type SecurityCertificateDeleteIterInfo returned by
        /// the API. 
        /// Hint: List of certificates that failed deletion.
        /// </summary>
        [XmlArray("failure-list")]
        [XmlArrayItem("security-certificate-delete-iter-info")]
        public SecurityCertificateDeleteIterInfo[] FailureList
        {
            // An absent failure-list leaves this unset, so it can be null; an empty wrapper gives
            // an empty array. Items share their element name with SuccessList.
            get { return FailureListField; }
            set { FailureListField=value;}
        }
        
        /// <summary>
        /// string Element nextTag
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Same type as the Tag request property. It stays unset when the reply has no
            // next-tag.
            get { return NextTagField; }
            set { NextTagField=value;}
        }
        
        /// <summary>
        /// long Element numFailed
        /// </summary>
        [XmlElement("num-failed")]
        public long? NumFailed
        {
            get { return NumFailedField; }
            set 
            {
                NumFailedField=value; 
                // The setter also runs during deserialization, so a received num-failed marks
                // NumFailedSpecified.
                NumFailedSpecified=true;
            }
        }
        
        /// <summary>
        /// long Element numSucceeded
        /// </summary>
        [XmlElement("num-succeeded")]
        public long? NumSucceeded
        {
            get { return NumSucceededField; }
            set 
            {
                NumSucceededField=value; 
                // Nothing here checks NumSucceeded against SuccessList.Length, so read the list
                // itself when the entries matter.
                NumSucceededSpecified=true;
            }
        }
        
        /// <summary>
        /// Element successList of type SecurityCertificateDeleteIterInfo returned by
        /// the API. 
        /// Hint: List of certificates that were successfully deleted.
        /// </summary>
        [XmlArray("success-list")]
        [XmlArrayItem("security-certificate-delete-iter-info")]
        public SecurityCertificateDeleteIterInfo[] SuccessList
        {
            // It can be null when success-list is absent, so guard before iterating.
            get { return SuccessListField; }
            set { SuccessListField=value;}
        }
    }
}
