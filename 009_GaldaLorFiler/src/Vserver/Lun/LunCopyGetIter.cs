using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
    /// <summary>
    /// <b>lun-copy-get-iter</b> is an API to get information about LUN copy operations.
    /// </summary>
    [XmlRoot("lun-copy-get-iter")]
    public partial class LunCopyGetIter : NaApi<LunCopyGetIterResult>
    {
        private LunCopyInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private LunCopyInfo QueryField;
        private string TagField;
        /// <summary>
        /// The attributes that should be returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public LunCopyInfo DesiredAttributes
        {
            // Works as a template: fields set here choose which attributes come back, while the
            // same type in Query filters which records match.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// Maximum number of entries to return.
        /// </summary>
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

        /// <summary>
        /// Restrict the fetched information.
        /// </summary>
        [XmlElement("query")]
        public LunCopyInfo Query
        {
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// Tag to indicate that only records next to the specified tag value should 
        /// be returned.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Pass the previous result's NextTag here to fetch the following page; leave null on
            // the first call.
            get { return TagField; }
            set { TagField = value; }
        }
    }
}
