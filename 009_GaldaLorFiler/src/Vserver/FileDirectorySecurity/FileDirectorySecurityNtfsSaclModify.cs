using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
	///<summary>
	/// Modify an ACE (Access Control Entry) in a SACL (System ACL) in an
	/// NTFS security descriptor.
	/// <br>
	/// NTFS security descriptors are typically associated with a file,
	/// but are usually implicitly accessed by the file system on behalf
	/// of CIFS clients. A typical interaction to modify an NTFS
	/// security descriptor is to obtain the current descriptor
	/// of a file or directory using the cifs-share-file-info-get
	/// API, then use this API to modify in any SACL (set)
	/// string, and then use of the cifs-share-file-info-set API to set the
	/// security descriptor back.
	/// <br>
	/// The SACL string is limited to not more than 64KB.
    /// <p>Attributes: non-modifiable.
    ///
    ///<p>Possible Errors:</p>
    ///<ul>
    ///  <li>
    ///EINTERNALERROR - An internal error has occurred.
    ///  </li><br>
    ///  <li>
    ///EINVAL - An input parameter has invalid value or type.
    ///  </li><br>
    ///  <li>
    ///EAPIERROR - An API error has occurred.
    ///  </li><br>
    ///</ul>
	///
	///<p>This API supports the following rules:
	///</p>
	///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::system, ::vserver
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
	///</summary>
	///
	///<jira>BURT894850</jira>
	///
	[XmlRoot("file-directory-security-ntfs-sacl-modify")]
	public partial class FileDirectorySecurityNtfsSaclModify : GaldaLor.NaApi<FileDirectorySecurityNtfsSaclModifyResult>
	{
		private string AccountField;
		private string[] AdvancedRightsField;
		private string[] ApplyToField;
		private string AuditAccessTypeField;
		private string NtfsSdField;
		private string RightsField;
		private long? RightsRawField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RightsRawSpecified;
		#region properties
		/// <summary>
		/// <para>
		/// The account to match from the ACE (Access Control Entry). An ACE
		/// is matched if both the account name and access type match.
		///
		/// The <account name=""> value must be specified with the <account name=""> value. It should be in
		/// the format of "DOMAIN\User".
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("account")]
		public string Account
		{
			// Written "DOMAIN\User". A C# literal needs "DOMAIN\\User" or @"DOMAIN\User", since a
			// lone backslash starts an escape. Matching needs both the account and
			// AuditAccessType.
			get { return this.AccountField; }
			set { this.AccountField = value; }
		}
		/// <summary>
		/// <para>
		/// When the individual advanced access rights are provided, the <rights> specification is
		/// ignored. The following advanced access rights are allowed.
		///
		/// <ul>
		///   <li> readdata -  Right to open a file, attribute for reading
		///   <li> writedata - Right to open a file, attribute for writing
		///   <li> appenddata - Right to open a file with the intent of writing to the end
		///   <li> readea - Right to read the file's or folder's extended attributes
		///   <li> writeea - Right to write the file's or folder's extended attributes
		///   <li> execute - Right to run a file
		///   <li> traverse - Right to enter the folder
		///   <li> deletechild - Right to delete any file on a folder
		///   <li> readattr - Right to read all the attributes of the object
		///   <li> writeattr - Right to write all the attributes for the object
		///   <li> delete - Right to delete a file
		///   <li> readperm - Right to view the permissions on the object
		///   <li> writeperm - Right to write permissions for the object
		///   <li> adofownership - Right to open or delete a file under multi-user mode
		/// </ul>
		/// </para>
		///
		///
		/// </summary>
		[XmlArray("advanced-rights")]
		[XmlArrayItem("advanced-access-rights")]
		public string[] AdvancedRights
		{
			// One advanced-access-rights element per entry inside advanced-rights. Giving any
			// makes Rights ignored, while RightsRaw still takes precedence over these.
			get { return this.AdvancedRightsField; }
			set { this.AdvancedRightsField = value; }
		}
		/// <summary>
		/// <para>
		/// The inheritance level for matching an ACE (Access Control Entry).
		/// Any combination of the following values
		/// can be used. Multiple values are comma-separated.
		///
		/// <ul>
		///   <li> this_folder_only - This folder only
		///   <li> this_folder_files - This folder and files
		///   <li> this_folder_sub_folders - This folder and subfolders
		///   <li> this_folder_sub_folder_and_files - This folder, subfolders, and files
		///   <li> sub_folders_only - Subfolders only
		///   <li> sub_folder_files - Subfolders and files
		///   <li> files_only - Files only
		///   <li> all - This folder, subfolders and files. 'all' is same as
		///            combination of these_folder_sub_folder_and_files, sub_folder_files
		///            and files_only
		/// </ul>
		/// </para>
		///
		///
		/// </summary>
		[XmlArray("apply-to")]
		[XmlArrayItem("inheritance-level")]
		public string[] ApplyTo
		{
			// One inheritance-level element per entry. "all" equals
			// this_folder_sub_folder_and_files plus sub_folder_files plus files_only, so listing
			// it beside those adds nothing.
			get { return this.ApplyToField; }
			set { this.ApplyToField = value; }
		}
		/// <summary>
		/// <para>
		/// The access type for matching against the ACE (Access Control Entry).
		/// </para>
		/// Attributes: key required-input.
		///
		///
		///<p>Range: ["none", "failure", "success", "failure_success", "all", "logon_success", "logon_failure", "logon_failure_success", "logon_all"]
		///</p>
		///<p>Possible values:
		///<ul>
		///<li> "none" - No access,
		///<li> "failure" - Failure,
		///<li> "success" - Success,
		///<li> "failure_success" - Access is either Success or Failure,
		///<li> "all" - All access,
		///<li> "logon_success" - Logon success access,
		///<li> "logon_failure" - Logon failure access,
		///<li> "logon_failure_success" - Logon success or failure access,
		///<li> "logon_all" - Any logon access,
		/// </ul>
		///
		///</p>
		/// </summary>
		[XmlElement("audit-access-type")]
		public string AuditAccessType
		{
			// Key: must be one of the nine listed strings. Together with Account it selects the
			// ACE to modify.
			get { return this.AuditAccessTypeField; }
			set { this.AuditAccessTypeField = value; }
		}
		/// <summary>
		/// <para>
		/// The NTFS security descriptor for which SACL (System ACL) ACE
		/// (Access Control Entry) is to be changed, represented in string form.
		/// </para>
		/// Attributes: required-input.
		///
		///
		///<p>Range: [..], ""
		///</p>
		/// </summary>
		[XmlElement("ntfs-sd")]
		public string NtfsSd
		{
			// The descriptor in string form, usually obtained with cifs-share-file-info-get and
			// written back with cifs-share-file-info-set after this call. The SACL string must
			// stay within 64KB.
			get { return this.NtfsSdField; }
			set { this.NtfsSdField = value; }
		}
		/// <summary>
		/// <para>
		/// DACL (Discretionary Access Control List) <rights> value to be set for a matching ACE (Access Control Entry). Also, if
		/// the <rights-raw> is specified, it will take precedence over <advanced-rights> and will override this <rights>
		/// value.
		/// </para>
		/// Attributes: required-input.
		///
		///
		///<p>Range: [..], ""
		///</p>
		///<p>Possible values:
		///<ul>
		///<li> no_access - No read, write, execute or delete,
		///<li> full_control - Full read, write and execute permissions,
		///<li> modify - Permissions to read, write and delete,
		///<li> read_and_execute - Permissions to read and execute,
		///<li> read - Permissions to read,
		///<li> write - Permissions to write,
		///<li> delete - Permissions to delete,
		///<li> read_create - Permissions to read, delete and add files,
		///<li> change - Permissions to change the file or folder,
		///<li> take_ownership - Permissions to take ownership,
		/// </ul>
		///
		///</p>
		/// </summary>
		[XmlElement("rights")]
		public string Rights
		{
			// Lowest precedence: AdvancedRights overrides it, and RightsRaw overrides both.
			get { return this.RightsField; }
			set { this.RightsField = value; }
		}
		/// <summary>
		/// <para>
		/// The value of the <rights> mask to set directly. If specified, this value will be used instead of any specification in the <rights> element. This
		/// allows for specific right attributes to be set at the discretion of the caller. If not specified,
		/// the <rights> element will be used.
		/// Valid bits are:
		/// <br>
		/// Access: Read (0x80000000), Write (0x40000000), Execute (0x20000000),
		/// and Delete (0x10000000).
		/// <br>
		/// Advanced: Read-data (1), Write-data (2), Append-data (4),
		/// Read-EA (8), Write-EA (10), Execute (20),
		/// Traverse (20), Delete-child (40),
		/// Read-attributes (80), Write-attributes (100),
		/// Delete (10000), Read-Permissions (20000),
		/// Change-Permissions (40000), Take-Ownership (80000)
		/// </para>
		/// Attributes: required-input.
		///
		///
		/// </summary>
		[XmlElement("rights-raw")]
		public long? RightsRaw
		{
			// Held as long because the top access bit, 0x80000000 = 2,147,483,648, exceeds
			// int.MaxValue (2,147,483,647).
			get { return this.RightsRawField; }
			// Any assignment, null included, raises RightsRawSpecified, after which the raw mask
			// overrides Rights and AdvancedRights.
			set { this.RightsRawField = value; this.RightsRawSpecified = true;}
		}
		#endregion properties
	}

	/// <summary>
	/// Declares no elements; the modified descriptor is not returned here.
	/// </summary>
	[XmlRoot("results")]
	public class FileDirectorySecurityNtfsSaclModifyResult: ApiResult
	{
		#region properties
		#endregion properties
	}
}
