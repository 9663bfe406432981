/*
 * Carries one page of aggregate eligibility results from
 * metrocluster-check-aggregate-eligibility-get-iter as MetroclusterCheckAggregateEligibilityInfo
 * entries, along with the tag and count needed to fetch more. Because the results root is shared,
 * the response is bound to this type only through the request's NaApi type argument.
 */
namespace GaldaLor.Filer.Cluster.Metrocluster
{
    using global::GaldaLor.Filer.Cluster.Metrocluster;
    
    
    /// <summary>
    /// Result of Metrocluster Check Get Eligibility
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class MetroclusterCheckAggregateEligibilityGetIterResult : ApiResult
    {
        /// <summary>
        /// Bound to attributes-list with each item named
        /// metrocluster-check-aggregate-eligibility-info, the same type the request uses for Query
        /// and DesiredAttributes.
        /// </summary>
        private MetroclusterCheckAggregateEligibilityInfo[] AttributesListField;
        /// <summary>
        /// Copy into MetroclusterCheckAggregateEligibilityGetIter.Tag to resume; null when the
        /// response carried no next-tag.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// Nullable, with no Specified flag.
        /// </summary>
        private long? NumRecordsField;
        /// <summary>
        /// Collection of assessment information structures
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("metrocluster-check-aggregate-eligibility-info")]
        public MetroclusterCheckAggregateEligibilityInfo[] AttributesList
        {
            get
            {
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag for the next set of results
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Number of records returned.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords
        {
            get
            {
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
    }
}
