namespace GaldaLor.Filer.Cifs
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for CifsSessionListIterStart 
	///<para/>
	///Retrieve CIFS session information.  All information is returned for the
	///current vfiler.
	///<para/>
	///DESCRIPTION
	///The cifs-session-iter-* API iterates over the CIFS connections of all vfilers.
	///Since the procedure invoking the CIFS connection information of all vfilers
	///may result in too many objects resulting into EINVAL, NONE of the actual CIFS calls do continuation processing.
	///Examples:
	///- CIFS execution of cifs sessions in all vfilers may exceed the limit for the allocated memory.
	///- First all CIFS records from vfiler list processed. This way number of CIFS records set returned more than what is limit to processed.
	///Thus only Iterator approach can be used for CIFS sessions over all vfilers.
	///<para/>
	///Summary
	///Execute a cifs session API call across all vfilers with a single call to the
	///filers. This call is the start call for the iterator and will return the first
	///set of records
	///Input Description
	///<para/>
	///HOST (host,optional, type:string)
	///<para/>
	///Restricts the list to only sessions which belong to clients with the specified
	///combination of IP address or IP range.
	///Possible values are:
	///  * all
	///  * an IP address
	///<para/>
	///An IP range is specified in (x1.x2.x3.x4 - x1.x2.x3.x4) format.
	///An IP address is a string of hexadecimal digits (0-9, or a-f). For example,
	///"9.47.66.104" is an IP address.  "all" indicates that the list should include
	///all sessions. For any other value, the API will return an error with "Invalid
	///input to API."
	///<para/>
	///PROTOCOL (protocol,optional, type:string)
	///<para/>
	///Restricts the list to only sessions using the specified version of CIFS. Possible values are:
	///  * all
	///  * smb
	///  * smb2
	///<para/>
	///"all" indicates that the list should include all sessions. "smb" indicates that
	///the list should include only sessions using CIFS over SMB. "smb2" indicates
	///that the list should include only sessions using CIFS over SMB2. For any other
	///value, the API will return an error with "Invalid input to API."
	///<para/>
	///USER (user,optional, type:string)
	///<para/>
	///Restricts the list to only sessions using sessions belonging to users who match
	///the specified name. The value of this option can be a string of characters.
	///For example, "dept1\user" may be a valid user name.
	///<para/>
	///This option is a query filter. It supports shell-style pattern matching as  described in Appendix D, "Perl 5 style pattern matching".However, this can be used only if the input filer is running on Data ONTAP 7.2.4 or later.
	///<para/>
	///RETURNS:
	///<para/>
	///RECORDS (records,optional, type:integer, default value:0)
	///<para/>
	///Specify the maximum number of records to return in a single function call.
	///This can be any number between 1 and 1024. If this field is not provided,
	///the default value will be assigned to this field.  This field applies for both
	///start and iterate passes. Use records in conjunction with the max-records
	///field, to get a precise number of records.
	///<para/>
	///TAG (tag,optional, type:string)
	///<para/>
	///Field used for Continuation purpose.
	///</summary>
	///
	[XmlRoot("results")]
	public partial class CifsSessionListIterStartResult : ApiResult
	{
		private long? RecordsField;
		private string TagField;
		#region Public Properties
		/// <summary>
		///Specify the maximum number of records to return in a single function call. This can be any number between 1 and 1024. If this field is not provided, the default value will be assigned to this field.  This field applies for both start and iterate passes. Use records in conjunction with the max-records field, to get a precise number of records.
		///</summary>
		[XmlElement("records")]
		public long? Records
		{
			// Per its summary, this is a count between 1 and 1024 that applies to both the start
			// and the iterate passes.
			get { return this.RecordsField; }
			set { this.RecordsField = value; }
		}
		
		/// <summary>
		///Field used for Continuation purpose.
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{
			// This is the continuation handle for the iteration. The same value must be passed to
			// CifsSessionListIterEnd.Tag so the server can free the iterator when iteration stops
			// early.
			get { return this.TagField; }
			set { this.TagField = value; }
		}

		#endregion
	}
}
