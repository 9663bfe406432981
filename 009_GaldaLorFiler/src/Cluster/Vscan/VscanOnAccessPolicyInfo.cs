using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vscan
{
	[XmlRoot("vscan-on-access-policy-info")]
	public partial class VscanOnAccessPolicyInfo : NaSerializable
	{
		private string AdminOwnerField;
		private string[] FileExtToExcludeField;
		private string[] FileExtToIncludeField;
		private string[] FiltersField;
		private Nullable<bool> IsPolicyEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPolicyEnabledSpecified;
		private decimal MaxFileSizeField;
		private string[] PathsToExcludeField;
		private string PolicyNameField;
		private string ProtocolField;
		private bool ScanFilesWithNoExtField;
		private string VserverField;
		/// <summary>
		/// Administratively assigned owner for the policy.
		/// This value is usually one of the following: system, user,
		/// system-default, user-default.
		/// </summary>
		[XmlElement(@"admin-owner")]
		public string AdminOwner
		{
			// Values beyond the four named above are possible, so do not switch on it
			// exhaustively.
			get { return this.AdminOwnerField; }
			set { this.AdminOwnerField = value; }
		}

		/// <summary>
		/// List of exclude file extensions.
		/// </summary>
		[XmlArray(@"file-ext-to-exclude"), XmlArrayItem(@"file-extension")]
		public string[] FileExtToExclude
		{
			// Both extension lists use file-extension items under different wrappers; a null array
			// leaves its wrapper element out of the XML.
			get { return this.FileExtToExcludeField; }
			set { this.FileExtToExcludeField = value; }
		}

		/// <summary>
		/// List of include file extensions.
		/// </summary>
		[XmlArray(@"file-ext-to-include"), XmlArrayItem(@"file-extension")]
		public string[] FileExtToInclude
		{
			get { return this.FileExtToIncludeField; }
			set { this.FileExtToIncludeField = value; }
		}

		/// <summary>
		/// List of scanner policy configured filters.
		/// Possible values include scan-ro-volume, only-execute-access,
		/// such as scan-ro-volume.
		/// </summary>
		[XmlArray(@"filters"), XmlArrayItem(@"vscan-on-access-policy-filter")]
		public string[] Filters
		{
			// Stored as plain strings, so an unknown filter name passes through serialization
			// unchecked.
			get { return this.FiltersField; }
			set { this.FiltersField = value; }
		}

		/// <summary>
		/// Denotes if the policy is enabled or not.
		/// </summary>
		[XmlElement(@"is-policy-enabled")]
		public Nullable<bool> IsPolicyEnabled
		{
			// Assigning, even null, sets IsPolicyEnabledSpecified true; this setter never resets
			// it to false.
			get { return this.IsPolicyEnabledField; }
			set { this.IsPolicyEnabledField = value; this.IsPolicyEnabledSpecified = true; }
		}

		/// <summary>
		/// Maximum size of a file to be scanned. Larger files are not
		/// scanned. Value is specified in bytes.
		/// </summary>
		[XmlElement(@"max-file-size")]
		public decimal MaxFileSize
		{
			// A plain decimal, so it cannot mark the size as absent. In bytes: 2 GiB is
			// 2147483648.
			get { return this.MaxFileSizeField; }
			set { this.MaxFileSizeField = value; }
		}

		/// <summary>
		/// List of paths that can be excluded from
		/// scanning.
		/// </summary>
		[XmlArray(@"paths-to-exclude"), XmlArrayItem(@"file-path")]
		public string[] PathsToExclude
		{
			get { return this.PathsToExcludeField; }
			set { this.PathsToExcludeField = value; }
		}

		/// <summary>
		/// Name of the Vscan on-access scanner policy.
		/// </summary>
		[XmlElement(@"policy-name")]
		public string PolicyName
		{
			get { return this.PolicyNameField; }
			set { this.PolicyNameField = value; }
		}

		/// <summary>
		/// Protocol CIFS.
		/// Possible values include: cifs,
		/// such as cifs.
		/// </summary>
		[XmlElement(@"protocol")]
		public string Protocol
		{
			get { return this.ProtocolField; }
			set { this.ProtocolField = value; }
		}

		/// <summary>
		/// This denotes whether to scan files without
		/// any extension.
		/// </summary>
		[XmlElement(@"scan-files-with-no-ext")]
		public bool ScanFilesWithNoExt
		{
			// A plain bool, so unlike IsPolicyEnabled it cannot express that no value was given.
			get { return this.ScanFilesWithNoExtField; }
			set { this.ScanFilesWithNoExtField = value; }
		}

		/// <summary>
		/// The Vserver in which the Vscan on-access-policy
		/// is located.
		/// </summary>
		[XmlElement(@"vserver")]
		public string Vserver
		{
			get { return this.VserverField; }
			set { this.VserverField = value; }
		}
	}
}
