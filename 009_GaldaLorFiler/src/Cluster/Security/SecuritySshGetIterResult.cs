using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.Security
{
    /// <summary>
    /// Results for SecuritySshGetIter
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class SecuritySshGetIterResult : global::GaldaLor.ApiResult
    {
        private global::GaldaLor.Filer.Cluster.Security.SecuritySshInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Constructors for SecuritySshGetIterResult
        /// </summary>
        ///
        public SecuritySshGetIterResult()
        {
        }

        /// <summary>
        /// element: attributes-list
        /// Ssh settings.
        /// type: SecuritySshInfo
        /// </summary>
        [XmlArrayAttribute("attributes-list")]
        [XmlArrayItemAttribute("security-ssh-info")]
        public global::GaldaLor.Filer.Cluster.Security.SecuritySshInfo[] AttributesList
        {
            // Items arrive as security-ssh-info elements inside attributes-list. If the response
            // has no attributes-list, this stays null rather than an empty array, so check before
            // iterating.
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
            // Feed this into the next request's Tag to get the following records. It stays null
            // when the response carries no next-tag.
            get { return NextTagField; }
            set
            {
                NextTagField = value;
            }
        }

        /// <summary>
        /// element: num-records
        /// Number of ssh settings
        /// type: long
        /// </summary>
        [XmlElementAttribute("num-records")]
        public long? NumRecords
        {
            // Null when the response has no num-records element.
            get { return NumRecordsField; }
            set
            {
                NumRecordsField = value;
            }
        }
    }
}
