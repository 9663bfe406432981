/*
 * Paged query for iSCSI statistics records with the same request and reply layout as the
 * initiator-auth get-iter call. The request holds an optional filter, an attribute selection, a
 * record limit and a tag. The reply holds a list of IscsiStatsInfo, a next tag and a record count.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Iscsi {
    [XmlRoot("iscsi-stats-get-iter")]
    public class IscsiStatsGetIter: NaApi<IscsiStatsGetIterResult> {
        [XmlElement("desired-attributes")]
        public IscsiStatsInfo DesiredAttributes { get; set; }

        /// <summary>
        /// MaxRecords is sent only after assignment, because its setter raises MaxRecordsSpecified;
        /// Query, DesiredAttributes and Tag carry no such flag.
        /// </summary>
        private Nullable<Int64> _maxRecords;
        [XmlElement("max-records")]
        public Nullable<Int64> MaxRecords { get { return _maxRecords; } set { _maxRecords = value; MaxRecordsSpecified = true; } } public bool MaxRecordsSpecified = false;

        [XmlElement("query")]
        public IscsiStatsInfo Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class IscsiStatsGetIterResult: ApiResult {
        [XmlArrayItem("iscsi-stats-info", Type = typeof (IscsiStatsInfo))]
        [XmlArray("attributes-list")]
        public IscsiStatsInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-records")]
        public Nullable<Int64> NumRecords { get; set; }
    }
}
