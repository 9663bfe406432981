/*
 * Defines the iscsi-initiator-get-iter request and reply, both built around
 * IscsiInitiatorListEntryInfo. That class is the query, the desired-attributes template and the
 * item type of the returned list.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Iscsi {
    [XmlRoot("iscsi-initiator-get-iter")]
    public class IscsiInitiatorGetIter : global::GaldaLor.NaApi<IscsiInitiatorGetIterResult> {
        [XmlElement("desired-attributes")]
        public IscsiInitiatorListEntryInfo DesiredAttributes { get; set; }

        [XmlElement("max-records")]
        public long? MaxRecords { get; set; }

            /// <summary>
            /// False while MaxRecords is null, so the request then has no max-records element.
            /// </summary>
            public bool MaxRecordsSpecified {
                get { return MaxRecords != null; }
                set { if(!value) MaxRecords = null; }
            }

        [XmlElement("query")]
        public IscsiInitiatorListEntryInfo Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class IscsiInitiatorGetIterResult : ApiResult {
        /// <summary>
        /// Each iscsi-initiator-list-entry-info element under attributes-list becomes one array
        /// entry. The array is null if the wrapper is absent.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("iscsi-initiator-list-entry-info")]
        public IscsiInitiatorListEntryInfo[] AttributesList { get; set; }

        /// <summary>
        /// Read as a string just as the request's Tag is written, so a value from one reply can be
        /// assigned to a new request's Tag unchanged.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
