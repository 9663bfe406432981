using System;
using System.Xml.Serialization;
using GaldaLor;
using System.Linq;

namespace GaldaLor.Filer.Cifs {
	/// <summary>
	/// Contains CIFS share information.
	/// </summary>
	[XmlRoot("cifs-share-info")]
	public partial class CifsShareInfo : NaSerializable {
		private string CachingField;
		private string DescriptionField;
		private long? DirUmaskField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DirUmaskSpecified;
		private long? FileUmaskField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileUmaskSpecified;
		private string ForcegroupField;
		private bool? IsAccessBasedEnumField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAccessBasedEnumSpecified;
		private bool? IsBrowseField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBrowseSpecified;
		private bool? IsNamespaceCachingAllowedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNamespaceCachingAllowedSpecified;
		private bool? IsSymlinkStrictSecurityField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSymlinkStrictSecuritySpecified;
		private bool? IsVolOfflineField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVolOfflineSpecified;
		private bool? IsVscanField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVscanSpecified;
		private bool? IsVscanreadField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVscanreadSpecified;
		private bool? IsWidelinkField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsWidelinkSpecified;
		private long? MaxusersField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxusersSpecified;
		private string MountPointField;
		private string ShareNameField;
		private long? UmaskField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UmaskSpecified;
	
		/// <summary>
		/// Client-side caching option for the share. <br>
		/// <BR><TABLE BORDER = '1'>
		/// <TR>
		/// <TH>Enum Value</TH>
		/// <TH>Description</TH>
		/// </TR>
		/// <TR>
		/// <TD>auto_document</TD> <TD>Permits clients to
		/// cache any document they choose.</TD>
		/// </TR>
		/// <TR>
		/// <TD>auto_program</TD> <TD>Permits programs and documents
		/// to be cached.</TD>
		/// </TR>
		/// <TR>
		/// <TD>documents</TD> <TD>This option instructs the
		/// client to cache manually selected documents.</TD>
		/// </TR>
		/// <TR>
		/// <TD>none</TD> <TD>You can specify this option if you want
		/// to prohibit the client from caching files.</TD>
		/// </TR>
		/// <TR>
		/// <TD>offline</TD> <TD>You can specify this option if you
		/// want to enable the client to cache documents and
		/// programs locally and work with them after
		/// disconnecting from the server, such as SMBv2
		/// persistent disconnect.</TD>
		/// </TR>
		/// <TR>
		/// <TD>programs</TD> <TD>This option permits clients to
		/// cache only programs operating on the shared
		/// volume.</TD>
		/// </TR>
		/// </TABLE>
		/// <BR>
		/// </summary>
		[XmlElement("caching")]
		public string Caching {
			// A string, not an enum, so caching values from other ONTAP releases still
			// deserialize.
			get { return this.CachingField; }
			set { this.CachingField = value; }
		}

		/// <summary>
		/// Descriptive comment for the share.
		/// </summary>
		[XmlElement("description")]
		public string Description {
			// The element is called description here but comment in CifsShareChange. Copy between
			// the two by hand.
			get { return this.DescriptionField; }
			set { this.DescriptionField = value; }
		}

		/// <summary>
		/// Directory mode mask
		/// </summary>
		[XmlElement("dir-umask")]
		public long? DirUmask {
			get { return this.DirUmaskField; }
			set {
				this.DirUmaskField = value;
				// Any assignment, null included, sets the flag. XmlSerializer fills properties
				// through their setters, so values parsed from a reply are flagged too.
				this.DirUmaskSpecified = true;
			}
		}

		/// <summary>
		/// File mode mask
		/// </summary>
		[XmlElement("file-umask")]
		public long? FileUmask {
			get { return this.FileUmaskField; }
			set {
				this.FileUmaskField = value;
				// The same flag pattern holds for every nullable member of this class.
				this.FileUmaskSpecified = true;
			}
		}

		/// <summary>
		/// The user name (used as belonging to group for the purpose
		/// of file access) for all access to this share when the
		/// new share created is non-admin or if the user is not a
		/// member of Administrators group.
		/// </summary>
		[XmlElement("forcegroup")]
		public string Forcegroup {
			// Group used for file access when the user is not in Administrators. XmlSerializer
			// leaves out a null string.
			get { return this.ForcegroupField; }
			set { this.ForcegroupField = value; }
		}

