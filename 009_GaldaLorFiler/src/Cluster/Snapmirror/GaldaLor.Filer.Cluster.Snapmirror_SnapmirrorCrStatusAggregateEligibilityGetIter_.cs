using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
    /// <summary>
    /// <para>The &quot;snapmirror-cr-status-aggregate-eligibility-get-iter&quot;
    /// returns eligibility information for each valid destination
    /// aggregates.</para>
    ///</summary>
    ///<remarks>
    ///<para>A destination aggregate, which is returned when it has eligibility
    /// zero, is a valid destination that will be sufficient to ensure
    /// space for a conformant restore. A destination aggregate, which is
    /// returned with a nonzero eligibility value, does not have sufficient
    /// space for a conformant restore.		If no (eligibility = 0) aggregates
    /// are available to host the destination volume, GaldaLor recommends that
    /// you delete unnecessary (non-Snapshot) data from various candidate
    /// aggregates in this order:		1. Un-associated aggregates 		2. Associated
    /// aggregates but not belonging to the destination cluster peer
    /// 		3. Destination aggregates belonging to the same cluster peer		Un-associated
    /// aggregates need more physical disks allocated.</para>
    ///
    ///</remarks>
    
    [XmlRoot("snapmirror-cr-status-aggregate-eligibility-get-iter")]
    public partial class SnapmirrorCrStatusAggregateEligibilityGetIter : NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCrStatusAggregateEligibilityGetIterResult>
    {
        private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCrStatusAggregateEligibilityInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCrStatusAggregateEligibilityInfo QueryField;
        private string TagField;
        /// <summary>
        /// <para>The fields to return.</para>
        ///</summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCrStatusAggregateEligibilityInfo DesiredAttributes
        {
            // Uses the same type as Query as a template: the fields set here pick which attributes
            // come back, not which records.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// <para>The maximum number of records to return in this call. Default: 20</para>
        ///</summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // Per the summary, the server uses 20 when this is not sent. For example, 50 matching
            // records with max-records 20 take three calls returning 20, 20 and 10.
            get { return MaxRecordsField; }
            // Assignment sets MaxRecordsSpecified, so max-records is written.
            set { MaxRecordsField = value; MaxRecordsSpecified = true;  }
        }

        /// <summary>
        /// <para>A query that specifies which objects to return.
        /// A query could be specified on any number of attributes in the
        /// snapmirror-cr-status-aggregate-eligibility-info object.
        /// All snapmirror-cr-status-aggregate-eligibility-info objects matching this query up to
        /// the maximum number specified in max-records will be returned.</para>
        ///</summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCrStatusAggregateEligibilityInfo Query
        {
            // Fields set on this object act as filters on the matching attributes of each
            // eligibility record.
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// <para>Tag from a previous call to resume the next call
        /// where it left off. A tag can only be valid
        /// for 15 minutes from the time it was received.
        /// If the tag is expired or cannot be parsed, the call
        /// will start from the beginning.</para>
        ///</summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Fill this from NextTag of the previous result. An expired or unparsable tag restarts
            // from the first record rather than failing.
            get { return TagField; }
            set { TagField = value; }
        }

    }
    
    /// <summary>
    /// ZAPI response .. </summary>
    [XmlRoot("results")]
    public partial class SnapmirrorCrStatusAggregateEligibilityGetIterResult : ApiResult
    {
        private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCrStatusAggregateEligibilityInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// <para>An array of snapmirror-cr-status-aggregate-eligibility-info objects.</para>
        ///</summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("snapmirror-cr-status-aggregate-eligibility-info")]
        public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorCrStatusAggregateEligibilityInfo[] AttributesList
        {
            // Holds at most max-records entries per call. An absent attributes-list is not
            // assigned.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// <para>The tag that is generated when the total number of records
        /// in a query exceeds the value and the 'next-tag'
        /// is used as the value in the next query.
        /// </para>
        ///</summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Absent on the last page, so stop looping when the response carries no next-tag.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// <para>The number of records in the query
        /// output buffer. This value needs to be less
        /// than or equal to 'max-records'. An appropriate
        /// value for 'max-records' can be decided based on the
        /// size of each record and how many records can be accommodated
        /// in a single output buffer.</para>
        ///</summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            // Compare this with MaxRecords; per the summary it never exceeds it.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
    }
}
