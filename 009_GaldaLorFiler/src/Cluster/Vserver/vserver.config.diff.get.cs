using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vserver
{
    [XmlRoot("vserver-config-diff-get-iter")]
    public partial class VserverConfigDiffGetIter : NaApi<VserverConfigDiffGetIterResult>
    {
        private ConfigDiffInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private ConfigDiffInfo QueryField;
        private string TagField;

        /// <summary>
        /// <para>Specifies the config-diff object to be returned by the
        /// iterator.</para>
        /// </summary>

        [XmlElement("desired-attributes")]
        public ConfigDiffInfo DesiredAttributes {
            // Only the attributes set on this object come back in each record; leave it null to
            // get the server's default set.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        /// <summary>
        /// <para>The maximum number of records to return in this call.
        /// Default: 20</para>
        /// </summary>

        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return MaxRecordsField; }
            // Any assignment, even null, sets MaxRecordsSpecified, the flag XmlSerializer checks
            // before writing max-records; leave it unassigned to get the default of 20.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        /// <summary>
        /// <para>Specifies the query to be matched for the iterator.</para>
        /// </summary>

        [XmlElement("query")]
        public ConfigDiffInfo Query {
            get { return QueryField; }
            set { QueryField = value; }
        }
        
        /// <summary>
        /// <para>The tag element is used when retrieving iterator records in
        /// multiple chunks.</para>
        /// </summary>

        [XmlElement("tag")]
        public string Tag {
            // Leave null on the first call; on later calls pass the previous result's NextTag back
            // unchanged.
            get { return TagField; }
            set { TagField = value; }
        }
        
    }
}
