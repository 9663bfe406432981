using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cluster {
	/// <summary>
	///
	///The ZAPI retrieves a list of <code>cluster-log-forward-statistic-info</code>
	///objects that match the query.
	///
	///</summary>
	[XmlRoot("cluster-log-forward-statistics-get-iter")]
	public partial class ClusterLogForwardStatisticsGetIter : NaApi<ClusterLogForwardStatisticsGetIterResult> {
		private global::GaldaLor.Filer.Cluster.Cluster.ClusterLogForwardStatistics DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private global::GaldaLor.Filer.Cluster.Cluster.ClusterLogForwardStatistics QueryField;
		private string TagField;
		/// <summary>
		///The fields to return.
		///</summary>
		[XmlElement("desired-attributes")]
		public global::GaldaLor.Filer.Cluster.Cluster.ClusterLogForwardStatistics DesiredAttributes {
			// DesiredAttributes and Query share the statistics type. Populated members here name
			// the fields to return, while in Query they filter which records match.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		/// <summary>
		///The maximum number of records to return in this call. Default value is 20.
		///</summary>
		[XmlElement("max-records")]
		public Nullable<long> MaxRecords {
			get { return this.MaxRecordsField; }
			// Leave MaxRecords unset to get the default of 20. It caps only this batch, not the
			// total.
			set { this.MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		/// <summary>
		///A query that specifies which objects to return.
		///A query could be specified on the 'destination'
		///field to return only those objects whose value of the
		///'destination' field matches the one specified in the query.
		///</summary>
		[XmlElement("query")]
		public global::GaldaLor.Filer.Cluster.Cluster.ClusterLogForwardStatistics Query {
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}

		/// <summary>
		///Tag from the previous iteration.  Set this to the next-tag obtained from the previous
		///iteration to retrieve the next batch of objects.
		///</summary>
		[XmlElement("tag")]
		public string Tag {
			get { return this.TagField; }
			// Leave Tag null on the first call. After that, copy NextTag from each result and
			// repeat until NextTag comes back null.
			set { this.TagField = value; }
		}

	}

	/// <summary>
	///
	///Information about every cluster log forward
	///statistics that matched the given query.
	/// </summary>
	[XmlRoot("results")]
	public partial class ClusterLogForwardStatisticsGetIterResult : ApiResult {
		private global::GaldaLor.Filer.Cluster.Cluster.ClusterLogForwardStatistics[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;
		/// <summary>
		///Information about every cluster log forward
		///statistics that matched the given query.
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("cluster-log-forward-statistics")]
		public global::GaldaLor.Filer.Cluster.Cluster.ClusterLogForwardStatistics[] AttributesList {
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}

		/// <summary>
		///The tag for the next iteration or null if iteration is complete.
		///</summary>
		[XmlElement("next-tag")]
		public string NextTag {
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}

		/// <summary>
		///The number of records returned in this
		///iteration.
		///</summary>
		[XmlElement("num-records")]
		public Nullable<long> NumRecords {
			get { return this.NumRecordsField; }
			// NumRecords counts this batch only. For example, 45 matches with MaxRecords 20 arrive
			// as 20, then 20, then 5.
			set { this.NumRecordsField = value; }
		}

	}

} // end namespace
