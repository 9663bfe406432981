/*
 * Request object for modifying a file-directory-security policy task, paired with a result type
 * that declares no members. Five of its members are strings or a string list, and
 * task-index-number is the only one gated by a Specified flag, raised by its setter.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
	[XmlRoot("file-directory-security-policy-task-modify")]
	public partial class FileDirectorySecurityPolicyTaskModify : NaApi<FileDirectorySecurityPolicyTaskModifyResult>
	{
		private string NtfsModeField;
		/// <summary>
		/// Unlike ntfs-sd in the DACL data object, which is a single string, this is a wrapped list
		/// of file-security-ntfs-sd items.
		/// </summary>
		private string[] NtfsSdField;
		private string PathField;
		private string PolicyNameField;
		private string SecurityTypeField;
		/// <summary>
		/// Nullable int rather than long; TaskIndexNumberSpecified stays false until the setter
		/// runs, so the element is omitted from a fresh request.
		/// </summary>
		private Nullable<int> TaskIndexNumberField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TaskIndexNumberSpecified;
		[XmlElement("ntfs-mode")]
		public string NtfsMode 
		{
			get { return NtfsModeField; }
			set { NtfsModeField = value; }
		}
		
		[XmlArray("ntfs-sd")]
		[XmlArrayItem("file-security-ntfs-sd")]
		public string[] NtfsSd 
		{
			get { return NtfsSdField; }
			set { NtfsSdField = value; }
		}
		
		[XmlElement("path")]
		public string Path 
		{
			get { return PathField; }
			set { PathField = value; }
		}
		
		[XmlElement("policy-name")]
		public string PolicyName 
		{
			get { return PolicyNameField; }
			set { PolicyNameField = value; }
		}
		
		[XmlElement("security-type")]
		public string SecurityType 
		{
			get { return SecurityTypeField; }
			set { SecurityTypeField = value; }
		}
		
		[XmlElement("task-index-number")]
		public Nullable<int> TaskIndexNumber 
		{
			get { return TaskIndexNumberField; }
			set { TaskIndexNumberField = value; TaskIndexNumberSpecified = true; }
		}
	}
	
	/// <summary>
	/// No members, so nothing beyond the ApiResult base is read from the response.
	/// </summary>
	[XmlRoot("results")]
	public class FileDirectorySecurityPolicyTaskModifyResult : ApiResult
	{
	}
}
