using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Cifs
{
	///<summary>
	/// List all the privileges.
	///
    /// <p>Attributes: non-modifiable.
    ///
    /// <p>Possible Input Errors:
	///  <br>
	/// ENOTRUNNING - The CIFS server is not running on the Vserver. 
	/// <br>
	/// ENOTAUTH - The CIFS server is not authenticated with the Windows
	///            Active Directory onthe Vserver. 
	/// <br></p>
	///
	///<p>This API supports the following rules:
	///</p>
	///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::vserver
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
	///</summary>
	///
	///<jira>BURT917492</jira>
	///
	[XmlRoot("cifs-privilege-get-iter")]
	public partial class CifsPrivilegeGetIter : GaldaLor.NaApi<CifsPrivilegeGetIterResult>
	{
		private GaldaLor.Filer.Vserver.Cifs.CifsPrivilege DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Vserver.Cifs.CifsPrivilege QueryField;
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
		public GaldaLor.Filer.Vserver.Cifs.CifsPrivilege DesiredAttributes
		{
			// A null reference leaves the element out. The call fails with ENOTRUNNING when CIFS
			// is not running on the Vserver, and with ENOTAUTH when it is not authenticated with
			// Active Directory.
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
			// The server default is 100. Any assignment, null included, raises
			// MaxRecordsSpecified. Example: 230 privileges take three calls returning 100, 100 and
			// 30.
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
		public GaldaLor.Filer.Vserver.Cifs.CifsPrivilege Query
		{
			// Null sends no query, so every privilege is returned.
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
}
