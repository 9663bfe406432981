using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cf {
    using System = global::System;
    /// <summary>
    /// Returns the status of the aggregates during the giveback operation.
    /// </summary>
    [Serializable()]
    [XmlRoot("cf-aggregate-giveback-status")]
    public class CfAggregateGivebackStatus: NaApi<CfAggregateGivebackStatusResult> {
        /// <summary>
        /// Declared int, while the autosupport get-iter requests use long. Counts above
        /// 2,147,483,647 cannot be expressed here.
        /// </summary>
        private System.Nullable<int> maxRecords;
        
        /// <summary>
        /// A null filter object is left out by XmlSerializer, so unset DesiredAttributes and Query
        /// request every attribute of every record.
        /// </summary>
        [XmlElement("desired-attributes")]
        public CfAggregateGivebackInfo DesiredAttributes { get; set; }
        
        /// <summary>
        /// The maximum number of records to return in this call. 
		///             Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public System.Nullable<int> MaxRecords {
            get { return maxRecords; }
            // Until MaxRecords is assigned, the flag stays false and no max-records element is
            // sent, so the server applies its own page size.
            set { maxRecords = value; MaxRecordsSpecified = true; }
        }
        
        [XmlElement("query")]
        public CfAggregateGivebackInfo Query { get; set; }
        
        /// <summary>
        /// Tag from a previous call that indicates where 
		///             to proceed in listing.
        /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }
        
        /// <summary>
        /// Indicates whether element MaxRecords is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool MaxRecordsSpecified;
        
    }
    
    /// <summary>
    /// Element of <see cref="GaldaLor.Filer.Cluster.Cf.CfAggregateGivebackStatus"/> The result of executing the action.
    /// </summary>
    [XmlRoot("results")]
    public class CfAggregateGivebackStatusResult: ApiResult {
        
        /// <summary>
        /// A missing attributes-list element leaves this array null rather than empty. Check for
        /// null before iterating a page with no records.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("cf-aggregate-giveback-info")]
        public CfAggregateGivebackInfo[] AttributesList { get; set; }
        
        /// <summary>
        /// Next tag that starts where the next 'get-iter' call will get started from. Can be given in future 'get-iter' call to proceed in listing.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag { get; set; }
        
        /// <summary>
        /// Number of records that are returned in this call.
        /// </summary>
        [XmlElement("num-records")]
        public System.Nullable<int> NumRecords { get; set; }
        
        /// <summary>
        /// Indicates whether element NumRecords is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool NumRecordsSpecified;
        
    }
}
