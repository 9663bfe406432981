using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Fcp
{
	///<summary>
	/// Get Iter APIs for WWPN Alias
	/// <p>Possible Errors:</p>
	/// <ul>
	///   <lh>Errno   Description
	///   <li>EVDISABLE Vserver is not disabled
	///   <li>EVDOWN Vserver is not started
	///   <li>EINTERNALERROR An internal error has occurred
	///   <li>EINVALIDINPUT Invalid input parameters
	///   <li>EDUPVERIFY alias specified in the wwpn_list is taken
	///   <li>ENOTALIAS Specified permanant WWPN is not a alias
	///   <li>EINVAL Alias specified is longer than the max alias length
	///   <li>EVSERVERSTATE Vserver failed to start
	///   <li>EUIERROR WWPN Alias config should not be allowed to edited in
	///       vserver context.
	/// </ul>
	///
	/// This API supports the following rules:
	/// <ul>
	///   <li> Available in contexts ::vserver
	/// </ul>
	///
	/// If all of the above restrictions aren't met, the client will see the
	/// error condition EAPIPRIVILEGE.
	///
	///
	///</summary>
	///
	///<jira>BURT893364</jira>
	///
	[XmlRoot("fcp-wwpnalias-get-iter")]
	public partial class FcpWwpnaliasGetIter : GaldaLor.NaApi<FcpWwpnaliasGetIterResult>
	{
		private GaldaLor.Filer.Vserver.Fcp.AliasesInfo DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Vserver.Fcp.AliasesInfo QueryField;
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
		public GaldaLor.Filer.Vserver.Fcp.AliasesInfo DesiredAttributes
		{
			// Same type as Query. A null reference leaves the element out of the request.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		/// <summary>
		/// <para>
		/// This element specifies the maximum number of records objects to return
		/// in a single calling sequence.  Results will terminate either when
		/// all records are returned, or this maximum number of records is returned.
		///
		/// Default value is 512, maximum is 2000.
		/// </para>
		/// Attributes: default=512 optional-input.
		///
		///
		///<p>Range: [..]
		///</p>
		///</summary>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			// The server default is 512 and the ceiling is 2000. Example: 3000 aliases at 2000 per
			// page take two calls, returning 2000 and then 1000. Any assignment raises
			// MaxRecordsSpecified.
			get { return this.MaxRecordsField; }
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
		public GaldaLor.Filer.Vserver.Fcp.AliasesInfo Query
		{
			// Null sends no query, so every alias is returned.
			get { return this.QueryField; }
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
			// Null on the first call; afterwards the NextTag from the previous result, until
			// NextTag comes back absent.
			get { return this.TagField; }
			set { this.TagField = value; }
		}
		#endregion properties
	}

	[XmlRoot("results")]
	public partial class FcpWwpnaliasGetIterResult: ApiResult
	{
		private GaldaLor.Filer.Vserver.Fcp.AliasesInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		#region properties
		/// <summary>
		/// <para>
		/// This information on aliases.
		/// </para>
		/// Attributes: optional-output.
		///
		///
		/// </summary>
		[XmlArrayItem("aliases-info")]
		[XmlArray("attributes-list")]
		public GaldaLor.Filer.Vserver.Fcp.AliasesInfo[] AttributesList
		{
			// Null when the reply has no attributes-list element. Each entry comes from one
			// aliases-info element.
			get { return this.AttributesListField; }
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
			// Copy verbatim into Tag for the next call; absent means all records have been
			// returned.
			get { return this.NextTagField; }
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
			// Normally zero at the end of the sequence.
			get { return this.NumRecordsField; }
			set { this.NumRecordsField = value; }
		}
		#endregion properties
	}
}
