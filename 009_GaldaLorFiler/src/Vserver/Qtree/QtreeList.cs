/*
 * Paged qtree listing under the qtree-list-iter root. QtreeInfo serves as both the query filter
 * and the template of attributes to return. The reply returns qtree-info records with a count and
 * a next tag.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Qtree
{
    [XmlRoot("qtree-list-iter")]
    public partial class QtreeListIter : NaApi<QtreeListIterResult>
    {
        private long? MaxRecordsField;
        /// <summary>
        /// Set by the MaxRecords setter. XmlSerializer writes max-records only while this flag is
        /// true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement("desired-attributes")]
        public QtreeInfo DesiredAttributes { get; set; }
        
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public QtreeInfo Query { get; set; }
        
        [XmlElement("tag")]
        public string Tag { get; set; }
        
    }

    [XmlRoot("results")]
    public class QtreeListIterResult : ApiResult
    {
        [XmlArray("attributes-list")]
        [XmlArrayItem("qtree-info")]
        public QtreeInfo[] AttributesList { get; set; }
        
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        
        /// <summary>
        /// Nullable, so an absent num-records reads as null rather than zero.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
        
    }
}
