/*
 * Request and result pair for listing routes across routing groups, using RoutingGroupRouteInfo as
 * the query template, the desired-attributes template and the type of each returned record. The
 * sample sends the root with no children, which is what an untouched instance writes. The result
 * holds the records, a next tag and a record count.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// Gets routes in all routing groups of all SVMs, limited by the system-defined maximum records per request.
    /// 
    /// 
    /// <para>Example request:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.21-cdot-dev"&gt;
    ///     &lt;net-routing-group-route-get-iter /&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// </summary>
    [XmlRoot("net-routing-group-route-get-iter")]
    public partial class NetRoutingGroupRouteGetIter : NaApi<NetRoutingGroupRouteGetIterResult>
    {
        private RoutingGroupRouteInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// Raised by the MaxRecords setter; only then is max-records written, so an unset limit
        /// sends nothing.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private RoutingGroupRouteInfo QueryField;
        /// <summary>
        /// Carried as opaque text and omitted when null.
        /// </summary>
        private string TagField;
        [ XmlElement("desired-attributes") ]
        public RoutingGroupRouteInfo DesiredAttributes 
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
        public RoutingGroupRouteInfo Query 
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
        
        public NetRoutingGroupRouteGetIter() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the net-routing-group-route-get-iter api.
    /// </summary>
    [XmlRoot("results")]
    public partial class NetRoutingGroupRouteGetIterResult : ApiResult
    {
        private RoutingGroupRouteInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Each record is a routing-group-route-info item inside attributes-list. With no wrapper
        /// in the response, the array stays null.
        /// </summary>
        [ XmlArray("attributes-list")]
        [XmlArrayItem("routing-group-route-info")]
        public RoutingGroupRouteInfo[] AttributesList 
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
        
        /// <summary>
        /// NumRecords is long? with no flag; a missing num-records leaves it null, and it is not
        /// checked against AttributesList.
        /// </summary>
        [ XmlElement("num-records") ]
        public long? NumRecords 
        {
            get { return NumRecordsField; }
            set {NumRecordsField = value; }
        }
        
    }
}
