using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vserver
{
    [XmlRoot("results")]
    public partial class VserverConfigDiffGetIterResult : ApiResult
    {
        private ConfigDiffInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

        /// <summary>
        /// <para>Information returned about all the config-diffs.</para>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("config-diff-info")]
        public ConfigDiffInfo[] AttributesList {
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }
        
        /// <summary>
        /// <para>This element is returned if all the current records for the
        /// query have not been returned. It is an opaque value acceptable
        /// as input to another iteration of this API.</para>
        /// </summary>

        [XmlElement("next-tag")]
        public string NextTag {
            // Null once the last chunk has been returned; otherwise send it back unchanged as Tag
            // to fetch the next chunk.
            get { return NextTagField; }
            set { NextTagField = value; }
        }
        
        /// <summary>
        /// <para>The number of records returned in this API call. This can
        /// be less than the maximum if there are fewer records in the
        /// table than the specified maximum.</para>
        /// </summary>

        [XmlElement("num-records")]
        public long? NumRecords {
            // Counts only the records in this call's AttributesList; sum it across chunks for a
            // running total.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
        
    }
}
