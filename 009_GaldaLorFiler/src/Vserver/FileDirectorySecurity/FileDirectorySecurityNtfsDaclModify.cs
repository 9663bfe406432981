using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
	///<summary>
	/// Modify or add an ACE (Access Control Entry) in a DACL
	/// (Discretionary Access Control List) in an NTFS security descriptor.
	/// <br>
	/// NTFS security descriptors are typically associated with a file
	/// but are usually implicitly accessed by the file system on behalf
	/// of the CIFS clients. A typical interaction to modify an NTFS
	/// security descriptor is to obtain the current descriptor
	/// of a file or directory using the cifs-share-file-info-get
	/// API, then use of the this API to modify in any DACL (get)
	/// string, and then use of the cifs-share-file-info-set API to set the
	/// security descriptor back.
	/// <br>
	/// The DACL string is limited to not more than 64KB.
	///
    /// <p>Attributes: non-modifiable.
    ///
    /// <p>Possible Input Errors:
	///  <br>
	/// ENTFS_REVISION - Unknown NTFS descriptor revision level
	/// <br></p>
	/// <p>Possible Errors:</p>
	/// <ul>
	///   <li>EINVAL - An input parameter has invalid value or type
	///   <li>EAPIERROR - An API error has occurred
	/// </ul>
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
	///<jira>BURT894851</jira>
	///
	[XmlRoot("file-directory-security-ntfs-dacl-modify")]
	public partial class FileDirectorySecurityNtfsDaclModify : GaldaLor.NaApi<FileDirectorySecurityNtfsDaclModifyResult>
	{
		private string AccessTypeField;
		private string AccountField;
		private string[] AdvancedRightsField;
		private string[] ApplyToField;
		private string NtfsSdField;
		private string RightsField;
		private long? RightsRawField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RightsRawSpecified;
		#region properties
		/// <summary>
		/// <para>
		/// The access-type for matching and setting against the ACE (Access Control Entry).
		///
		/// If the ACE is matched on an existing <account> only, this value can be used to change the access-type for the ACE.
		///
		/// If the ACE is matched on an existing <account> and <access-type>, the ACE value will be modified
		/// according to the new values specified by <rights>, <apply-to>, and/or <advanced-rights>.
		///
		/// If no ACE is matched, and the <rights> value is specified, a new ACE record will be added to the end
		/// of the ACE list. If neither <rights> nor <rights-raw> specified, an error will be returned.
		/// </para>
		/// Attributes: key required-input.
		///
		///
		///<p>Range: ["all", "failure", "success", "failure_success"]
		///</p>
		///<p>Possible values:
		///<ul>
		///<li> "all" - Any access,
		///<li> "failure" - Access failure,
		///<li> "success" - Access success,
		///<li> "failure_success" - Access is either Success or Failure,
		/// </ul>
		///
		///</p>
		/// </summary>
		[XmlElement("access-type")]
		public string AccessType
		{
			// Key: "all", "failure", "success" or "failure_success". If only Account matches, this
			// changes the ACE's access type. If both match, rights and inheritance are rewritten.
			// If neither matches, a new ACE is appended at the end of the list.
			get { return this.AccessTypeField; }
			set { this.AccessTypeField = value; }
		}
		/// <summary>
		/// <para>
		/// The account to match from the ACE (Access Control Entry). An ACE is
		/// matched if both the account name and access type match.
		/// The <account name=""> value must be specified with the <account name=""> value. It should be in
		/// the format of "DOMAIN/User".
		///
		/// If both the account name and access type are not found in any ACE,
		/// then a new ACE will be attempted using this value and the specified
		/// access type, rights and inheritance level.
		/// </para>
		/// Attributes: key required-input.
		///
		///
		///<p>Range: [..], ""
		///</p>
		/// </summary>
		[XmlElement("account")]
		public string Account
		{
			// Key, matched together with AccessType. When no ACE matches, a new ACE is attempted
			// from this account with the given access type, rights and inheritance.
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
			// Each entry becomes an advanced-access-rights element. Giving any makes Rights
			// ignored, while RightsRaw still wins over both.
			get { return this.AdvancedRightsField; }
			set { this.AdvancedRightsField = value; }
		}
		/// <summary>
		/// <para>
		/// The inheritance level to set for a matching ACE (Access Control Entry)
		/// or if creating an ACE.  Any combination of the following values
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
		/// </ul>
		/// </para>
		///
		///
		/// </summary>
		[XmlArray("apply-to")]
		[XmlArrayItem("inheritance-level")]
		public string[] ApplyTo
		{
			// Applied to the matched or newly created ACE, as one inheritance-level element per
			// entry. "all" is not among the listed values here.
			get { return this.ApplyToField; }
			set { this.ApplyToField = value; }
		}
		/// <summary>
		/// <para>
		/// The NTFS security descriptor for which DACL (Discretionarty
		/// Access Control List) ACE (Access Control Entry) is to
		/// be changed, represented in string form.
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
			// written back with cifs-share-file-info-set. The DACL string must stay within 64KB,
			// and an unknown revision level fails with ENTFS_REVISION.
			get { return this.NtfsSdField; }
			set { this.NtfsSdField = value; }
		}
		/// <summary>
		/// <para>
		/// Discretionary Access Control List (DACL) <rights> value to be set for a matching or new ACE (Access Control Entry).
		///
		/// If not specified any value in <rights>, <rights-raw>, or <advanced-rights> is ignored, and the matching access type and account are removed alone, if any. This can
		/// only be done while the security descriptor is being written back while being
		/// used with the cifs-share-file-info-set API. Also, if
		/// the <rights-raw> is specified, it will take precedence over <advanced-rights> and will override this <rights>
		/// value.
		/// </para>
		///
		///
		///<p>Range: [..], ""
		///</p>
		///<p>Possible values:
		///<ul>
		///<li> no_access - No read, write, execute or delete access rights,
		///<li> full_control - Full read, write and execute access rights,
		///<li> modify - Access to read, write, and delete access rights,
		///<li> read_and_execute - Access to read and execute access rights,
		///<li> read - Access to read access right,
		///<li> write - Access to write access right,
		///<li> delete - Access to delete access right,
		///<li> read_create - Access to read, delete, and add access rights,
		///<li> change - Access to change access right,
		///<li> take_ownership - Access to take ownership access right,
		/// </ul>
		///
		///</p>
		/// </summary>
		[XmlElement("rights")]
		public string Rights
		{
			// With Rights, RightsRaw and AdvancedRights all unset, the matching ACE is removed
			// instead of changed. With no match and neither Rights nor RightsRaw, the call returns
			// an error.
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
			// Held as long because bit 0x80000000 = 2,147,483,648 does not fit in int.
			get { return this.RightsRawField; }
			// Any assignment raises RightsRawSpecified, after which the raw mask overrides Rights
			// and AdvancedRights.
			set { this.RightsRawField = value; this.RightsRawSpecified = true;}
		}
		#endregion properties
	}

	/// <summary>
	/// Declares no elements; the modified descriptor is not returned here.
	/// </summary>
	[XmlRoot("results")]
	public class FileDirectorySecurityNtfsDaclModifyResult: ApiResult
	{
		#region properties
		#endregion properties
	}
}
