/*
 * Describes one security-certificate-ca-issued-get-iter request for XML serialization, and NaApi
 * binds SecurityCertificateCaIssuedGetIterResult to it as the response type.
 * CertificateCaIssuedInfo objects serve as both the query filter and the desired-attributes
 * template. MaxRecords and Tag carry paging input, and the result returns a next-tag string next
 * to the certificate list.
 */
namespace GaldaLor.Filer.Cluster.SecurityCertificate
{
    using global::System.Xml.Serialization;

    [XmlRoot("security-certificate-ca-issued-get-iter")]

    public partial class SecurityCertificateCaIssuedGetIter : NaApi<SecurityCertificateCaIssuedGetIterResult>
    {
        private CertificateCaIssuedInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// This flag is excluded from the XML but decides whether max-records is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CertificateCaIssuedInfo QueryField;
        private string TagField;
        /// <summary>
        /// Attributes of type CertificateCaIssuedInfo returned by this method
        /// </summary>
        [XmlElement("desired-attributes")]
        public CertificateCaIssuedInfo DesiredAttributes
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField=value;}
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
                // The flag is set together with the value on every assignment, including null, and
                // nothing here resets it.
                MaxRecordsSpecified=true;
            }
        }
        
        /// <summary>
        /// Query of type CertificateCaIssuedInfo
        /// </summary>
        [XmlElement("query")]
        public CertificateCaIssuedInfo Query
        {
            get { return QueryField; }
            set { QueryField=value;}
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
