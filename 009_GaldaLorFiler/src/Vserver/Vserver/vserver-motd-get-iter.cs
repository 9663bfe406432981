using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Vserver
{
	///
	/// <summary>
	/// The vserver message of the day (MOTD) functionality allows
	/// users to create vserver-specific message contents. These
	/// MOTD messages are displayed to the user when they login to
	/// the cluster or vserver via console or telnet sessions.
	/// </summary>
	///
	[XmlRoot("vserver-motd-get-iter")]
	public partial class VserverMotdGetIter : NaApi<VserverMotdGetIterResult>
	{
		private VserverMotdInfo DesiredAttributesField;
		private Nullable<Int64> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private VserverMotdInfo QueryField;
		private String TagField;
		///
		/// <summary>
		/// Specifies the attributes that should be returned in the
		/// list of all Message of the Day information objects that
		/// match the query. If this is not provided, no attributes
		/// will be returned.
		/// </summary>
		///
		[XmlElement("desired-attributes")]
		public VserverMotdInfo DesiredAttributes
		{
			// Left null, the matching records come back with no attributes. Set the members you
			// need on this object.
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
			// When unset, the server default is 20 records per call. Assigning a value, even null,
			// also sets MaxRecordsSpecified.
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}

		///
		/// <summary>
		/// A query that specifies which Message of the Day
		/// information objects to return.
		/// </summary>
		///
		[XmlElement("query")]
		public VserverMotdInfo Query
		{
			// Template object whose set members select the MOTD records to return.
			get { return QueryField; }
			set { QueryField = value; }
		}
		
		///
		/// <summary>
		/// Tag from a previously executed
		/// vserver-motd-get-iter. Tag is an opaque value that indicates a
		/// specific position in the table of records being sent
		/// back from the client to the server. As part of each
		/// response, the server will provide the client with the
		/// appropriate tag for retrieving the next group of records.
		/// </summary>
		///
		[XmlElement("tag")]
		public String Tag
		{
			// Leave null on the first call. On each later call, copy NextTag from the previous
			// result into this property.
			get { return TagField; }
			set { TagField = value; }
		}
	}
	
	[XmlRoot("results")]
	public partial class VserverMotdGetIterResult : ApiResult
	{
		private VserverMotdInfo[] AttributesListField;
		private String NextTagField;
		private Nullable<Int64> NumRecordsField;
		///
		/// <summary>
		/// Attributes of all Message of the Day (MOTD) message
		/// contents.
		/// </summary>
		///
		[XmlArray("attributes-list")]
		[XmlArrayItem("vserver-motd-info")]
		public VserverMotdInfo[] AttributesList
		{
			get { return AttributesListField; }
			set { AttributesListField = value; }
		}
		
		///
		/// <summary>
		/// If returned, this tag can be provided to repeat the
		/// previously executed
		/// vserver-motd-get-iter with the next set of records.
		/// </summary>
		///
		[XmlElement("next-tag")]
		public String NextTag
		{
			// When absent there are no more records to fetch, so the paging loop ends here.
			get { return NextTagField; }
			set { NextTagField = value; }
		}
		
		///
		/// <summary>
		/// Describes the number of records returned the current
		/// invocation of vserver-motd-get-iter.
		/// </summary>
		///
		[XmlElement("num-records")]
		public Nullable<Int64> NumRecords
		{
			get { return NumRecordsField; }
			// Counts only the records in this reply, not the total. It can be lower than
			// MaxRecords.
			set { NumRecordsField = value; }
		}
	}
}
