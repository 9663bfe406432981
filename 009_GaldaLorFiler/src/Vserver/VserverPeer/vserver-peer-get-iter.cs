using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.VserverPeer
{
	///
	/// <summary>
	/// This API presents an iterator-based interface to obtain
	/// Vserver peer information. For every Vserver peer relationship
	/// between the given partners, an entry will be
	/// generated. Caller can specify the desired attributes to be
	/// retrieved for every Vserver peer relationship as well as a
	/// query to specify the matching criteria for Vserver peer
	/// relationships. Once invoked, the 'vserver-peer-get-iter' API
	/// returns a tag that must be supplied in every successive
	/// iteration until all matching records are retrieved. Users can
	/// opt to cache the tag in their applications or can fetch the
	/// records in a single invocation by specifying a sufficiently
	/// large 'max-records' parameter. Caching of tags is preferred
	/// as the 'vserver-peer-get-iter' API doesn't hold any
	/// transaction contexts across successive
	/// invocations. However, any changes to Vserver peer
	/// relationships between successive iterations may cause records
	/// to be skipped or duplicated. Hence, users are advised to
	/// either keep the records required to compute Vserver peer
	/// relationship count low (max records is 20) or fetch maximum
	/// records that can be sent in unsolicited messages (of the
	/// order of 512K), or lock the application from making any
	/// changes while the 'vserver-peer-get-iter' APIs are being
	/// executed.
	/// </summary>
	///
	[XmlRoot("vserver-peer-get-iter")]
	public partial class VserverPeerGetIter : NaApi<VserverPeerGetIterResult>
	{
		private VserverPeerInfo DesiredAttributesField;
		private Nullable<Int64> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private VserverPeerInfo QueryField;
		private String TagField;
		///
		/// <summary>
		/// Specifies the attributes that should be returned in the
		/// list of all Vserver peer information objects that match
		/// the query. If this is not provided, no attributes will
		/// be returned.
		/// </summary>
		///
		[XmlElement("desired-attributes")]
		public VserverPeerInfo DesiredAttributes
		{
			// Left null, the matching peer records come back with no attributes.
			get { return DesiredAttributesField; }
			set { DesiredAttributesField = value; }
		}
		
		///
		/// <summary>
		/// The maximum number of records to return in this call.
		/// Default: 20
		/// </summary>
		///
		[XmlElement("max-records")]
		public Nullable<Int64> MaxRecords
		{
			get { return MaxRecordsField; }
			// When unset, the server default is 20. A large enough value fetches every peer record
			// in one call and avoids paging. The setter also sets MaxRecordsSpecified.
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		///
		/// <summary>
		/// A query that specifies which Vserver peer information
		/// objects to return.
		/// </summary>
		///
		[XmlElement("query")]
		public VserverPeerInfo Query
		{
			get { return QueryField; }
			// Template object whose set members select the peer relationships to return.
			set { QueryField = value; }
		}
		
		///
		/// <summary>
		/// Tag from a previously executed
		/// vserver-peer-get-iter. Tag is an opaque value that
		/// indicates a specific position in the table of records
		/// being sent back from the client to the server. As part
		/// of each response, the server will provide the client
		/// with the appropriate tag for retrieving the next group
		/// of records.
		/// </summary>
		///
		[XmlElement("tag")]
		public String Tag
		{
			// The server keeps no transaction context between pages. Peer changes made between
			// calls can skip or duplicate records, so de-duplicate the results across pages.
			get { return TagField; }
			set { TagField = value; }
		}
	}
	
	[XmlRoot("results")]
	public partial class VserverPeerGetIterResult : ApiResult
	{
		private VserverPeerInfo[] AttributesListField;
		private String NextTagField;
		private Nullable<Int64> NumRecordsField;
		///
		/// <summary>
		/// Attributes of all Vserver peer relationships that match
		/// the input query.
		/// </summary>
		///
		[XmlArray("attributes-list")]
		[XmlArrayItem("vserver-peer-info")]
		public VserverPeerInfo[] AttributesList
		{
			get { return AttributesListField; }
			set { AttributesListField = value; }
		}
		
		///
		/// <summary>
		/// If returned, this tag can be provided to repeat the
		/// previously executed
		/// vserver-peer-get-iter with the next set of records.
		/// </summary>
		///
		[XmlElement("next-tag")]
		public String NextTag
		{
			// Copy this into Tag for the next call. When absent, iteration is complete.
			get { return NextTagField; }
			set { NextTagField = value; }
		}
		
		///
		/// <summary>
		/// Contains the number of records returned in this
		/// iteration.
		/// </summary>
		///
		[XmlElement("num-records")]
		public Nullable<Int64> NumRecords
		{
			// Counts only the records in this reply.
			get { return NumRecordsField; }
			set { NumRecordsField = value; }
		}
	}
}
