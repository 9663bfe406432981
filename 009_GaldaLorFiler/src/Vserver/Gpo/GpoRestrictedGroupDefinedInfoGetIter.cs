using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Gpo
{
	///<summary>
	/// Get all restricted group configurations from the given policy.
	///
	/// <p>Possible Input Errors:
	///  <br>
	/// ENOTFOUND - Object not found. 
	/// <br>
	/// EINVAL - Attempted name or id aliasing while not permitted. 
	/// <br></p>
	///
	///<p>Possible Errors:</p>
	///<ul>
    ///  <li>
    ///EINVAL - Object is too large to fit into available unit.
    ///  </li><br>
    ///  <li>
    ///ENOMEM - Insufficient memory.
    ///  </li><br>
    ///</ul>
	///
	///<p>This API supports the following rules:
	///</p>
	///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::vserver
    ///  </li><br>
    ///  <li>
    /// Changes persisted to the effected configuration records
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
	///</summary>
	///
	///<jira>BURT892523</jira>
	///
	[XmlRoot("gpo-restricted-group-defined-info-get-iter")]
	public partial class GpoRestrictedGroupDefinedInfoGetIter : GaldaLor.NaApi<GpoRestrictedGroupDefinedInfoGetIterResult>
	{
		private GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupDefinedInfo DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupDefinedInfo QueryField;
		private string TagField;
		#region properties
		/// <summary>
		/// <para>
		/// The input structure object to filter records by. If unspecified,
		/// all the records will be returned.
		/// </para>
		/// Attributes: optional-input.
		///
		///
		///<p>Range: [..]
		///</p>
		///</summary>
		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupDefinedInfo DesiredAttributes
		{
			// Same type as Query, so set the intended one. A null reference here sends no
			// desired-attributes element.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		/// <summary>
		/// <para>
		/// This element specifies the maximum number of records objects to return
		/// in a single calling sequence.  Results will terminate either when
		/// all records are returned, or this maximum number of records is returned.
		/// </para>
		/// Attributes: default=100 optional-input.
		///
		///
		///<p>Range: [..]
		///</p>
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get { return this.MaxRecordsField; }
			// The server default is 100. Any assignment, null included, raises
			// MaxRecordsSpecified. Example: 250 records at 100 per call take three calls returning
			// 100, 100 and 50.
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true;}
		}
		/// <summary>
		/// <para>
		/// The input structure object to filter records by. If unspecified,
		/// all the records will be returned.
		/// </para>
		/// Attributes: optional-input.
		///
		///
		///<p>Range: [..]
		///</p>
		///</summary>
		[XmlElement("query")]
		public GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupDefinedInfo Query
		{
			get { return this.QueryField; }
			// Null sends no query element, so every record is returned.
			set { this.QueryField = value; }
		}
		/// <summary>
		/// <para>
		/// This element is used in successive queries following the first one.
		/// When a query results in a large number of records, only a portion of the records
		/// are returned by a single calling sequence.  To get the remaining records, the value
		/// that is found in the following 'next-tag' element should be absent, signifying that
		/// all records are returned. Upon reissuing the query with the new tag, the next
		/// set of records are returned.
		/// </para>
		/// Attributes: optional-input.
		///
		///
		///<p>Range: [..]
		///</p>
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{
			get { return this.TagField; }
			// Leave null on the first call. On each later call pass the NextTag from the previous
			// result, and stop once NextTag comes back absent.
			set { this.TagField = value; }
		}
		#endregion properties
	}

	[XmlRoot("results")]
	public partial class GpoRestrictedGroupDefinedInfoGetIterResult: ApiResult
	{
		private GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupDefinedInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		#region properties
		/// <summary>
		/// <para>
		/// Policy must be non-empty to get restricted groups. If
		/// policy name is empty, there's no corrspectonding gpo data,
		/// no restricted data. Unity Authentication client should report
		/// a general error.
		/// </para>
		/// Attributes: optional-output.
		///
		///
		///<p>Range: [..]
		///</p>
		///</summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("gpo-restricted-group-defined-info")]
		public GaldaLor.Filer.Vserver.Gpo.GpoRestrictedGroupDefinedInfo[] AttributesList
		{
			get { return this.AttributesListField; }
			// Null rather than an empty array when the reply has no attributes-list element, so
			// guard before iterating. An empty policy name yields no restricted-group data.
			set { this.AttributesListField = value; }
		}
		/// <summary>
		/// <para>
		/// When records still remain in the table, this element is returned in its entirety in the
		/// output.  See the 'tag' element above for a description.
		/// </para>
		/// Attributes: optional-output.
		///
		///
		///<p>Range: [..]
		///</p>
		///</summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
			get { return this.NextTagField; }
			// Copy verbatim into Tag; its absence is the end-of-sequence signal.
			set { this.NextTagField = value; }
		}
		/// <summary>
		/// <para>
		/// The number of records to remain in the specified object table.
		/// Normally, the value of this field will be zero to signify
		/// the end of the calling sequence.
		/// </para>
		/// Attributes: optional-output.
		///
		///
		/// </summary>
		[XmlElement("num-records")]
		public long? NumRecords
		{
			get { return this.NumRecordsField; }
			// Records remaining; normally zero once the sequence is finished.
			set { this.NumRecordsField = value; }
		}
		#endregion properties
	}
}