		/// <summary>
		/// If "true", content enumeration is restricted to permitted
		/// resources; otherwise share viewing is not filtered.
		/// </summary>
		[XmlElement("is-access-based-enum")]
		public bool? IsAccessBasedEnum {
			get { return this.IsAccessBasedEnumField; }
			set {
				this.IsAccessBasedEnumField = value;
				this.IsAccessBasedEnumSpecified = true;
			}
		}

		/// <summary>
		/// If "true", the clients can browse this share.
		/// 
		/// Otherwise, clients are precluded from browsing this share.
		/// </summary>
		[XmlElement("is-browse")]
		public bool? IsBrowse {
			// Null means the reply did not say. Do not read it as false.
			get { return this.IsBrowseField; }
			set {
				this.IsBrowseField = value;
				this.IsBrowseSpecified = true;
			}
		}

		/// <summary>
		/// If "true", branch cache directory hashes is made available on
		/// read only directories and their children
		/// </summary>
		[XmlElement("is-namespace-caching-allowed")]
		public bool? IsNamespaceCachingAllowed {
			get { return this.IsNamespaceCachingAllowedField; }
			set {
				this.IsNamespaceCachingAllowedField = value;
				// Covers only read-only directories and their children.
				this.IsNamespaceCachingAllowedSpecified = true;
			}
		}

		/// <summary>
		/// Checks the ancestors of target symlinks at access time for
		/// "RWX" permissions. When "false", disables the feature.
		/// </summary>
		[XmlElement("is-symlink-strict-security")]
		public bool? IsSymlinkStrictSecurity {
			get { return this.IsSymlinkStrictSecurityField; }
			set {
				this.IsSymlinkStrictSecurityField = value;
				// False means the ancestor RWX checks on symlink targets are off.
				this.IsSymlinkStrictSecuritySpecified = true;
			}
		}

		/// <summary>
		/// Is this volume offline?
		/// </summary>
		[XmlElement("is-vol-offline")]
		public bool? IsVolOffline {
			get { return this.IsVolOfflineField; }
			set {
				this.IsVolOfflineField = value;
				// State of the volume under MountPoint, as the filer reports it.
				this.IsVolOfflineSpecified = true;
			}
		}

		/// <summary>
		/// If "true", virus scanning is performed on this share.
		/// </summary>
		[XmlElement("is-vscan")]
		public bool? IsVscan {
			get { return this.IsVscanField; }
			set {
				this.IsVscanField = value;
				this.IsVscanSpecified = true;
			}
		}

		/// <summary>
		/// If "true", virus scanning for read requests is performed on
		/// this share. This option can be specified only if "is-vscan"
		/// option is true.
		/// </summary>
		[XmlElement("is-vscanread")]
		public bool? IsVscanread {
			get { return this.IsVscanreadField; }
			set {
				this.IsVscanreadField = value;
				// Only has meaning when IsVscan is true.
				this.IsVscanreadSpecified = true;
			}
		}

		/// <summary>
		/// When "true", all symlinks are followed.
		/// </summary>
		[XmlElement("is-widelink")]
		public bool? IsWidelink {
			get { return this.IsWidelinkField; }
			set {
				this.IsWidelinkField = value;
				this.IsWidelinkSpecified = true;
			}
		}

		/// <summary>
		/// Maximum number of users allowed in the share
		/// </summary>
		[XmlElement("maxusers")]
		public long? Maxusers {
			get { return this.MaxusersField; }
			set {
				this.MaxusersField = value;
				// The range of valid limits varies by ONTAP release.
				this.MaxusersSpecified = true;
			}
		}

		/// <summary>
		/// The file path to share
		/// </summary>
		[XmlElement("mount-point")]
		public string MountPoint {
			// The filer path being shared. It is distinct from ShareName, the name clients use.
			get { return this.MountPointField; }
			set { this.MountPointField = value; }
		}

		/// <summary>
		/// The CIFS share name.
		/// </summary>
		[XmlElement("share-name")]
		public string ShareName {
			// Key of the share. CifsShareChange selects a share by the same name.
			get { return this.ShareNameField; }
			set { this.ShareNameField = value; }
		}

		/// <summary>
		/// Initial file and directory creation mask.
		/// </summary>
		[XmlElement("umask")]
		public long? Umask {
			get { return this.UmaskField; }
			set {
				this.UmaskField = value;
				// A plain number: umask 022 octal arrives as 18, so use Convert.ToString(value, 8)
				// to show it in octal.
				this.UmaskSpecified = true;
			}
		}
	}
}
