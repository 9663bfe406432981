using System;
using System.Xml.Serialization;
using GaldaLor;
using System.Linq;

namespace GaldaLor.Filer.Cifs {
	/// <summary>
	/// Modifies an existing CIFS share <br>
	/// <b>Security Controls:</b> Only users with the "write" capability for
	/// the "cifs shares command" directory <br>
	/// </summary>
	[XmlRoot("cifs-share-change")]
	public partial class CifsShareChange : NaApi<CifsShareChangeResult> {
		private string CachingField;
		private string CommentField;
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
		private bool? IsVscanField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVscanSpecified;
		private bool? IsVscanreadField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVscanreadSpecified;
		private bool? IsWidelinkField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsWidelinkSpecified;
		private long? MaxusersField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxusersSpecified;
		private string ShareNameField;
		private long? UmaskField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UmaskSpecified;
	
		/// <summary>
		/// Client-side caching options. Supported caching options vary among
		/// releases of ONTAP.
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
			// A free string that the filer checks, not this class. Valid caching values differ
			// between ONTAP releases.
			get { return this.CachingField; }
			set { this.CachingField = value; }
		}

		/// <summary>
		/// Descriptive comment for the share.
		/// </summary>
		[XmlElement("comment")]
		public string Comment {
			// Maps to the comment element. CifsShareInfo calls the same text description.
			get { return this.CommentField; }
			set { this.CommentField = value; }
		}

		/// <summary>
		/// Directory mode mask
		/// </summary>
		[XmlElement("dir-umask")]
		public long? DirUmask {
			get { return this.DirUmaskField; }
			set {
				this.DirUmaskField = value;
				// The flag is set after the field, so only options the caller actually assigned
				// are marked for sending. Assigning null still marks it, and nothing here clears
				// it.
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
				// Same pattern as DirUmask. Every nullable option below follows it.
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
			// String members carry no Specified flag. XmlSerializer simply leaves out a null
			// string.
			get { return this.ForcegroupField; }
			set { this.ForcegroupField = value; }
		}

		/// <summary>
		/// If "true" restricts content enumeration to permitted
		/// resources otherwise share viewing is not filtered.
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
		/// Default is true.
		/// 
		/// If "false", clients are precluded from browsing this share.
		/// </summary>
		[XmlElement("is-browse")]
		public bool? IsBrowse {
			get { return this.IsBrowseField; }
			set {
				this.IsBrowseField = value;
				// The documented default is true. Assign false explicitly to stop clients from
				// browsing the share.
				this.IsBrowseSpecified = true;
			}
		}

		/// <summary>
		/// When "true", allows branch cache directory hashes to be made
		/// available on read only directories and their children.
		/// </summary>
		[XmlElement("is-namespace-caching-allowed")]
		public bool? IsNamespaceCachingAllowed {
			get { return this.IsNamespaceCachingAllowedField; }
			set {
				this.IsNamespaceCachingAllowedField = value;
				// Applies only to read-only directories and their children.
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
				// False turns off the ancestor RWX check on symlink targets.
				this.IsSymlinkStrictSecuritySpecified = true;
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
		/// option is "true".
		/// </summary>
		[XmlElement("is-vscanread")]
		public bool? IsVscanread {
			get { return this.IsVscanreadField; }
			set {
				this.IsVscanreadField = value;
				// The filer accepts this only when is-vscan is true. Set IsVscan in the same
				// request if that is not already the case.
				this.IsVscanreadSpecified = true;
			}
		}

		/// <summary>
		/// When "true", all symlinks are followed.
		/// <p>
		/// This option cannot be set to true when the CIFS server does
		/// not allow access to symlinks.
		/// </p>
		/// </summary>
		[XmlElement("is-widelink")]
		public bool? IsWidelink {
			get { return this.IsWidelinkField; }
			set {
				this.IsWidelinkField = value;
				// This cannot be true when the CIFS server disallows symlink access. The filer
				// rejects it, not this class.
				this.IsWidelinkSpecified = true;
			}
		}

		/// <summary>
		/// Maximum number of users in a share.
		/// <p>
		/// The minimum and maximum range values vary among releases of
		/// ONTAP.
		/// </p>
		/// </summary>
		[XmlElement("maxusers")]
		public long? Maxusers {
			get { return this.MaxusersField; }
			set {
				this.MaxusersField = value;
				// The allowed range varies by ONTAP release, and nothing here checks bounds.
				this.MaxusersSpecified = true;
			}
		}

		/// <summary>
		/// The CIFS share to change.
		/// </summary>
		[XmlElement("share-name")]
		public string ShareName {
			// Selects the existing share. Every other property is a change to that share.
			get { return this.ShareNameField; }
			set { this.ShareNameField = value; }
		}

		/// <summary>
		/// Initial file and directory creation mask. Can be specified either
		/// in octal or decimal value
		/// <p>
		/// The minimum and maximum range values vary among releases of
		/// ONTAP.
		/// </p>
		/// </summary>
		[XmlElement("umask")]
		public long? Umask {
			get { return this.UmaskField; }
			set {
				this.UmaskField = value;
				// The filer reads octal or decimal, but a long carries only the number: umask 022
				// octal must be sent as 18.
				this.UmaskSpecified = true;
			}
		}
	}
}
