using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.Security
{
    /// <summary>
    /// Results for SecurityLoginGetIter
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class SecurityLoginGetIterResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.Security.SecurityLoginAccountInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Constructors for SecurityLoginGetIterResult
        /// </summary>
        ///
        public SecurityLoginGetIterResult()
        {
        }

        /// <summary>
        /// element: attributes-list
        /// Information about a security login account.
        /// type: SecurityLoginAccountInfo
        /// </summary>
        [XmlArrayAttribute("attributes-list")]
        [XmlArrayItemAttribute("security-login-account-info")]
        public global::GaldaLor.Filer.Cluster.Security.SecurityLoginAccountInfo[] AttributesList
        {
            // Items arrive as security-login-account-info elements inside attributes-list. A
            // response without attributes-list leaves this null, not an empty array.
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
            // Pass this to the next request's Tag. It stays null when the response carries no
            // next-tag.
            get { return NextTagField; }
            set
            {
                NextTagField = value;
            }
        }

        /// <summary>
        /// element: num-records
        /// Number of login entries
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
