/*
 * Data record for one file-directory-security-policy-task, mapped to and from XML by attributes.
 * It holds strings for path, policy name, security type, access control, NTFS mode and vserver, a
 * list under ntfs-sd, and an optional integer task index. There is no logic beyond storing values.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
	using System = global::System;
	using System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.FileDirectorySecurity;
	
	
	[System.Xml.Serialization.XmlRootAttribute("file-directory-security-policy-task")]
	public partial class FileDirectorySecurityPolicyTask : NaSerializable
	{
		private string AccessControlField;
		private string NtfsModeField;
		/// <summary>
		/// A string array, written as an ntfs-sd wrapper with one file-security-ntfs-sd child per
		/// item; null after reading a record without the wrapper.
		/// </summary>
		private string[] NtfsSdField;
		private string PathField;
		private string PolicyNameField;
		private string SecurityTypeField;
		private global::System.Nullable<int> TaskIndexNumberField;
		/// <summary>
		/// When a record lacking task-index-number is read, TaskIndexNumber stays null and this
		/// flag stays false. When the element is present, the setter runs and raises the flag.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TaskIndexNumberSpecified;
		private string VserverField;
		
		[System.Xml.Serialization.XmlElementAttribute("access-control")]
		public string AccessControl
		{
			get
			{
				return this.AccessControlField;
			}
			set
			{
				this.AccessControlField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("ntfs-mode")]
		public string NtfsMode
		{
			get
			{
				return this.NtfsModeField;
			}
			set
			{
				this.NtfsModeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayAttribute("ntfs-sd")]
		[System.Xml.Serialization.XmlArrayItemAttribute("file-security-ntfs-sd")]
		public string[] NtfsSd
		{
			get
			{
				return this.NtfsSdField;
			}
			set
			{
				this.NtfsSdField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("path")]
		public string Path
		{
			get
			{
				return this.PathField;
			}
			set
			{
				this.PathField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("policy-name")]
		public string PolicyName
		{
			get
			{
				return this.PolicyNameField;
			}
			set
			{
				this.PolicyNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-type")]
		public string SecurityType
		{
			get
			{
				return this.SecurityTypeField;
			}
			set
			{
				this.SecurityTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("task-index-number")]
		public System.Nullable<int> TaskIndexNumber
		{
			get
			{
				return this.TaskIndexNumberField;
			}
			set
			{
				this.TaskIndexNumberField = value;
				// Raising the flag here means a record built in code writes task-index-number once
				// assigned, e.g. TaskIndexNumber = 0 gives
				// <task-index-number>0</task-index-number>.
				this.TaskIndexNumberSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("vserver")]
		public string Vserver
		{
			get
			{
				return this.VserverField;
			}
			set
			{
				this.VserverField = value;
			}
		}
	}
}
#pragma warning restore 1591
