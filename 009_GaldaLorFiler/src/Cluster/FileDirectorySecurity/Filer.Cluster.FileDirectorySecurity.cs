/*
 * Defines the file-directory-security-policy-get-iter request and its reply.
 * FileDirectorySecurityPolicy serves as the query, as the desired-attributes template and as the
 * type of each returned entry, so one class describes every shape this call exchanges.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.FileDirectorySecurity {
    [XmlRoot("file-directory-security-policy-get-iter")]
    public class FileDirectorySecurityPolicyGetIter : global::GaldaLor.NaApi<FileDirectorySecurityPolicyGetIterResult> {
        [XmlElement("desired-attributes")]
        public FileDirectorySecurityPolicy DesiredAttributes { get; set; }

        [XmlElement("max-records")]
        public long? MaxRecords { get; set; }

            /// <summary>
            /// A null MaxRecords makes this false and keeps max-records out of the request.
            /// </summary>
            public bool MaxRecordsSpecified {
                get { return MaxRecords != null; }
                set { if(!value) MaxRecords = null; }
            }

        [XmlElement("query")]
        public FileDirectorySecurityPolicy Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class FileDirectorySecurityPolicyGetIterResult : ApiResult {
        /// <summary>
        /// Items are read from file-directory-security-policy elements under attributes-list. A
        /// reply without attributes-list leaves this null rather than empty.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("file-directory-security-policy")]
        public FileDirectorySecurityPolicy[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
