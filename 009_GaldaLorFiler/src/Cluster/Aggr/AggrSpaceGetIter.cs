using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Aggr {
	/// <summary>
	///The ZAPI retrieves information about aggregate space that match
	///the query.
	///</summary>
	[XmlRoot("aggr-space-get-iter")]
	public partial class AggrSpaceGetIter : NaApi<AggrSpaceGetIterResult> {
		private global::GaldaLor.Filer.Cluster.Aggr.SpaceInformation DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private global::GaldaLor.Filer.Cluster.Aggr.SpaceInformation QueryField;
		private string TagField;
		/// <summary>
		///The fields to return.
		///</summary>
		[XmlElement("desired-attributes")]
		public global::GaldaLor.Filer.Cluster.Aggr.SpaceInformation DesiredAttributes {
			get { return this.DesiredAttributesField; }
			// Populated members of this SpaceInformation name the fields returned for each
			// aggregate.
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
			// When unset, the default of 20 applies. The value caps a single batch, not the whole
			// listing.
			set { this.MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		/// <summary>
		///A query that specifies which objects to return
		///on list operations.  If not provided, will list all
		///objects.
		///
		///A query could be specified on the 'space-information'
		///object to return only those objects whose values
		///match those on the query structure.
		///</summary>
		[XmlElement("query")]
		public global::GaldaLor.Filer.Cluster.Aggr.SpaceInformation Query {
			get { return this.QueryField; }
			// A null Query lists all aggregates. Only the members that are set take part in
			// matching.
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
			// The first call sends no Tag. Each later call sends the NextTag from the previous
			// result until NextTag is null.
			set { this.TagField = value; }
		}

	}

	/// <summary>
	///
	///Aggregate's space information.
	///
	///</summary>
	[XmlRoot("results")]
	public partial class AggrSpaceGetIterResult : ApiResult {
		private global::GaldaLor.Filer.Cluster.Aggr.SpaceInformation[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;
		/// <summary>
		///Attributes list of the matched aggregates.
		///
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("space-information")]
		public global::GaldaLor.Filer.Cluster.Aggr.SpaceInformation[] AttributesList {
			get { return this.AttributesListField; }
			// The array stays null when the reply omits attributes-list, so guard against null
			// before looping.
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
			// This counts the current batch only. For example, 45 matches at MaxRecords 20 return
			// 20, 20 and 5.
			set { this.NumRecordsField = value; }
		}

	}

} // end namespace
