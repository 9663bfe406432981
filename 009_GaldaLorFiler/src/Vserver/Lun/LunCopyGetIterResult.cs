using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.Lun;

namespace GaldaLor.Filer.Vserver.Lun
{
    /// <summary>
    /// Results for the <see cref="GaldaLor.Filer.Vserver.Lun.LunCopyGetIter"/> ZAPI.
    /// </summary>
    [XmlRoot("results")]
    public partial class LunCopyGetIterResult : ApiResult
    {
        private LunCopyInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Element whose child elements are lun-copy-info objects.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("lun-copy-info")]
        public LunCopyInfo[] AttributesList
        {
            // Null when the response carries no attributes-list element, so check for null before
            // iterating.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// Next tag value to be used to retrieve more records.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Copied into the next request's Tag to fetch the following page.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// Number of records returned.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            // Counts this page only, not the total across all pages.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
    }
}
