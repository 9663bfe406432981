namespace GaldaLor.Filer.Cluster.Metrocluster
{
    using global::GaldaLor.Filer.Cluster.Metrocluster;
    
    /// <summary>
    /// Metrocluster Check Get Eligibility
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("metrocluster-check-aggregate-eligibility-get-iter")]
    public partial class MetroclusterCheckAggregateEligibilityGetIter : NaApi<MetroclusterCheckAggregateEligibilityGetIterResult>
    {
        private MetroclusterCheckAggregateEligibilityInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private MetroclusterCheckAggregateEligibilityInfo QueryField;
        private string TagField;
        /// <summary>
        /// The output fields that are desired.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public MetroclusterCheckAggregateEligibilityInfo DesiredAttributes
        {
            // DesiredAttributes and Query share one record type but play different parts. Fields
            // set in Query filter the rows, and fields present in DesiredAttributes pick what
            // comes back.
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Only an assigned value is sent. For example, MaxRecords = 20 over 45 matching
                // records takes three calls returning 20, 20 and 5.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The assessment results to restrict the list of results that are returned. The fields that are set in this structure restrict the list of
        /// the types of messages returned.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public MetroclusterCheckAggregateEligibilityInfo Query
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Tag from a previous assessment-get-iter call.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                // Pass the NextTag from the previous result here to continue. Null omits the
                // element.
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
}
