using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.System
{
    [XmlRoot("system-image-get-iter")]
    public partial class SystemImageGetIter : NaApi<SystemImageGetIterResult>
    {
        private SystemImageAttributes DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private SystemImageAttributes QueryField;
        private string TagField;

        /// <summary>
        /// <para>Specifies the attributes that should be returned in each
        /// record. Empty elements in this input structure are also treated
        /// as desired attributes and returned in each record.</para>
        /// </summary>

        [XmlElement("desired-attributes")]
        public SystemImageAttributes DesiredAttributes {
            // Empty child elements still count as requested, so populate only the attributes you
            // want returned in each record.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        /// <summary>
        /// <para>The desired maximum number of records to return in this call.
        /// Default: 20</para>
        /// </summary>

        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return MaxRecordsField; }
            // Any assignment, even null, sets MaxRecordsSpecified so max-records is sent; leave it
            // unassigned to get the default of 20.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        /// <summary>
        /// <para>The specific piece of information to query for.</para>
        /// </summary>

        [XmlElement("query")]
        public SystemImageAttributes Query {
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
