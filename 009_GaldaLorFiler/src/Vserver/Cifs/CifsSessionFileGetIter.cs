/*
 * Defines the cifs-session-file-get-iter request and its result. The request uses CifsSessionFile
 * both as the query and as the desired-attributes template, and it sends paging values through
 * MaxRecords and Tag. The result returns the matching records together with next-tag and
 * num-records.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
    [XmlRoot("cifs-session-file-get-iter")]
    public class CifsSessionFileGetIter : NaApi<CifsSessionFileGetIterResult> {
        [XmlElement("desired-attributes")]
        public CifsSessionFile DesiredAttributes { get; set; }

        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return maxRecords; }
            // Assigning MaxRecords raises its flag, so max-records is written only after it has
            // been assigned.
            set { maxRecords = value; MaxRecordsSpecified = true; }
        }
        private long? maxRecords;
        public bool MaxRecordsSpecified { get; set; }

        [XmlElement("query")]
        public CifsSessionFile Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class CifsSessionFileGetIterResult : ApiResult {
        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-session-file")]
        public CifsSessionFile[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        /// <summary>
        /// Unlike the request's numbers, this property has no Specified companion, so its presence
        /// is judged only by whether it is null.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
