using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.SecurityCertificate
{
    /// <summary>
    /// Class to invoke API: SecurityCertificateGetIter
    /// </summary>
    [XmlRootAttribute("security-certificate-get-iter")]
    public partial class SecurityCertificateGetIter : NaApi<SecurityCertificateGetIterResult>
    {
        private global::GaldaLor.Filer.Cluster.SecurityCertificate.CertificateInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Cluster.SecurityCertificate.CertificateInfo QueryField;
        private string TagField;
        /// <summary>
        /// Constructors for SecurityCertificateGetIter
        /// </summary>
        public SecurityCertificateGetIter()
        {
        }

        /// <summary>
        /// element: desired-attributes
        /// Information about the digital certificate configured for the cluster or any of the Vservers within the cluster. Fields that are specified as desired attributes will be returned in the output.
        /// type: CertificateInfo
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.SecurityCertificate.CertificateInfo DesiredAttributes
        {
            // Only the fields filled in here are named as wanted in the output. A null value
            // leaves desired-attributes out.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// element: max-records
        /// The maximum number of records to return in this call. Default: 20
        /// type: long
        /// </summary>
        [XmlElementAttribute("max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            // Any assignment, null included, sets MaxRecordsSpecified, and nothing in this setter
            // resets it. The server default of 20 applies only when max-records is not sent.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// element: query
        /// Information about the digital certificate configured for the cluster or any of the Vservers within the cluster.
        /// type: CertificateInfo
        /// </summary>
        [XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Cluster.SecurityCertificate.CertificateInfo Query
        {
            // Certificates of the cluster and of its Vservers are both in scope. A null value
            // leaves query out of the request.
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// element: tag
        /// Tag from a previous call indicating where to start retrieving records from
        /// type: string
        /// </summary>
        [XmlElementAttribute("tag")]
        public string Tag
        {
            // Copy NextTag from the previous SecurityCertificateGetIterResult here to continue. A
            // null value leaves tag out.
            get { return TagField; }
            set { TagField = value; }
        }
    }
}
