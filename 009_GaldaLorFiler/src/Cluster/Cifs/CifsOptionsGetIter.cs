/*
 * Maps the cifs-options-get-iter request and its reply to XML for XmlSerializer.
 * CifsOptionsGetIter carries an optional query object, a desired-attributes template, a record
 * limit and a tag. Its NaApi generic argument pairs it with CifsOptionsGetIterResult, which reads
 * back the CifsOptions records, a next-tag string and a record count.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cifs
{
    [XmlRoot(ElementName = "cifs-options-get-iter")]
    public partial class CifsOptionsGetIter : NaApi<CifsOptionsGetIterResult>
    {
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer writes max-records only while this flag is true, and XmlIgnore keeps the
        /// flag itself out of the XML; the setter below raises it on any assignment, null included.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement(ElementName = "desired-attributes")]
        public CifsOptions DesiredAttributes { get; set; }

        [XmlElement(ElementName = "max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        [XmlElement(ElementName = "query")]
        public CifsOptions Query { get; set; }

        [XmlElement(ElementName = "tag")]
        public string Tag { get; set; }
    }

    [XmlRoot(ElementName = "results")]
    public class CifsOptionsGetIterResult : ApiResult
    {
        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-options")]
        public CifsOptions[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        [XmlElement(ElementName = "num-records")]
        public long? NumRecords { get; set; }
        
    }
}
