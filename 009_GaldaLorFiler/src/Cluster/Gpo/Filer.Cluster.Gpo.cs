/*
 * Defines the gpo-applied-info-get-iter request and reply. The request sends a GpoAppliedInfo
 * query and desired-attributes template, an optional record cap and a tag. The reply returns an
 * array of GpoAppliedInfo with next-tag and num-records.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Gpo {
    [XmlRoot("gpo-applied-info-get-iter")]
    public class GpoAppliedInfoGetIter : global::GaldaLor.NaApi<GpoAppliedInfoGetIterResult> {
        [XmlElement("desired-attributes")]
        public GpoAppliedInfo DesiredAttributes { get; set; }

        [XmlElement("max-records")]
        public long? MaxRecords { get; set; }

            /// <summary>
            /// Lets XmlSerializer skip max-records while MaxRecords is null.
            /// </summary>
            public bool MaxRecordsSpecified {
                get { return MaxRecords != null; }
                set { if(!value) MaxRecords = null; }
            }

        [XmlElement("query")]
        public GpoAppliedInfo Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class GpoAppliedInfoGetIterResult : ApiResult {
        /// <summary>
        /// Null when the reply lacks attributes-list. Empty when the wrapper is present but holds
        /// no gpo-applied-info items.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("gpo-applied-info")]
        public GpoAppliedInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
