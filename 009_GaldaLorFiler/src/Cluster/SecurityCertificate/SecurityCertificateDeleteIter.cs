/*
 * Describes a security-certificate-delete-iter request for XML serialization, and NaApi binds
 * SecurityCertificateDeleteIterResult to it as the response type. A CertificateInfo query selects
 * the certificates, and Tag and MaxRecords carry paging input. Four nullable options control
 * failure handling and which outcome lists come back. Each option has an XmlIgnore Specified flag
 * that its setter raises, so XmlSerializer writes only the options a caller has assigned. The
 * result type has matching failure-list, success-list, num-failed, num-succeeded and next-tag
 * elements.
 */
namespace GaldaLor.Filer.Cluster.SecurityCertificate
{
    using global::System.Xml.Serialization;

    [XmlRoot("security-certificate-delete-iter")]

    public partial class SecurityCertificateDeleteIter : NaApi<SecurityCertificateDeleteIterResult>
    {
        /// <summary>
        /// Left unset, continue-on-failure is absent from the request rather than sent as false,
        /// because its flag stays false.
        /// </summary>
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// The query is the only selector here. A null query leaves out the query element, and this
        /// class does not prevent sending that.
        /// </summary>
        private CertificateInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        /// <summary>
        /// Tag is a plain string, and the result exposes next-tag with the same type.
        /// </summary>
        private string TagField;
        /// <summary>
        /// bool Element continueOnFailure
        /// </summary>
        [XmlElement("continue-on-failure")]
        public bool? ContinueOnFailure
        {
            get { return ContinueOnFailureField; }
            set 
            {
                ContinueOnFailureField=value; 
                // This raises the flag even when value is null, so ContinueOnFailure = null still
                // counts as specified.
                ContinueOnFailureSpecified=true;
            }
        }
        
        /// <summary>
        /// long Element maxFailureCount
        /// </summary>
        [XmlElement("max-failure-count")]
        public long? MaxFailureCount
        {
            get { return MaxFailureCountField; }
            set 
            {
                MaxFailureCountField=value; 
                // No range check is made, so MaxFailureCount = 0 or a negative count is stored and
                // written as given.
                MaxFailureCountSpecified=true;
            }
        }
        
        /// <summary>
        /// long Element maxRecords
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set 
            {
                MaxRecordsField=value; 
                // This uses the same store-then-flag order as the other options, and the flag
                // remains true until a caller clears it.
                MaxRecordsSpecified=true;
            }
        }
        
        /// <summary>
        /// Query of type CertificateInfo
        /// </summary>
        [XmlElement("query")]
        public CertificateInfo Query
        {
            get { return QueryField; }
            set { QueryField=value;}
        }
        
        /// <summary>
        /// bool Element returnFailureList
        /// </summary>
        [XmlElement("return-failure-list")]
        public bool? ReturnFailureList
        {
            get { return ReturnFailureListField; }
            set 
            {
                ReturnFailureListField=value; 
                // For example, ReturnFailureList = false writes return-failure-list with false
                // instead of leaving it out.
                ReturnFailureListSpecified=true;
            }
        }
        
        /// <summary>
        /// bool Element returnSuccessList
        /// </summary>
        [XmlElement("return-success-list")]
        public bool? ReturnSuccessList
        {
            get { return ReturnSuccessListField; }
            set 
            {
                ReturnSuccessListField=value; 
                // The success list and the failure list are requested separately, and nothing here
                // ties one flag to the other.
                ReturnSuccessListSpecified=true;
            }
        }
        
        /// <summary>
        /// string Element tag
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            get { return TagField; }
            set { TagField=value;}
        }
    }
}
