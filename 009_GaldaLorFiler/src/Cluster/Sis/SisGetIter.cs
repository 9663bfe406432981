/*
 * Request and reply classes for a listing call over SisStatusInfo records. The request's Query and
 * DesiredAttributes share the item type of the reply's AttributesList. Only max-records carries a
 * Specified flag; its setter raises that flag.
 */
namespace GaldaLor.Filer.Cluster.Sis
{
    using global::System.Xml.Serialization;

    [XmlRoot("sis-get-iter")]
    public partial class SisGetIter: NaApi<SisGetIterResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private long? maxRecords;

        [XmlElement("desired-attributes")]
        public SisStatusInfo DesiredAttributes { get; set; }
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return maxRecords; }
            set { maxRecords = value; MaxRecordsSpecified = true; }
        }
        [XmlElement("query")]
        public SisStatusInfo Query { get; set; }
        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class SisGetIterResult: ApiResult
    {
        /// <summary>
        /// Items sit inside an attributes-list wrapper, and each item is named sis-status-info. If
        /// the wrapper is missing, the array stays null.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("sis-status-info")]
        public SisStatusInfo[] AttributesList { get; set; }
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
