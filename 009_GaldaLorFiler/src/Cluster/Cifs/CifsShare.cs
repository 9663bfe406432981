using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cifs {
	[XmlRoot("cifs-share")]
	public partial class CifsShare : NaSerializable {
		private string[] AclField;
		private Nullable<long> AttributeCacheTtlField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AttributeCacheTtlSpecified;
		private string CifsServerField;
		private string CommentField;
		private Nullable<int> DirUmaskField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DirUmaskSpecified;
		private Nullable<int> FileUmaskField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileUmaskSpecified;
		private string ForceGroupForCreateField;
		private Nullable<long> MaxConnectionsPerShareField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxConnectionsPerShareSpecified;
		private string OfflineFilesModeField;
		private string PathField;
		private string ShareNameField;
		private string[] SharePropertiesField;
		private string[] SymlinkPropertiesField;
		private string VolumeField;
		private string VscanFileopProfileField;
		private string VserverField;
		/// <summary>
		///ACL for this CIFS share.
		///</summary>
		[XmlArrayItem("string")]
		[XmlArray("acl")]
		public string[] Acl {
			// Entries are wrapped in acl with one string element each. A null array omits the
			// wrapper, while an empty array sends an empty list.
			get { return this.AclField; }
			set { this.AclField = value; }
		}

		/// <summary>
		///The attribute cache time-to-live in seconds for the share.
		///A value of zero disables the attribute cache for the share.
		///</summary>
		[XmlElement("attribute-cache-ttl")]
		public Nullable<long> AttributeCacheTtl {
			get { return this.AttributeCacheTtlField; }
			// Zero turns the attribute cache off for this share; it does not mean an unlimited
			// lifetime. Assigning any value, including null, marks the element as specified.
			set { this.AttributeCacheTtlField = value; AttributeCacheTtlSpecified = true; }
		}

		/// <summary>
		///CIFS server name.
		///</summary>
		[XmlElement("cifs-server")]
		public string CifsServer {
			get { return this.CifsServerField; }
			set { this.CifsServerField = value; }
		}

		/// <summary>
		///CIFS share comment string length is 0-256.
		///This field can contain characters in UTF-8 encoding.
		///</summary>
		[XmlElement("comment")]
		public string Comment {
			get { return this.CommentField; }
			// The 0 to 256 character limit in the summary is not checked here, so longer text is
			// passed on unchanged.
			set { this.CommentField = value; }
		}

		/// <summary>
		///Directory umask for new directories created in qtree-oriented
		///UNIX security style volumes.  Not currently supported in
		///mixed qtree security style volumes.
		///</summary>
		[XmlElement("dir-umask")]
		public Nullable<int> DirUmask {
			get { return this.DirUmaskField; }
			// The mask is sent as a decimal integer. C# has no octal literals, so 022 written in
			// source means twenty-two; the bits of octal 022 are the value 18.
			set { this.DirUmaskField = value; DirUmaskSpecified = true; }
		}

		/// <summary>
		///File umask for new files created in qtree-oriented UNIX
		///security style volumes.  Not currently supported in mixed
		///qtree security style volumes.
		///</summary>
		[XmlElement("file-umask")]
		public Nullable<int> FileUmask {
			get { return this.FileUmaskField; }
			// This is encoded the same way as DirUmask; for example, octal 077 is the value 63.
			set { this.FileUmaskField = value; FileUmaskSpecified = true; }
		}

		/// <summary>
		///Force the specified group into being the owning group for all
		///new files created on this share.
		///The group user specified must be in the /etc/group file on UNIX
		///systems for NIS-based name mapping, or in the local group file stored
		///on the storage system for local UNIX users.  A CIFS user account cannot
		///be specified as the group user.
		///Only the primary group can be specified.
		///</summary>
		[XmlElement("force-group-for-create")]
		public string ForceGroupForCreate {
			get { return this.ForceGroupForCreateField; }
			// Per the summary, this must name a UNIX primary group and not a CIFS account. The
			// setter stores any string without checking it.
			set { this.ForceGroupForCreateField = value; }
		}

		/// <summary>
		///Maximum number of connections to the share.  By default,
		///it is unlimited.
		///</summary>
		[XmlElement("max-connections-per-share")]
		public Nullable<long> MaxConnectionsPerShare {
			get { return this.MaxConnectionsPerShareField; }
			// Left unassigned, the element is not marked for sending and the default of unlimited
			// connections applies.
			set { this.MaxConnectionsPerShareField = value; MaxConnectionsPerShareSpecified = true; }
		}

		/// <summary>
		///CIFS share offline files mode.
		///Possible values:
		///<ul>
		///<li>"none" - 
		///</li>
		///<li>"manual" - 
		///</li>
		///<li>"documents" - 
		///</li>
		///<li>"programs" - 
		///</li>
		///<li>"all" - 
		///</li>
		///<li>"unknown" - 
		///</li>
		///</ul>
		///</summary>
		[XmlElement("offline-files-mode")]
		public string OfflineFilesMode {
			get { return this.OfflineFilesModeField; }
			// This is a free string, so values outside the listed modes pass through in both
			// directions.
			set { this.OfflineFilesModeField = value; }
		}

		/// <summary>
		///CIFS share path.  On Cluster-Mode, the path is from the root of the
		///Vserver.
		///
		///For the "stream" symlink type,
		///<em>path</em> refers to the path of
		///the directory for which the
		///<em>symlink-properties</em>
		///are applied. No symlink information
		///is reported for "unix" symlink type.
		///
		///</summary>
		[XmlElement("path")]
		public string Path {
			get { return this.PathField; }
			// On Cluster-Mode the path is taken from the Vserver root, not from a node's file
			// system.
			set { this.PathField = value; }
		}

		/// <summary>
		///CIFS share name.  MAXLEN for ONTAP 8.2,8.1, 8.0 is 80 characters,
		///for Data ONTAP 7 Mode is 127 characters.
		///Following characters are not allowed in CIFS share names.
		///<ul>
		///<li>. / \ [ ] : ; | = , + * ? < >
		///</ul>
		///Following names are restricted in CIFS share names.
		///<ul>
		///<li>HOME ONTAP_ADMIN ONTAP_ADMIN$ C$ IPC$ CIFSTEST$ *$
		///</ul>
		///</summary>
		[XmlElement("share-name")]
		public string ShareName {
			get { return this.ShareNameField; }
			// The length limits and forbidden characters listed above are not enforced by this
			// setter; any string is stored as given.
			set { this.ShareNameField = value; }
		}

		/// <summary>
		///List of properties relevant for the share.
		///Multiple values would be aggregated using logical OR expression.
		///<em>Possible values:</em>
		///<ul>
		///<li>"no_strict_security" - No strict security is enforced on a directory.
		///All users can browse all the files and directories in the share.
		///Access controls for individual files and directories are enforced.
		///</li>
		///<li>"browsable" - Listing of this share is visible in net view and explorer views.
		///</li>
		///<li>"oplocks" - Opportunistic locks are enabled on the share.
		///</li>
		///<li>"changenotify" - Change notify notifications (clients get notified about file
		///     and directory changes) are enabled on the share.
		///</li>
		///<li>"show_snapshot" - Snapshot directory could be visible.
		///</li>
		///<li>"umask_inherit" - The directory umask always inherits the file umask.
		///  This is only applicable to qtree-oriented file security style volumes.
		///  It can't be applied to mixed qtree file security style volumes.
		///</li>
		///<li>"continuously_available" - Continuously available write operations are
		///  enabled on the share.
		///</li>
		///<li>"vscan_ignore_opens" - An Anti-Virus scan occuring on file operations is
		///  ignored when set to true
		///</li>
		///<li>"homedir" - The share is a home directory share. A home directory share
		///     a special share definition in which the share's path is unknow until
		///     connections are made. For example, a share named "~" can be defined
		///     so that each user's home directory shares can be found and named
		///     based on their home directory.
		///</li>
		///<li>"no_clients" - The cluster administrator is not prompted by Data ONTAP
		///     that clients would lose work if a file their using is changed during
		///     a takeover or giveback.
		///</li>
		///<li>"show_previous_versions" - Volume Shadow Copy Server (VSS) file level
		///  File History is allowed.
		///</li>
		///<li>"attributecache" - Maintains an attribute cache for the files in this share.
		///</li>
		///<li>"unix_extensions" - Support for the experimental CIFS UNIX Extensions.
		///</li>
		///<li>"access_based_enumeration" - If 'access-based-enumeration' is enabled
		///  for a share, then users will be able to browse only the files and 
		///  directories which they have permission to read. 
		///</li>
		///<li>"ignore_offlinebit_checks" - This property allows users to open offline 
		///  files without regard to the offline bit if the system is configured with
		///  offline bit support. (For example, if a storage administrator changes a 
		///  directory's files to be 'offline', the users can still open the files 
		///  without regard to the directory's offline bit. This setting, for example, 
		///  allows users to continue working, though slowly, if HSM file retrieval 
		///  is not possible.) This property is turned off by default.
		///</li>
		///<li>"force_shared_da" - This property forces ONTAP to allow shared DA handles 
		///  even when the client requests exclusive DA handles. This property improves
		///  interoperability in some cases, but may introduce increased data-corruption risk. 
		///  This property is not recommended in a domain controller environment or 
		///  a Hyper-V environment. This property is turned off by default.
		///</li>
		///<li>"backupvolumeflags" - Set this property if you want to use the share to perform 
		///  NDMP backups. This property applies to ONTAP operating in Cluster-Mode only. 
		///  This property works with the SEC_DIR_ALLOW_RESET_READONCE_ON_CLOSE security 
		///  parameter defined in MS-SMB 2.0 specifications to allow a client to open a 
		///  file or directory even if the file or directory is read-only. When Data ONTAP 
		///  gets an SMB request on this share, Data ONTAP enables DIAL_BYPASS_DENIED and 
		///  DIAL_BYPASS_DIRECTORY_DELETE_DENIED flags. As a result, operations that are otherwise
		///  denied due to the dynamic access add such as sharing violation (ACCESS_DENIED) 
		///  errors will be allowed. On a volume in Cluster-Mode, the volume must be exported 
		///  by this share. Otherwise, Data ONTAP will not honor this option on the share.
		///</li>
		///<li>"dfs_compatible_onepath_namespace" - This property when set enables Data ONTAP 
		///  to return both the last and modification time and access time for symbolic link 
		///  (cifs-sl) and junction-point (cifs-jp) specific NTFS reparse points. The
		///  modification time will be the junction metadata LSN time. The access time
		///  will be the junction time of last update. On a volume in Cluster-Mode, the
		///  volume must be exported by this share. Otherwise, Data ONTAP will not honor this 
		///  option on this share.  For Microsoft Access Based Enumeration to work, this
		///  property must be set on junction-point folders and their shares.
		///</li>
		///</ul>
		///
		///There might be more properties available than the currently documented.
		///</summary>
		[XmlArray("share-properties")]
		[XmlArrayItem("cifs-share-properties")]
		public string[] ShareProperties {
			get { return this.SharePropertiesField; }
			// Each flag is a separate cifs-share-properties element and the set is combined with
			// OR, so order does not matter and a repeated flag adds nothing. Code reading this
			// list must tolerate flags it does not know.
			set { this.SharePropertiesField = value; }
		}

		/// <summary>
		///List of symbolic link related attributes.
		///</summary>
		[XmlArray("symlink-properties")]
		[XmlArrayItem("cifs-share-symlink-properties")]
		public string[] SymlinkProperties {
			get { return this.SymlinkPropertiesField; }
			// Symlink information applies to the directory named by Path and is reported only for
			// the stream symlink type.
			set { this.SymlinkPropertiesField = value; }
		}

		/// <summary>
		///
		///CIFS share volume.
		///
		///Obsolete in Data ONTAP Cluster-Mode 8.0 and later.
		///</summary>
		[XmlElement("volume")]
		public string Volume {
			get { return this.VolumeField; }
			// The summary marks this obsolete on Cluster-Mode 8.0 and later, where Path and
			// Vserver locate the share.
			set { this.VolumeField = value; }
		}

		/// <summary>
		///Name of the vscan fileop profile. Possible values:
		///<ul>
		///<li>no_scan - Virus scanning will be discontinued for the SMB share
		///</li>
		///<li>standard - Virus scanning will occur on all file operations except file read
		///</li>
		///<li>strict - Virus scanning will occur on all file operations
		///</li>
		///<li>writes_only - Virus scanning will occur on a file close after
		///  modification
		///</li>
		///</ul>
		///</summary>
		[XmlElement("vscan-fileop-profile")]
		public string VscanFileopProfile {
			get { return this.VscanFileopProfileField; }
			// This is a free string. For example, standard scans every operation except reads,
			// while strict scans all of them.
			set { this.VscanFileopProfileField = value; }
		}

		/// <summary>
		///
		///CIFS share Vserver.  Available in Cluster-Mode only starting with Data ONTAP 8.1.
		///
		///Available only on cluster-fs systems.
		///</summary>
		[XmlElement("vserver")]
		public string Vserver {
			get { return this.VserverField; }
			// Per the summary, this is present only on Cluster-Mode starting with 8.1.
			set { this.VserverField = value; }
		}

		/// <summary>
		/// Array members start as null, so a new share serializes without the acl, share-properties
		/// or symlink-properties wrappers.
		/// </summary>
		public CifsShare() {
		}
	}

	[XmlRoot("cifs-domain-discovered-servers")]
	public partial class CifsDomainDiscoveredServers : NaSerializable {
		private string AddressField;
		private string DomainField;
		private string NameField;
		private string NodeField;
		private string PreferTypeField;
		private string ServerTypeField;
		private string StatusField;
		private string VserverField;
		/// <summary>
		///Address of the domain controller
		///</summary>
		[XmlElement("address")]
		public string Address {
			get { return this.AddressField; }
			set { this.AddressField = value; }
		}

		/// <summary>
		///Name of the domain the discovered server belongs to.
		///</summary>
		[XmlElement("domain")]
		public string Domain {
			get { return this.DomainField; }
			set { this.DomainField = value; }
		}

		/// <summary>
		///Name of the discovered server
		///</summary>
		[XmlElement("name")]
		public string Name {
			get { return this.NameField; }
			set { this.NameField = value; }
		}

		/// <summary>
		///Cluster node for which the Vserver CIFS server that discovered this
		///domain controller server.
		///Available in Cluster-Mode only.
		///<em>Range</em>: [0..2^31-1]
		///
		///</summary>
		[XmlElement("node")]
		public string Node {
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}

		/// <summary>
		///Whether the server has been designated as being preferred
		///for the given domain.
		///Possible values:
		///<ul>
		///<li>true - The server is preferred.
		///</li>
		///<li>false - The server is not preferred.
		///</li>
		///</ul>
		///</summary>
		[XmlElement("prefer-type")]
		public string PreferType {
			get { return this.PreferTypeField; }
			// PreferType carries the text true or false rather than a bool, so compare it as a
			// string or parse it explicitly.
			set { this.PreferTypeField = value; }
		}

		/// <summary>
		///Type of the server.
		///Possible values:
		///<ul>
		///<li>"dc" - Domain controller server.
		///</li>
		///<li>"kdc" - KDC server.
		///</li>
		///<li>"admin" - Admin server.
		///</li>
		///<li>"pwd" - Password server.
		///</li>
		///<li>"dc-ds" - DC and DS server.
		///</li>
		///<li>"kdc-pdc" - KDC and PDC server.
		///</li>
		///<li>"pdc" - Primary domain controller server.
		///</li>
		///<li>"gc" - Global catalog server.
		///</li>
		///</ul>
		///</summary>
		[XmlElement("server-type")]
		public string ServerType {
			get { return this.ServerTypeField; }
			// Combined roles such as dc-ds and kdc-pdc are single values. Match them as whole
			// strings rather than splitting on the dash.
			set { this.ServerTypeField = value; }
		}

		/// <summary>
		///Status report on the discovered server.
		///</summary>
		[XmlElement("status")]
		public string Status {
			get { return this.StatusField; }
			set { this.StatusField = value; }
		}

		/// <summary>
		///
		///Name of the Vserver that is discovering the server.
		///Available in Cluster-Mode only.
		///<em>Range</em>: [0..2^31-1]
		///
		///</summary>
		[XmlElement("vserver")]
		public string Vserver {
			get { return this.VserverField; }
			set { this.VserverField = value; }
		}

		/// <summary>
		/// Every member is a string with no Specified flag, so a record built here serializes only
		/// the members that were assigned.
		/// </summary>
		public CifsDomainDiscoveredServers() {
		}
	}

} // end namespace
