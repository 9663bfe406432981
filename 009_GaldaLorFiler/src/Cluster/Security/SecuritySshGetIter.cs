using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.Security
{
    /// <summary>
    /// Class to invoke API: SecuritySshGetIter
    /// </summary>
    [XmlRootAttribute("security-ssh-get-iter")]
    public partial class SecuritySshGetIter : NaApi<SecuritySshGetIterResult>
    {
        private global::GaldaLor.Filer.Cluster.Security.SecuritySshInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Cluster.Security.SecuritySshInfo QueryField;
        private string TagField;
        /// <summary>
        /// Constructors for SecuritySshGetIter
        /// </summary>
        public SecuritySshGetIter()
        {
        }

        /// <summary>
        /// element: desired-attributes
        /// Security Ssh settings
        /// type: SecuritySshInfo
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Security.SecuritySshInfo DesiredAttributes
        {
            // A null value leaves desired-attributes out of the request.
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
            // Any assignment, null included, also sets MaxRecordsSpecified, and this setter never
            // clears it. By name the flag follows the XmlSerializer <Name>Specified pattern that
            // decides whether max-records is written.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// element: query
        /// Security Ssh settings
        /// type: SecuritySshInfo
        /// </summary>
        [XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Cluster.Security.SecuritySshInfo Query
        {
            // A null value leaves query out of the request.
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
            // To continue a listing, copy NextTag from the previous SecuritySshGetIterResult here.
            // A null value leaves tag out.
            get { return TagField; }
            set { TagField = value; }
        }
    }
}
