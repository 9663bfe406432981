using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
    [XmlRoot("results")]
    public partial class StorageShelfInfoGetIterResult : ApiResult
    {
        private StorageShelfInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;

        /// <summary>
        /// <para>Information about the storage shelves.</para>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("storage-shelf-info")]
        public StorageShelfInfo[] AttributesList {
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
            // Null when no records remain; otherwise send it back unchanged as Tag for the next
            // chunk.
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
            // Counts only this call's records and can be below MaxRecords.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
        
    }
}
