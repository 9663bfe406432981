/*
 * Reply to the hole range query: an attributes-list array of hole-range-info items, plus next-tag
 * and num-records. XmlSerializer sets all three from a results root, and each stays null when its
 * element is missing.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.File
{
    [XmlRoot("results")]
    public partial class FileHoleRangeQueryIterResult : ApiResult
    {
        private HoleRangeInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Serialized as one attributes-list wrapper that holds a hole-range-info element for each
        /// array item; two ranges give two children.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("hole-range-info")]
        public HoleRangeInfo[] AttributesList
        {
            get
            {
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }

        [XmlElement("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }

        [XmlElement("num-records")]
        public long? NumRecords
        {
            get
            {
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
    }
}
