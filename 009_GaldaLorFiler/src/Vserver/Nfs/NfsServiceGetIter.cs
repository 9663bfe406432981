/*
 * Defines the nfs-service-get-iter request and its result, tied together by NaApi's generic
 * argument. Query and DesiredAttributes are both NfsInfo, and each is written as a nested element
 * only when non-null. The result reads every nfs-info item of attributes-list into an array,
 * alongside next-tag and num-records.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Nfs {
    /// <summary>
    /// Retrieve information about NFS services.
    /// </summary>
    [XmlRoot("nfs-service-get-iter")]
    public partial class NfsServiceGetIter : NaApi<NfsServiceGetIterResult> {
        private Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement("desired-attributes")]
        public NfsInfo DesiredAttributes {
            get;
            set;
        }

        [XmlElement("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return MaxRecordsField;
            }
            // Setting any value, null included, raises MaxRecordsSpecified so max-records is
            // serialized. A request that never sets it sends no max-records element.
            set {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        [XmlElement("query")]
        public NfsInfo Query {
            get;
            set;
        }

        [XmlElement("tag")]
        public string Tag {
            get;
            set;
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API nfs-service-get-iter
    /// </summary>
    [XmlRoot("results")]
    public class NfsServiceGetIterResult : ApiResult {
        /// <summary>
        /// A missing attributes-list element leaves this array null, not empty.
        /// </summary>
        [XmlArray("attributes-list"), XmlArrayItem("nfs-info")]
        public NfsInfo[] AttributesList {
            get;
            set;
        }

        [XmlElement("next-tag")]
        public string NextTag {
            get;
            set;
        }

        [XmlElement("num-records")]
        public Nullable<long> NumRecords {
            get;
            set;
        }

    }
}
