using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Aggr
{
    /// <summary>
    /// If the autobalance feature is enabled, the API system will notify you when an aggregate becomes imbalanced and needs to have data relocated. This API will return a list of all of the aggregates that have autobalance notifications on the system.
    /// </summary>
    [XmlRoot("aggr-autobalance-notification-get-iter")]
    public partial class AggrAutobalanceNotificationGetIter : NaApi<AggrAutobalanceNotificationGetIterResult>
    {
        private AggrAutobalanceNotification DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private AggrAutobalanceNotification QueryField;
        private string TagField;
        /// <summary>
        /// Attributes to use in lieu of the default list. The list of default attributes is: aggr-name num-total-volumes num-balanced-volumes num-candidate-volumes.
        /// Attributes: aggr-name num-total-volumes num-balanced-volumes num-candidate-volumes.
        /// </summary>
        [XmlElement("desired-attributes")]
        public AggrAutobalanceNotification DesiredAttributes
        {
            // The fields set on this object select which of the four listed attributes come back;
            // null keeps the default list.
            get { return this.DesiredAttributesField;}
            set { this.DesiredAttributesField = value;}
        }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return this.MaxRecordsField;}
            // Example: with 45 aggregates carrying notifications and MaxRecords 20, paging takes
            // three calls returning 20, 20 and 5 records. Assigning also sets MaxRecordsSpecified.
            set { this.MaxRecordsField = value; MaxRecordsSpecified = true;}
        }
        
        /// <summary>
        /// A query that specifies which objects to return. A query could be used on iter-start, iter-next or query-all. 
        /// A query is specified in the form of a "where" clause consisting
        /// of a list of "element operator value" filters.
        /// </summary>
        [XmlElement("query")]
        public AggrAutobalanceNotification Query
        {
            // This has the same type as DesiredAttributes, but here the fields that are set act as
            // filters on the returned records.
            get { return this.QueryField;}
            set { this.QueryField = value;}
        }
        
        /// <summary>
        /// Tag from a previous aggr-autobalance-notification-get-iter-info.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            get { return this.TagField;}
            set { this.TagField = value;}
        }
        
    }

    ///<summary>Results for the aggr-autobalance-notification-get-iter API</summary>
    [XmlRoot("results")]
    public partial class AggrAutobalanceNotificationGetIterResult : ApiResult
    {
        private AggrAutobalanceNotification[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Information about the autobalance statistics for each aggregate on the system.
        /// Attributes: aggr-name num-total-volumes num-balanced-volumes num-candidate-volumes.
        /// </summary>
        [XmlArrayItem("aggr-autobalance-notification")]
        [XmlArray("attributes-list")]
        public AggrAutobalanceNotification[] AttributesList
        {
            // The order of the two attributes does not matter: XmlArray names the attributes-list
            // wrapper and XmlArrayItem names each aggr-autobalance-notification child.
            get { return this.AttributesListField;}
            set { this.AttributesListField = value;}
        }
        
        /// <summary>
        /// Tag to access the records that appear after these records. Use this tag in the next call of  aggr-autobalance-notification-get-iter.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Pass this to Tag in the next call. It is null when the response has no next-tag
            // element.
            get { return this.NextTagField;}
            set { this.NextTagField = value;}
        }
        
        /// <summary>
        /// Number of records returned by this query.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            get { return this.NumRecordsField;}
            set { this.NumRecordsField = value;}
        }
        
    }
}
