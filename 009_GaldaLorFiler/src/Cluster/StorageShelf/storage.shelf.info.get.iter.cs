using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
    [XmlRoot("storage-shelf-info-get-iter")]
    public partial class StorageShelfInfoGetIter : NaApi<StorageShelfInfoGetIterResult>
    {
        private StorageShelfInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private StorageShelfInfo QueryField;
        private string TagField;

        /// <summary>
        /// <para>Specifies the attributes that should be returned in each
        /// record. Empty elements in this input structure are also treated
        /// as desired attributes and returned in each record.</para>
        /// </summary>

        [XmlElement("desired-attributes")]
        public StorageShelfInfo DesiredAttributes {
            // Empty child elements still count as requested, so populate only the attributes you
            // want in each record.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        /// <summary>
        /// <para>The maximum number of records to return in this call. Default:
        /// 20</para>
        /// </summary>

        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return MaxRecordsField; }
            // Any assignment, even null, sets MaxRecordsSpecified so max-records is sent; leave it
            // unassigned for the default of 20.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        /// <summary>
        /// <para>Specifies the query to be matched for the iterator.</para>
        /// </summary>

        [XmlElement("query")]
        public StorageShelfInfo Query {
            get { return QueryField; }
            set { QueryField = value; }
        }
        
        /// <summary>
        /// <para>The tag element is used when retrieving iterator records in
        /// multiple chunks.</para>
        /// </summary>

        [XmlElement("tag")]
        public string Tag {
            // Null on the first call; afterwards pass the previous NextTag back unchanged.
            get { return TagField; }
            set { TagField = value; }
        }
        
    }
}
