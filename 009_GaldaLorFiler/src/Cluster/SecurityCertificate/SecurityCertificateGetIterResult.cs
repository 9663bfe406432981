using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.SecurityCertificate
{
    /// <summary>
    /// Results for SecurityCertificateGetIter
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class SecurityCertificateGetIterResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.SecurityCertificate.CertificateInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Constructors for SecurityCertificateGetIterResult
        /// </summary>
        ///
        public SecurityCertificateGetIterResult()
        {
        }

        /// <summary>
        /// element: attributes-list
        /// Specifies the digital certificate configured for the cluster or any of the Vservers within the cluster.
        /// type: CertificateInfo
        /// </summary>
        [XmlArrayAttribute("attributes-list")]
        [XmlArrayItemAttribute("certificate-info")]
        public global::GaldaLor.Filer.Cluster.SecurityCertificate.CertificateInfo[] AttributesList
        {
            // Items arrive as certificate-info elements inside attributes-list. A response without
            // attributes-list leaves this null, not an empty array, so check before iterating.
            get { return AttributesListField; }
            set
            {
                AttributesListField = value;
            }
        }

        /// <summary>
        /// element: next-tag
        /// Tag for the next call
        /// type: string
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag
        {
            // Pass this to the next request's Tag to fetch further certificates. It stays null
            // when the response has no next-tag.
            get { return NextTagField; }
            set
            {
                NextTagField = value;
            }
        }

        /// <summary>
        /// element: num-records
        /// Total number of certificates for the cluster server and all associated Vserver servers.
        /// type: long
        /// </summary>
        [XmlElementAttribute("num-records")]
        public long? NumRecords
        {
            // Null when num-records is absent from the response.
            get { return NumRecordsField; }
            set
            {
                NumRecordsField = value;
            }
        }
    }
}
