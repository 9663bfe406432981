/*
 * Request and result pair for fetching name mappings, with NameMappingInfo used as the query
 * template, the desired-attributes template and the type of each returned item. The sample request
 * sends the bare root with no children. That is what this class writes when nothing is set,
 * because null members and an unflagged MaxRecords are all omitted.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.NameMapping
{
    /// <summary>
    /// Returns all name mappings if either an optional output or a query is not provided.
    /// 
    /// 
    /// <para>Example request:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.21-cdot-dev"&gt;
    ///     &lt;name-mapping-get-iter/&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// </summary>
    [XmlRoot("name-mapping-get-iter")]
    public partial class NameMappingGetIter : NaApi<NameMappingGetIterResult>
    {
        private NameMappingInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// Only the MaxRecords setter raises this flag; while it is false, max-records is left out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private NameMappingInfo QueryField;
        private string TagField;
        [ XmlElement("desired-attributes") ]
        public NameMappingInfo DesiredAttributes 
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        [ XmlElement("max-records") ]
        public long? MaxRecords 
        {
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        [ XmlElement("query") ]
        public NameMappingInfo Query 
        {
            get { return QueryField; }
            set { QueryField = value; }
        }
        
        [ XmlElement("tag") ]
        public string Tag 
        {
            get { return TagField; }
            set { TagField = value; }
        }
        
        public NameMappingGetIter() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the name-mapping-get-iter api.
    /// </summary>
    [XmlRoot("results")]
    public partial class NameMappingGetIterResult : ApiResult
    {
        /// <summary>
        /// Items are read from name-mapping-info elements inside attributes-list. A response
        /// without that wrapper leaves the array null.
        /// </summary>
        private NameMappingInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Read as sent; nothing ties it to the length of AttributesList.
        /// </summary>
        private long? NumRecordsField;
        [ XmlArray("attributes-list")]
        [XmlArrayItem("name-mapping-info")]
        public NameMappingInfo[] AttributesList 
        {
            get { return AttributesListField; }
            set {AttributesListField = value; }
        }
        
        [ XmlElement("next-tag") ]
        public string NextTag 
        {
            get { return NextTagField; }
            set {NextTagField = value; }
        }
        
        [ XmlElement("num-records") ]
        public long? NumRecords 
        {
            get { return NumRecordsField; }
            set {NumRecordsField = value; }
        }
        
    }
}
