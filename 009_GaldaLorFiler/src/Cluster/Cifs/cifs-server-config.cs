/*
 * Holds the serializable shapes for several CIFS calls: a server configuration record, an options
 * record, and two paged get-iter request and result pairs, one for privileges and one for
 * discovered domain servers. Each request class binds its result type through the NaApi generic
 * argument. Every result class shares the root name results, so the type chosen for
 * deserialization, not the root element, decides which shape is read. String, array and object
 * properties are written only when non-null. The nullable numbers and flags in the requests and
 * the options record are governed by a public Specified field that the property setter raises.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cifs {
	[XmlRoot("cifs-server-config")]
	public partial class CifsServerConfig : NaSerializable {
		/// <summary>
		/// Every field in this record is a reference type without a Specified flag, so the
		/// serializer decides presence from null alone: a null value is left out and any non-null
		/// string is written as element text.
		/// </summary>
		private string AdministrativeStatusField;
		private string AuthStyleField;
		private string CifsServerField;
		private string CommentField;
		/// <summary>
		/// DefaultSite, Domain and DomainWorkgroup are separate strings with no cross-check here,
		/// so a record can carry any combination of them.
		/// </summary>
		private string DefaultSiteField;
		private string DomainField;
		private string DomainWorkgroupField;
		/// <summary>
		/// Serialized as a netbios-aliases wrapper with one netbios-name child per entry; an array
		/// of three names yields three children in array order.
		/// </summary>
		private string[] NetbiosAliasesField;
		private string OrganizationalUnitField;
		/// <summary>
		/// Uses the same vserver element name as CifsOptions.Vserver, but the two classes share no
		/// code, so changing one mapping does not change the other.
		/// </summary>
		private string VserverField;

		[XmlElement("administrative-status", typeof(string))]
		public string AdministrativeStatus {
			get { return this.AdministrativeStatusField; } 
			set { this.AdministrativeStatusField = value; }
		}

		[XmlElement("auth-style", typeof(string))]
		public string AuthStyle {
			get { return this.AuthStyleField; } 
			set { this.AuthStyleField = value; }
		}

		[XmlElement("cifs-server", typeof(string))]
		public string CifsServer {
			get { return this.CifsServerField; } 
			set { this.CifsServerField = value; }
		}

		[XmlElement("comment", typeof(string))]
		public string Comment {
			get { return this.CommentField; } 
			set { this.CommentField = value; }
		}

		[XmlElement("default-site", typeof(string))]
		public string DefaultSite {
			get { return this.DefaultSiteField; } 
			set { this.DefaultSiteField = value; }
		}

		[XmlElement("domain", typeof(string))]
		public string Domain {
			get { return this.DomainField; } 
			set { this.DomainField = value; }
		}

		[XmlElement("domain-workgroup", typeof(string))]
		public string DomainWorkgroup {
			get { return this.DomainWorkgroupField; } 
			set { this.DomainWorkgroupField = value; }
		}

		[XmlArray("netbios-aliases")]
		[XmlArrayItem("netbios-name", typeof(string))]
		public string[] NetbiosAliases {
			get { return this.NetbiosAliasesField; } 
			set { this.NetbiosAliasesField = value; }
		}

		[XmlElement("organizational-unit", typeof(string))]
		public string OrganizationalUnit {
			get { return this.OrganizationalUnitField; } 
			set { this.OrganizationalUnitField = value; }
		}

		[XmlElement("vserver", typeof(string))]
		public string Vserver {
			get { return this.VserverField; } 
			set { this.VserverField = value; }
		}
	}

	[XmlRoot("cifs-privilege-get-iter")]
	public partial class CifsPrivilegeGetIter : NaApi<CifsPrivilegeGetIterResult> {
		/// <summary>
		/// The desired-attributes and query elements are both typed CifsPrivilege, the same type
		/// the result's attributes-list holds.
		/// </summary>
		private CifsPrivilege DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// This flag is public, so a caller can clear it after setting MaxRecords and drop
		/// max-records from the request again. XmlIgnore keeps the flag itself out of the XML.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private CifsPrivilege QueryField;
		/// <summary>
		/// A plain string without a flag: null omits the tag element and any other value is sent as
		/// is. It has the same type as the result's NextTag.
		/// </summary>
		private string TagField;

		/// <summary>
		/// Written as a nested desired-attributes element when set and omitted when null.
		/// </summary>
		[XmlElement("desired-attributes")]
		public CifsPrivilege DesiredAttributes {
			get { return this.DesiredAttributesField; } 
			set { this.DesiredAttributesField = value; }
		}

		[XmlElement("max-records")]
		public long? MaxRecords {
			get { return this.MaxRecordsField; } 
			// The setter raises the flag on every assignment, so MaxRecords = null still leaves
			// MaxRecordsSpecified true.
			set { 
				this.MaxRecordsField = value; 
				this.MaxRecordsSpecified = true;
			} 
		}

		[XmlElement("query")]
		public CifsPrivilege Query {
			get { return this.QueryField; } 
			set { this.QueryField = value; }
		}

		[XmlElement("tag", typeof(string))]
		public string Tag {
			get { return this.TagField; } 
			set { this.TagField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class CifsPrivilegeGetIterResult : ApiResult {
		/// <summary>
		/// Each cifs-privilege child of attributes-list fills one entry. With no wrapper in the
		/// response this stays null, and a foreach over it without a null check throws.
		/// </summary>
		private CifsPrivilege[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// Unlike the request's MaxRecords, this count has no Specified flag. It is null when
		/// num-records is absent and holds the parsed number otherwise.
		/// </summary>
		private long? NumRecordsField;

		[XmlArray("attributes-list")]
		[XmlArrayItem("cifs-privilege", typeof(CifsPrivilege))]
		public CifsPrivilege[] AttributesList {
			get { return this.AttributesListField; } 
			set { this.AttributesListField = value; }
		}

		/// <summary>
		/// Null when the response carries no next-tag element.
		/// </summary>
		[XmlElement("next-tag", typeof(string))]
		public string NextTag {
			get { return this.NextTagField; } 
			set { this.NextTagField = value; }
		}

		[XmlElement("num-records")]
		public long? NumRecords {
			get { return this.NumRecordsField; } 
			set { this.NumRecordsField = value; }
		}
	}

	[XmlRoot("cifs-options")]
	public partial class CifsOptions : NaSerializable {
		/// <summary>
		/// Each nullable option below comes with a public Specified flag. A CifsOptions built with
		/// only IsSmb2Enabled = true and MaxMpx = 50 serializes just those two elements, because
		/// every other flag stays false and every string and array stays null.
		/// </summary>
		private long? ClientSessionTimeoutField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClientSessionTimeoutSpecified;
		/// <summary>
		/// The default and guest Unix user and group names travel as strings without flags; each is
		/// omitted when null.
		/// </summary>
		private string DefaultUnixGroupField;
		private string DefaultUnixUserField;
		/// <summary>
		/// The sector size is carried as a string rather than a number, so no range or parse check
		/// happens here.
		/// </summary>
		private string FileSystemSectorSizeField;
		private string GuestUnixUserField;
		/// <summary>
		/// Boolean options use bool?, so three states exist (null, true and false), and whether the
		/// element is written depends on the flag, not on the value.
		/// </summary>
		private bool? IsAdminUsersMappedToRootEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdminUsersMappedToRootEnabledSpecified;
		private bool? IsAdvancedSparseFileSupportEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdvancedSparseFileSupportEnabledSpecified;
		private bool? IsAdvertiseDfsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAdvertiseDfsEnabledSpecified;
		private bool? IsCopyOffloadDirectCopyEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCopyOffloadDirectCopyEnabledSpecified;
		private bool? IsCopyOffloadEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCopyOffloadEnabledSpecified;
		private bool? IsDacEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDacEnabledSpecified;
		/// <summary>
		/// Setting this to false sends the element with false, which differs from leaving it unset
		/// and omitting the element.
		/// </summary>
		private bool? IsExportpolicyEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsExportpolicyEnabledSpecified;
		private bool? IsFakeOpenEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsFakeOpenEnabledSpecified;
		private bool? IsLocalAuthEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLocalAuthEnabledSpecified;
		private bool? IsLocalUsersAndGroupsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLocalUsersAndGroupsEnabledSpecified;
		/// <summary>
		/// This setting is a plain string, unlike the neighbouring bool? options, so it has no
		/// Specified flag and is omitted only when null.
		/// </summary>
		private string IsReadOnlyDeleteEnabledField;
		private bool? IsReferralEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReferralEnabledSpecified;
		private bool? IsSearchShortNamesEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSearchShortNamesEnabledSpecified;
		private bool? IsShadowcopyEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsShadowcopyEnabledSpecified;
		private bool? IsSmb2EnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSmb2EnabledSpecified;
		private bool? IsSmb3EnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSmb3EnabledSpecified;
		private bool? IsTrustedDomainEnumSearchEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsTrustedDomainEnumSearchEnabledSpecified;
		private bool? IsUnixExtensionsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUnixExtensionsEnabledSpecified;
		private bool? IsUnixNtAclEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUnixNtAclEnabledSpecified;
		private bool? IsUseJunctionsAsReparsePointsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUseJunctionsAsReparsePointsEnabledSpecified;
		/// <summary>
		/// Stored as int? while the per-tree and per-session limits use long?, so a number in the
		/// XML beyond the Int32 range makes deserialization of this property fail.
		/// </summary>
		private int? MaxFileWriteZeroLengthField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFileWriteZeroLengthSpecified;
		/// <summary>
		/// Like MaxFileWriteZeroLength this is int?. A value of 50 in the XML becomes MaxMpx 50,
		/// and the setter, run by the serializer, marks MaxMpxSpecified true.
		/// </summary>
		private int? MaxMpxField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxMpxSpecified;
		/// <summary>
		/// The four per-tree, per-session and per-connection limits use long?, so they accept the
		/// full 64-bit range.
		/// </summary>
		private long? MaxOpensSameFilePerTreeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxOpensSameFilePerTreeSpecified;
		private long? MaxSameTreeConnectPerSessionField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxSameTreeConnectPerSessionSpecified;
		private long? MaxSameUserSessionsPerConnectionField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxSameUserSessionsPerConnectionSpecified;
		private long? MaxWatchesSetPerTreeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxWatchesSetPerTreeSpecified;
		/// <summary>
		/// Read-grants-execute and restrict-anonymous are text settings passed through without
		/// interpretation.
		/// </summary>
		private string ReadGrantsExecuteField;
		private string RestrictAnonymousField;
		private long? ShadowcopyDirDepthField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShadowcopyDirDepthSpecified;
		private int? Smb1MaxBufferSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Smb1MaxBufferSizeSpecified;
		private string VserverField;
		/// <summary>
		/// Serialized as a wins-servers wrapper holding inet-address items. Each string is written
		/// verbatim, with no address validation here.
		/// </summary>
		private string[] WinsServersField;

		[XmlElement("client-session-timeout")]
		public long? ClientSessionTimeout {
			get { return this.ClientSessionTimeoutField; } 
			// Example: ClientSessionTimeout = 900 stores 900 and sets
			// ClientSessionTimeoutSpecified, producing client-session-timeout with 900. The setter
			// never lowers the flag, so only writing false to the field undoes it.
			set { 
				this.ClientSessionTimeoutField = value; 
				this.ClientSessionTimeoutSpecified = true;
			} 
		}

		[XmlElement("default-unix-group", typeof(string))]
		public string DefaultUnixGroup {
			get { return this.DefaultUnixGroupField; } 
			set { this.DefaultUnixGroupField = value; }
		}

		[XmlElement("default-unix-user", typeof(string))]
		public string DefaultUnixUser {
			get { return this.DefaultUnixUserField; } 
			set { this.DefaultUnixUserField = value; }
		}

		[XmlElement("file-system-sector-size", typeof(string))]
		public string FileSystemSectorSize {
			get { return this.FileSystemSectorSizeField; } 
			set { this.FileSystemSectorSizeField = value; }
		}

		[XmlElement("guest-unix-user", typeof(string))]
		public string GuestUnixUser {
			get { return this.GuestUnixUserField; } 
			set { this.GuestUnixUserField = value; }
		}

		/// <summary>
		/// Each bool? property below repeats this setter pattern, writing value and flag together.
		/// Reading the property cannot show whether it was set to null or never set; the Specified
		/// field tells the two apart.
		/// </summary>
		[XmlElement("is-admin-users-mapped-to-root-enabled")]
		public bool? IsAdminUsersMappedToRootEnabled {
			get { return this.IsAdminUsersMappedToRootEnabledField; } 
			set { 
				this.IsAdminUsersMappedToRootEnabledField = value; 
				this.IsAdminUsersMappedToRootEnabledSpecified = true;
			} 
		}

		[XmlElement("is-advanced-sparse-file-support-enabled")]
		public bool? IsAdvancedSparseFileSupportEnabled {
			get { return this.IsAdvancedSparseFileSupportEnabledField; } 
			set { 
				this.IsAdvancedSparseFileSupportEnabledField = value; 
				this.IsAdvancedSparseFileSupportEnabledSpecified = true;
			} 
		}

		[XmlElement("is-advertise-dfs-enabled")]
		public bool? IsAdvertiseDfsEnabled {
			get { return this.IsAdvertiseDfsEnabledField; } 
			set { 
				this.IsAdvertiseDfsEnabledField = value; 
				this.IsAdvertiseDfsEnabledSpecified = true;
			} 
		}

		[XmlElement("is-copy-offload-direct-copy-enabled")]
		public bool? IsCopyOffloadDirectCopyEnabled {
			get { return this.IsCopyOffloadDirectCopyEnabledField; } 
			set { 
				this.IsCopyOffloadDirectCopyEnabledField = value; 
				this.IsCopyOffloadDirectCopyEnabledSpecified = true;
			} 
		}

		[XmlElement("is-copy-offload-enabled")]
		public bool? IsCopyOffloadEnabled {
			get { return this.IsCopyOffloadEnabledField; } 
			set { 
				this.IsCopyOffloadEnabledField = value; 
				this.IsCopyOffloadEnabledSpecified = true;
			} 
		}

		[XmlElement("is-dac-enabled")]
		public bool? IsDacEnabled {
			get { return this.IsDacEnabledField; } 
			set { 
				this.IsDacEnabledField = value; 
				this.IsDacEnabledSpecified = true;
			} 
		}

		[XmlElement("is-exportpolicy-enabled")]
		public bool? IsExportpolicyEnabled {
			get { return this.IsExportpolicyEnabledField; } 
			set { 
				this.IsExportpolicyEnabledField = value; 
				this.IsExportpolicyEnabledSpecified = true;
			} 
		}

		[XmlElement("is-fake-open-enabled")]
		public bool? IsFakeOpenEnabled {
			get { return this.IsFakeOpenEnabledField; } 
			set { 
				this.IsFakeOpenEnabledField = value; 
				this.IsFakeOpenEnabledSpecified = true;
			} 
		}

		[XmlElement("is-local-auth-enabled")]
		public bool? IsLocalAuthEnabled {
			get { return this.IsLocalAuthEnabledField; } 
			set { 
				this.IsLocalAuthEnabledField = value; 
				this.IsLocalAuthEnabledSpecified = true;
			} 
		}

		[XmlElement("is-local-users-and-groups-enabled")]
		public bool? IsLocalUsersAndGroupsEnabled {
			get { return this.IsLocalUsersAndGroupsEnabledField; } 
			set { 
				this.IsLocalUsersAndGroupsEnabledField = value; 
				this.IsLocalUsersAndGroupsEnabledSpecified = true;
			} 
		}

		[XmlElement("is-read-only-delete-enabled", typeof(string))]
		public string IsReadOnlyDeleteEnabled {
			get { return this.IsReadOnlyDeleteEnabledField; } 
			set { this.IsReadOnlyDeleteEnabledField = value; }
		}

		[XmlElement("is-referral-enabled")]
		public bool? IsReferralEnabled {
			get { return this.IsReferralEnabledField; } 
			set { 
				this.IsReferralEnabledField = value; 
				this.IsReferralEnabledSpecified = true;
			} 
		}

		[XmlElement("is-search-short-names-enabled")]
		public bool? IsSearchShortNamesEnabled {
			get { return this.IsSearchShortNamesEnabledField; } 
			set { 
				this.IsSearchShortNamesEnabledField = value; 
				this.IsSearchShortNamesEnabledSpecified = true;
			} 
		}

		[XmlElement("is-shadowcopy-enabled")]
		public bool? IsShadowcopyEnabled {
			get { return this.IsShadowcopyEnabledField; } 
			set { 
				this.IsShadowcopyEnabledField = value; 
				this.IsShadowcopyEnabledSpecified = true;
			} 
		}

		/// <summary>
		/// IsSmb2Enabled and IsSmb3Enabled are independent values, and nothing here stops both
		/// being false or both true.
		/// </summary>
		[XmlElement("is-smb2-enabled")]
		public bool? IsSmb2Enabled {
			get { return this.IsSmb2EnabledField; } 
			set { 
				this.IsSmb2EnabledField = value; 
				this.IsSmb2EnabledSpecified = true;
			} 
		}

		[XmlElement("is-smb3-enabled")]
		public bool? IsSmb3Enabled {
			get { return this.IsSmb3EnabledField; } 
			set { 
				this.IsSmb3EnabledField = value; 
				this.IsSmb3EnabledSpecified = true;
			} 
		}

		[XmlElement("is-trusted-domain-enum-search-enabled")]
		public bool? IsTrustedDomainEnumSearchEnabled {
			get { return this.IsTrustedDomainEnumSearchEnabledField; } 
			set { 
				this.IsTrustedDomainEnumSearchEnabledField = value; 
				this.IsTrustedDomainEnumSearchEnabledSpecified = true;
			} 
		}

		[XmlElement("is-unix-extensions-enabled")]
		public bool? IsUnixExtensionsEnabled {
			get { return this.IsUnixExtensionsEnabledField; } 
			set { 
				this.IsUnixExtensionsEnabledField = value; 
				this.IsUnixExtensionsEnabledSpecified = true;
			} 
		}

		[XmlElement("is-unix-nt-acl-enabled")]
		public bool? IsUnixNtAclEnabled {
			get { return this.IsUnixNtAclEnabledField; } 
			set { 
				this.IsUnixNtAclEnabledField = value; 
				this.IsUnixNtAclEnabledSpecified = true;
			} 
		}

		[XmlElement("is-use-junctions-as-reparse-points-enabled")]
		public bool? IsUseJunctionsAsReparsePointsEnabled {
			get { return this.IsUseJunctionsAsReparsePointsEnabledField; } 
			set { 
				this.IsUseJunctionsAsReparsePointsEnabledField = value; 
				this.IsUseJunctionsAsReparsePointsEnabledSpecified = true;
			} 
		}

		[XmlElement("max-file-write-zero-length")]
		public int? MaxFileWriteZeroLength {
			get { return this.MaxFileWriteZeroLengthField; } 
			set { 
				this.MaxFileWriteZeroLengthField = value; 
				this.MaxFileWriteZeroLengthSpecified = true;
			} 
		}

		[XmlElement("max-mpx")]
		public int? MaxMpx {
			get { return this.MaxMpxField; } 
			set { 
				this.MaxMpxField = value; 
				this.MaxMpxSpecified = true;
			} 
		}

		[XmlElement("max-opens-same-file-per-tree")]
		public long? MaxOpensSameFilePerTree {
			get { return this.MaxOpensSameFilePerTreeField; } 
			set { 
				this.MaxOpensSameFilePerTreeField = value; 
				this.MaxOpensSameFilePerTreeSpecified = true;
			} 
		}

		[XmlElement("max-same-tree-connect-per-session")]
		public long? MaxSameTreeConnectPerSession {
			get { return this.MaxSameTreeConnectPerSessionField; } 
			set { 
				this.MaxSameTreeConnectPerSessionField = value; 
				this.MaxSameTreeConnectPerSessionSpecified = true;
			} 
		}

		[XmlElement("max-same-user-sessions-per-connection")]
		public long? MaxSameUserSessionsPerConnection {
			get { return this.MaxSameUserSessionsPerConnectionField; } 
			set { 
				this.MaxSameUserSessionsPerConnectionField = value; 
				this.MaxSameUserSessionsPerConnectionSpecified = true;
			} 
		}

		[XmlElement("max-watches-set-per-tree")]
		public long? MaxWatchesSetPerTree {
			get { return this.MaxWatchesSetPerTreeField; } 
			set { 
				this.MaxWatchesSetPerTreeField = value; 
				this.MaxWatchesSetPerTreeSpecified = true;
			} 
		}

		[XmlElement("read-grants-execute", typeof(string))]
		public string ReadGrantsExecute {
			get { return this.ReadGrantsExecuteField; } 
			set { this.ReadGrantsExecuteField = value; }
		}

		[XmlElement("restrict-anonymous", typeof(string))]
		public string RestrictAnonymous {
			get { return this.RestrictAnonymousField; } 
			set { this.RestrictAnonymousField = value; }
		}

		/// <summary>
		/// Setting ShadowcopyDirDepth to 0 still sends the element, because presence is controlled
		/// by the flag and not by a zero value.
		/// </summary>
		[XmlElement("shadowcopy-dir-depth")]
		public long? ShadowcopyDirDepth {
			get { return this.ShadowcopyDirDepthField; } 
			set { 
				this.ShadowcopyDirDepthField = value; 
				this.ShadowcopyDirDepthSpecified = true;
			} 
		}

		[XmlElement("smb1-max-buffer-size")]
		public int? Smb1MaxBufferSize {
			get { return this.Smb1MaxBufferSizeField; } 
			set { 
				this.Smb1MaxBufferSizeField = value; 
				this.Smb1MaxBufferSizeSpecified = true;
			} 
		}

		[XmlElement("vserver", typeof(string))]
		public string Vserver {
			get { return this.VserverField; } 
			set { this.VserverField = value; }
		}

		[XmlArray("wins-servers")]
		[XmlArrayItem("inet-address", typeof(string))]
		public string[] WinsServers {
			get { return this.WinsServersField; } 
			set { this.WinsServersField = value; }
		}
	}

	[XmlRoot("cifs-domain-discovered-servers-get-iter")]
	public partial class CifsDomainDiscoveredServersGetIter : NaApi<CifsDomainDiscoveredServersGetIterResult> {
		/// <summary>
		/// Has the same request shape as CifsPrivilegeGetIter, with query and desired-attributes
		/// typed CifsDomainDiscoveredServers. The two classes share no code besides NaApi, so their
		/// paging fields are duplicated and change independently.
		/// </summary>
		private CifsDomainDiscoveredServers DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private CifsDomainDiscoveredServers QueryField;
		/// <summary>
		/// Tag has the same string type as NextTag in CifsDomainDiscoveredServersGetIterResult, so
		/// that value can be assigned here directly; null omits the tag element.
		/// </summary>
		private string TagField;

		[XmlElement("desired-attributes")]
		public CifsDomainDiscoveredServers DesiredAttributes {
			get { return this.DesiredAttributesField; } 
			set { this.DesiredAttributesField = value; }
		}

		[XmlElement("max-records")]
		public long? MaxRecords {
			get { return this.MaxRecordsField; } 
			// MaxRecords = 100 stores 100 and raises MaxRecordsSpecified, which is what puts
			// max-records into this request.
			set { 
				this.MaxRecordsField = value; 
				this.MaxRecordsSpecified = true;
			} 
		}

		[XmlElement("query")]
		public CifsDomainDiscoveredServers Query {
			get { return this.QueryField; } 
			set { this.QueryField = value; }
		}

		[XmlElement("tag", typeof(string))]
		public string Tag {
			get { return this.TagField; } 
			set { this.TagField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class CifsDomainDiscoveredServersGetIterResult : ApiResult {
		/// <summary>
		/// Entries follow the order of the cifs-domain-discovered-servers children in the response.
		/// The array is null when attributes-list is missing.
		/// </summary>
		private CifsDomainDiscoveredServers[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// Nullable without a Specified flag, so null means the num-records element was absent from
		/// the response.
		/// </summary>
		private long? NumRecordsField;

		[XmlArray("attributes-list")]
		[XmlArrayItem("cifs-domain-discovered-servers", typeof(CifsDomainDiscoveredServers))]
		public CifsDomainDiscoveredServers[] AttributesList {
			get { return this.AttributesListField; } 
			set { this.AttributesListField = value; }
		}

		[XmlElement("next-tag", typeof(string))]
		public string NextTag {
			get { return this.NextTagField; } 
			set { this.NextTagField = value; }
		}

		[XmlElement("num-records")]
		public long? NumRecords {
			get { return this.NumRecordsField; } 
			set { this.NumRecordsField = value; }
		}
	}

}
