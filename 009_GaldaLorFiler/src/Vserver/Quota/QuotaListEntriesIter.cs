/*
 * Request and result pair for quota-list-entries-iter, linked through
 * NaApi<QuotaListEntriesIterResult>. The request uses QuotaEntry as the type of both query and
 * desired-attributes. The result returns QuotaEntry items under attributes-list, together with
 * next-tag and num-records.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Quota {
    /// <summary>
    /// Wrapper class for the API quota-list-entries-iter
    /// </summary>
    [XmlRoot("quota-list-entries-iter")]
    public partial class QuotaListEntriesIter : NaApi<QuotaListEntriesIterResult> {
        private Nullable<long> MaxRecordsField;
        /// <summary>
        /// XmlSerializer reads this flag for max-records. Assigning MaxRecords sets it, and this
        /// class never clears it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement("desired-attributes")]
        public QuotaEntry DesiredAttributes {
            get;
            set;
        }

        [XmlElement("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return MaxRecordsField;
            }
            set {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        [XmlElement("query")]
        public QuotaEntry Query {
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
    /// Wrapper class for the result of the API quota-list-entries-iter
    /// </summary>
    [XmlRoot("results")]
    public class QuotaListEntriesIterResult : ApiResult {
        [XmlArray("attributes-list"), XmlArrayItem("quota-entry")]
        public QuotaEntry[] AttributesList {
            get;
            set;
        }

        [XmlElement("next-tag")]
        public string NextTag {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a reply without num-records can be told apart from one reporting zero.
        /// </summary>
        [XmlElement("num-records")]
        public Nullable<long> NumRecords {
            get;
            set;
        }

    }
}
