using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.Security
{
    /// <summary>
    /// Class to invoke API: SecurityLoginGetIter
    /// </summary>
    [XmlRootAttribute("security-login-get-iter")]
    public partial class SecurityLoginGetIter : NaApi<SecurityLoginGetIterResult>
    {
        private global::GaldaLor.Filer.Cluster.Security.SecurityLoginAccountInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Cluster.Security.SecurityLoginAccountInfo QueryField;
        private string TagField;
        /// <summary>
        /// Constructors for SecurityLoginGetIter
        /// </summary>
        public SecurityLoginGetIter()
        {
        }

        /// <summary>
        /// element: desired-attributes
        /// Information about a security login account. Fields that are specified as desired attributes will be returned in the output
        /// type: SecurityLoginAccountInfo
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Security.SecurityLoginAccountInfo DesiredAttributes
        {
            // Only the fields filled in here are named as wanted in the output. A null value
            // leaves desired-attributes out of the request.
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
            // resets it. The server default of 20 records applies only when the element is not
            // sent.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// element: query
        /// Information about a security login account.
        /// type: SecurityLoginAccountInfo
        /// </summary>
        [XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Cluster.Security.SecurityLoginAccountInfo Query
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
            // Copy NextTag from the previous SecurityLoginGetIterResult here to continue. A null
            // value leaves tag out.
            get { return TagField; }
            set { TagField = value; }
        }
    }
}
