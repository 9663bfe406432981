/*
 * Defines the export-policy-get-iter request and its result. The request follows the same
 * structure as the other get-iter requests: an ExportPolicyInfo query and template, a max-records
 * value guarded by a Specified flag, and a tag string. The result carries the matching records in
 * attributes-list, with next-tag and num-records.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Exports
{
    [XmlRoot("export-policy-get-iter")]
    public class ExportPolicyGetIter : NaApi<ExportPolicyGetIterResult> {
        /// <summary>
        /// The same type as Query, but it is written under desired-attributes instead of query.
        /// </summary>
        [XmlElement("desired-attributes")]
        public ExportPolicyInfo DesiredAttributes { get; set; }

        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return maxRecords; }
            set { maxRecords = value; MaxRecordsSpecified = true; }
        }
        private long? maxRecords;
        public bool MaxRecordsSpecified { get; set; }

        [XmlElement("query")]
        public ExportPolicyInfo Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class ExportPolicyGetIterResult : ApiResult {
        /// <summary>
        /// Each returned record is read from an export-policy-info item. A response without
        /// attributes-list leaves the array null rather than empty.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("export-policy-info")]
        public ExportPolicyInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
