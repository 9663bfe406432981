/*
 * Describes one net-routes-lifs-get-iter request for XML serialization, and NaApi binds
 * NetRoutesLifsGetIterResult to it as the response type. NetVsRoutesLifInfo objects serve as both
 * the query filter and the desired-attributes template. MaxRecords and Tag carry paging input, and
 * the result holds a next-tag string alongside the returned records.
 */
namespace GaldaLor.Filer.Cluster.Net
{
    using global::System.Xml.Serialization;

    [XmlRoot("net-routes-lifs-get-iter")]

    public partial class NetRoutesLifsGetIter : NaApi<NetRoutesLifsGetIterResult>
    {
        private NetVsRoutesLifInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer reads this XmlIgnore flag to decide whether max-records is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private NetVsRoutesLifInfo QueryField;
        private string TagField;
        /// <summary>
        /// Attributes of type NetVsRoutesLifInfo returned by this method
        /// </summary>
        [XmlElement("desired-attributes")]
        public NetVsRoutesLifInfo DesiredAttributes
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField=value;}
        }
        
        /// <summary>
        /// long Element maxRecords
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set 
            {
                MaxRecordsField=value; 
                // The flag is raised on every assignment, so setting MaxRecords to null still
                // counts as specified.
                MaxRecordsSpecified=true;
            }
        }
        
        /// <summary>
        /// Query of type NetVsRoutesLifInfo
        /// </summary>
        [XmlElement("query")]
        public NetVsRoutesLifInfo Query
        {
            get { return QueryField; }
            set { QueryField=value;}
        }
        
        /// <summary>
        /// string Element tag
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            get { return TagField; }
            set { TagField=value;}
        }
    }
}
