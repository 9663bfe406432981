/*
 * Data object for one file-directory-security-ntfs-dacl element. Rights appear in three forms:
 * rights and readable-access-rights as strings, rights-raw as a nullable long paired with
 * RightsRawSpecified, and advanced-rights as a wrapped list. The apply-to list is wrapped the same
 * way, each item an inheritance-level string.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
	[XmlRoot("file-directory-security-ntfs-dacl")]
	public partial class FileDirectorySecurityNtfsDacl : NaSerializable
	{
		private string AccessTypeField;
		private string AccountField;
		/// <summary>
		/// Wrapped list: advanced-rights holds one advanced-access-rights child per string, and a
		/// null array writes no wrapper.
		/// </summary>
		private string[] AdvancedRightsField;
		/// <summary>
		/// Same wrapping rule as advanced-rights, with inheritance-level as the item name.
		/// </summary>
		private string[] ApplyToField;
		private string NtfsSdField;
		private string ReadableAccessRightsField;
		private string RightsField;
		/// <summary>
		/// RightsRawSpecified starts false, so rights-raw is left out until the setter runs;
		/// assigning through the setter raises the flag even for null.
		/// </summary>
		private Nullable<long> RightsRawField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RightsRawSpecified;
		private string VserverField;
		[XmlElement("access-type")]
		public string AccessType 
		{
			get { return AccessTypeField; }
			set { AccessTypeField = value; }
		}
		
		[XmlElement("account")]
		public string Account 
		{
			get { return AccountField; }
			set { AccountField = value; }
		}
		
		[XmlArray("advanced-rights")]
		[XmlArrayItem("advanced-access-rights")]
		public string[] AdvancedRights 
		{
			get { return AdvancedRightsField; }
			set { AdvancedRightsField = value; }
		}
		
		[XmlArray("apply-to")]
		[XmlArrayItem("inheritance-level")]
		public string[] ApplyTo 
		{
			get { return ApplyToField; }
			set { ApplyToField = value; }
		}
		
		[XmlElement("ntfs-sd")]
		public string NtfsSd 
		{
			get { return NtfsSdField; }
			set { NtfsSdField = value; }
		}
		
		[XmlElement("readable-access-rights")]
		public string ReadableAccessRights 
		{
			get { return ReadableAccessRightsField; }
			set { ReadableAccessRightsField = value; }
		}
		
		[XmlElement("rights")]
		public string Rights 
		{
			get { return RightsField; }
			set { RightsField = value; }
		}
		
		[XmlElement("rights-raw")]
		public Nullable<long> RightsRaw 
		{
			get { return RightsRawField; }
			set { RightsRawField = value; RightsRawSpecified = true; }
		}
		
		[XmlElement("vserver")]
		public string Vserver 
		{
			get { return VserverField; }
			set { VserverField = value; }
		}
	}
}
