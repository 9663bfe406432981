using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
	///<summary>
	/// Delete NTFS security descriptor
	/// Attributes: non-modifiable.
	///
	/// Possible Errors:
	/// <ul>
	///   <lh>Errno   Description
	///   <li>EINTERNALERROR An internal error has occurred
	///   <li>EINVAL An input parameter has invalid value or type
	///   <li>EAPIERROR An API error has occurred
	/// </ul>
	///
	/// This API supports the following rules:
	/// <ul>
	///   <li> Available in contexts ::system, ::vserver
	/// </ul>
	///
	/// If all of the above restrictions aren't met, the client will see the
	/// error condition EAPIPRIVILEGE.
	///</summary>
	///
	///<jira>BURT894850</jira>
	///
	[XmlRoot("file-directory-security-ntfs-delete")]
	public partial class FileDirectorySecurityNtfsDelete : GaldaLor.NaApi<FileDirectorySecurityNtfsDeleteResult>
	{
		private string NtfsSdField;
		#region properties
		/// <summary>
		/// <para>
		/// The NTFS security descriptor to be deleted, represented in string form.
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
			// The descriptor to delete, in the same string form the modify calls take.
			get { return this.NtfsSdField; }
			set { this.NtfsSdField = value; }
		}
		#endregion properties
	}

	/// <summary>
	/// Declares no elements; a successful delete returns nothing to read.
	/// </summary>
	[XmlRoot("results")]
	public class FileDirectorySecurityNtfsDeleteResult: ApiResult
	{
		#region properties
		#endregion properties
	}
}
