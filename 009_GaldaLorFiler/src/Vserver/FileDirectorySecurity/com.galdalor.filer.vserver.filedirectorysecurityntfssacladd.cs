/*
 * Builds the file-directory-security-ntfs-sacl-add request. Plain strings are written only when
 * non-null, AdvancedRights and ApplyTo become wrapper lists, and RightsRaw is an optional long
 * governed by RightsRawSpecified. The class accepts both a named rights string and a numeric
 * rights-raw; it neither requires one nor blocks setting both.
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
	
	
	[System.Xml.Serialization.XmlRootAttribute("file-directory-security-ntfs-sacl-add")]
	public partial class FileDirectorySecurityNtfsSaclAdd : NaApi<FileDirectorySecurityNtfsSaclAddResult>
	{
		private string AccountField;
		private string[] AdvancedRightsField;
		private string[] ApplyToField;
		private string AuditAccessTypeField;
		private string NtfsSdField;
		private string RightsField;
		private global::System.Nullable<long> RightsRawField;
		/// <summary>
		/// Starts false, so rights-raw stays out of the request until RightsRaw is assigned or the
		/// flag is set directly.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RightsRawSpecified;
		
		/// <summary>
		/// Request that adds one entry. Its reply class adds nothing to GaldaLor.ApiResult.
		/// AdvancedRights and ApplyTo are lists whose items are named advanced-access-rights and
		/// inheritance-level.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("account")]
		public string Account
		{
			get
			{
				return this.AccountField;
			}
			set
			{
				this.AccountField = value;
			}
		}
		
		/// <summary>
		/// A null array omits advanced-rights entirely, while an empty array writes an empty
		/// advanced-rights element; the two differ in the XML. ApplyTo behaves the same way.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("advanced-rights")]
		[System.Xml.Serialization.XmlArrayItemAttribute("advanced-access-rights")]
		public string[] AdvancedRights
		{
			get
			{
				return this.AdvancedRightsField;
			}
			set
			{
				this.AdvancedRightsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayAttribute("apply-to")]
		[System.Xml.Serialization.XmlArrayItemAttribute("inheritance-level")]
		public string[] ApplyTo
		{
			get
			{
				return this.ApplyToField;
			}
			set
			{
				this.ApplyToField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("audit-access-type")]
		public string AuditAccessType
		{
			get
			{
				return this.AuditAccessTypeField;
			}
			set
			{
				this.AuditAccessTypeField = value;
			}
		}
		
		/// <summary>
		/// Here ntfs-sd is a single string, written as one element.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("ntfs-sd")]
		public string NtfsSd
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
		
		[System.Xml.Serialization.XmlElementAttribute("rights")]
		public string Rights
		{
			get
			{
				return this.RightsField;
			}
			set
			{
				this.RightsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("rights-raw")]
		public System.Nullable<long> RightsRaw
		{
			get
			{
				return this.RightsRawField;
			}
			set
			{
				this.RightsRawField = value;
				// Any assignment raises the flag: RightsRaw = 0 sends <rights-raw>0</rights-raw>,
				// and RightsRaw = null still marks the element as specified.
				this.RightsRawSpecified = true;
			}
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class FileDirectorySecurityNtfsSaclAddResult : GaldaLor.ApiResult
	{
	}
}
#pragma warning restore 1591
