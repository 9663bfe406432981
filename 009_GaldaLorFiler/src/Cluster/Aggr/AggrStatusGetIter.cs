using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Aggr {
	/// <summary>
	///
	///The ZAPI retrieves information about several aggregates
	///that match the query.
	///
	///</summary>
	[XmlRoot("aggr-status-get-iter")]
	public partial class AggrStatusGetIter : NaApi<AggrStatusGetIterResult> {
		private global::GaldaLor.Filer.Cluster.Aggr.AggrStatusInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private global::GaldaLor.Filer.Cluster.Aggr.AggrStatusInfo QueryField;
		private string TagField;
		/// <summary>
		///The fields to return.
		///</summary>
		[XmlElement("desired-attributes")]
		public global::GaldaLor.Filer.Cluster.Aggr.AggrStatusInfo DesiredAttributes {
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		/// <summary>
		///The maximum number of records to return in this call.
		///Default: 20
		///
		///</summary>
		[XmlElement("max-records")]
		public Nullable<long> MaxRecords {
			get { return this.MaxRecordsField; }
			// Leave MaxRecords unset to get the default of 20. It bounds only this batch.
			set { this.MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		/// <summary>
		///A query that specifies which objects to return
		///on list operations.  If not provided, will list all
		///objects.
		///
		///A query could be specified on the 'aggr-status-info'
		///object to return only those objects whose values
		///match those on the query structure.
		///
		///</summary>
		[XmlElement("query")]
		public global::GaldaLor.Filer.Cluster.Aggr.AggrStatusInfo Query {
			get { return this.QueryField; }
			// A null Query lists every aggregate. Populated members narrow the match to aggregates
			// whose values equal them.
			set { this.QueryField = value; }
		}

		/// <summary>
		///Tag from the previous iteration.  Set to the 'next-tag'
		///returned in the iteration results to retrieve the next
		///batch of objects.
		///
		///</summary>
		[XmlElement("tag")]
		public string Tag {
			get { return this.TagField; }
			// Start with Tag null, then pass back NextTag from the previous result to get the next
			// batch.
			set { this.TagField = value; }
		}

	}

	/// <summary>
	///
	///Aggregate's status information.
	///
	///</summary>
	[XmlRoot("results")]
	public partial class AggrStatusGetIterResult : ApiResult {
		private global::GaldaLor.Filer.Cluster.Aggr.AggrStatusInfo[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;
		/// <summary>
		///Attributes list of the matched aggregate's status.
		///
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("aggr-status-info")]
		public global::GaldaLor.Filer.Cluster.Aggr.AggrStatusInfo[] AttributesList {
			get { return this.AttributesListField; }
			// If the reply has no attributes-list element, the array stays null, so check for null
			// before iterating.
			set { this.AttributesListField = value; }
		}

		/// <summary>
		///The tag for the next iteration, if applicable.
		///Pass this in to a subsequent invocation of the
		///iterator to retrieve the next batch of objects.
		///
		///</summary>
		[XmlElement("next-tag")]
		public string NextTag {
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}

		/// <summary>
		///The number of records returned in this invocation
		///of the iterator.
		///
		///</summary>
		[XmlElement("num-records")]
		public Nullable<long> NumRecords {
			get { return this.NumRecordsField; }
			// NumRecords counts this batch only. For example, 45 aggregates with MaxRecords 20
			// come back as 20, then 20, then 5.
			set { this.NumRecordsField = value; }
		}

	}

} // end namespace
