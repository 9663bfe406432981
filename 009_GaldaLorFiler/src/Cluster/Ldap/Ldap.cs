using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ldap
{
    #region LdapClientSchemaGetIter

	/// <summary>
	/// $KEYWORDS=nfs ldap-client-schema-get-iter "ldap-client-schema-get-iter and aliases LdapClientSchemaGetIter" $PRIORITY="671"
	/// </summary>
	[XmlRoot("ldap-client-schema-get-iter")]
	public partial class LdapClientSchemaGetIter : NaApi<LdapClientSchemaGetIterResult>
	{
		private LdapClientSchema DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private LdapClientSchema QueryField;
		private string TagField;
		/// <summary XmlName="desired-attributes">
		/// Specify the attributes that should be returned.
		/// If not present, all attributes for which information is available
		/// will be returned. If present, only the desired attributes for which information
		/// is available will be returned.
		/// <para>Attributes: !required</para></summary>
		[XmlElement("desired-attributes")]
		public LdapClientSchema DesiredAttributes {
			// Field mask using the same LdapClientSchema type as the returned records. Only the
			// fields assigned here are returned.
			get {
				return DesiredAttributesField ;
			}
			set { 
				DesiredAttributesField = value; 
			} 
		}

		/// <summary XmlName="max-records">
		/// The maximum number of records to return in this call.  Default: 20
		/// <para>Attributes: !required</para></summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get { 
                return MaxRecordsField; 
            } 
            set { 
                MaxRecordsField = value; 
                // The cluster defaults to 20 records per call. Assigning marks the element
                // specified, so even an explicit 20 is sent.
                MaxRecordsSpecified = true; 
            }
        }
		/// <summary XmlName="query">
		/// A query that specifies which objects to return.
		/// A query could be specified on any number of attributes in the ldap-client-schema-info.
		/// All ldap-client-schema-info objects matching the query up to a maximum of
		/// <code>max-records</code> will be returned.
		/// <para>Attributes: !required</para></summary>
		[XmlElement("query")]
		public LdapClientSchema Query {
			// Template filter. Each assigned field narrows the match; for example, setting only
			// Vserver lists that vserver's schemas.
			get {
				return QueryField ;
			}
			set { 
				QueryField = value; 
			} 
		}

		/// <summary XmlName="tag">
		/// Tag from a previous ldap-client-schema-get-iter API. Ldap-client-schema-get-iter APIs are
		/// of type iterator, meaning all info associated with the query may not be
		/// returned in one API. In this case, ONTAP will return a <next-tag</code>
		/// in the output which should be placed in a subsequent
		/// ldap-client-schema-get-iter API call. Once all records have been
		/// returned, <next-tag</code> will no longer be returned in the
		/// output.
		/// <para>Attributes: !required</para></summary>
		[XmlElement("tag")]
		public string Tag {
			// Null on the first call, then the previous result's NextTag. Stop when NextTag is
			// absent.
			get {
				return TagField ;
			}
			set { 
				TagField = value; 
			} 
		}
		
        /// <summary>
        /// Request for ldap-client-schema-get-iter. One call returns at most one page, so callers
        /// loop on Tag and NextTag.
        /// </summary>
        public LdapClientSchemaGetIter()
        { }
	}

	/// <summary>
	/// Results structure returned by ldap-client-schema-get-iter.
	/// </summary>
	[XmlRoot("results")]
	public partial class LdapClientSchemaGetIterResult : GaldaLor.ApiResult
	{
		private LdapClientSchema[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		/// <summary XmlName="attributes-list">
		/// Attributes are the ldap-client-schema-info objects returned by the iterator.
		/// </summary>
		[XmlArray("attributes-list"), XmlArrayItem("ldap-client-schema")]
		public LdapClientSchema[] AttributesList {
			// Each item is read from an 'ldap-client-schema' element, the same root name
			// LdapClientSchema itself uses. Reads as null when the reply has no attributes-list
			// element.
			get {
				return AttributesListField ;
			}
			set {
				AttributesListField = value;
			}
		}
		/// <summary XmlName="next-tag">
		/// The value to use as the tag to all subsequent
		/// ldap-client-schema-get-iter APIs.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag {
			// Absent after the final page.
			get {
				return NextTagField ;
			}
			set {
				NextTagField = value;
			}
		}
		/// <summary XmlName="num-records">
		/// Number of records returned in the output. If num-records is 0, there
		/// are no more objects to return, and next-tag will be empty.
		/// </summary>
		[XmlElement("num-records")]
		public long? NumRecords {
			// 0 means no more records, and NextTag is then empty.
			get {
				return NumRecordsField ;
			}
			set {
				NumRecordsField = value;
			}
		}
		
	}
	#endregion

    
    /// <summary>
	/// This API is used to describe an LDAP schema.
	/// </summary>
	[XmlRoot("ldap-client-schema")]
	public partial class LdapClientSchema : NaSerializable
    {
		private string CnGroupAttributeField;
		private string CnNetgroupAttributeField;
		private string CommentField;
		private bool? EnableRfc2307bisField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableRfc2307bisSpecified;
		private string GecosAttributeField;
		private string GidNumberAttributeField;
		private string GroupOfUniqueNamesObjectClassField;
		private string HomeDirectoryAttributeField;
		private bool? IsOwnerField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOwnerSpecified;
		private string LoginShellAttributeField;
		private string MemberNisNetgroupAttributeField;
		private string MemberUidAttributeField;
		private string NisMapentryAttributeField;
		private string NisMapnameAttributeField;
		private string NisNetgroupObjectClassField;
		private string NisNetgroupTripleAttributeField;
		private string NisObjectClassField;
		private string PosixAccountObjectClassField;
		private string PosixGroupObjectClassField;
		private string SchemaField;
		private string UidAttributeField;
		private string UidNumberAttributeField;
		private string UniqueMemberAttributeField;
		private string UserPasswordAttributeField;
		private string VserverField;
		private string WindowsAccountAttributeField;

		/// <summary XmlName="cn-group-attribute">
		/// LDAP RFC 2307 attribute used for NIS netgroup name.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("cn-group-attribute")]
		public string CnGroupAttribute {
			// The same type serves as a returned record, a query template and a desired-attributes
			// mask, so every field is optional and may be null.
			get {
				return CnGroupAttributeField ;
			}
			set { 
				CnGroupAttributeField = value; 
			} 
		}

		/// <summary XmlName="cn-netgroup-attribute">
		/// LDAP RFC 2307 attribute used for NIS group name.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("cn-netgroup-attribute")]
		public string CnNetgroupAttribute {
			get {
				return CnNetgroupAttributeField ;
			}
			set { 
				CnNetgroupAttributeField = value; 
			} 
		}

		/// <summary XmlName="comment">
		/// Optional comment, max 128 characters.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("comment")]
		public string Comment {
			// At most 128 characters.
			get {
				return CommentField ;
			}
			set { 
				CommentField = value; 
			} 
		}

		/// <summary XmlName="enable-rfc2307bis">
		/// Enables rfc2307bis on older LDAP schemas that support it.
		/// Added in Ontap 9.2
		/// </summary>
        [XmlElement("enable-rfc2307bis")]
        public bool? EnableRfc2307bis {
            get { 
                return EnableRfc2307bisField; 
            } 
            set { 
                EnableRfc2307bisField = value; 
                // Assigning marks the element specified. Left unassigned, the element is not sent
                // at all.
                EnableRfc2307bisSpecified = true; 
            }
        }
		/// <summary XmlName="gecos-attribute">
		/// LDAP RFC 2307 attribute used for the gecos.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("gecos-attribute")]
		public string GecosAttribute {
			get {
				return GecosAttributeField ;
			}
			set { 
				GecosAttributeField = value; 
			} 
		}

		/// <summary XmlName="gid-number-attribute">
		/// LDAP RFC 2307 attribute used for GID.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("gid-number-attribute")]
		public string GidNumberAttribute {
			get {
				return GidNumberAttributeField ;
			}
			set { 
				GidNumberAttributeField = value; 
			} 
		}

		/// <summary XmlName="group-of-unique-names-object-class">
		/// LDAP RFC 2307 object class used for groups.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("group-of-unique-names-object-class")]
		public string GroupOfUniqueNamesObjectClass {
			get {
				return GroupOfUniqueNamesObjectClassField ;
			}
			set { 
				GroupOfUniqueNamesObjectClassField = value; 
			} 
		}

		/// <summary XmlName="home-directory-attribute">
		/// LDAP RFC 2307 attribute used for home directory paths.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("home-directory-attribute")]
		public string HomeDirectoryAttribute {
			get {
				return HomeDirectoryAttributeField ;
			}
			set { 
				HomeDirectoryAttributeField = value; 
			} 
		}

		/// <summary XmlName="is-owner">
		/// True for owner schema. Owner schema cannot be deleted.
		/// </summary>
        [XmlElement("is-owner")]
        public bool? IsOwner {
            get { 
                return IsOwnerField; 
            } 
            set { 
                IsOwnerField = value; 
                // An owner schema cannot be deleted. In a Query, leaving this unassigned does not
                // filter on ownership.
                IsOwnerSpecified = true; 
            }
        }
		/// <summary XmlName="login-shell-attribute">
		/// LDAP RFC 2307 attribute used for login shell paths.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("login-shell-attribute")]
		public string LoginShellAttribute {
			get {
				return LoginShellAttributeField ;
			}
			set { 
				LoginShellAttributeField = value; 
			} 
		}

		/// <summary XmlName="member-nis-netgroup-attribute">
		/// LDAP RFC 2307 attribute used for NIS netgroup membership.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("member-nis-netgroup-attribute")]
		public string MemberNisNetgroupAttribute {
			get {
				return MemberNisNetgroupAttributeField ;
			}
			set { 
				MemberNisNetgroupAttributeField = value; 
			} 
		}

		/// <summary XmlName="member-uid-attribute">
		/// LDAP RFC 2307 attribute used for group member.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("member-uid-attribute")]
		public string MemberUidAttribute {
			get {
				return MemberUidAttributeField ;
			}
			set { 
				MemberUidAttributeField = value; 
			} 
		}

		/// <summary XmlName="nis-mapentry-attribute">
		/// LDAP RFC 2307 attribute used for netgroup by host netgroup map entry.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("nis-mapentry-attribute")]
		public string NisMapentryAttribute {
			get {
				return NisMapentryAttributeField ;
			}
			set { 
				NisMapentryAttributeField = value; 
			} 
		}

		/// <summary XmlName="nis-mapname-attribute">
		/// LDAP RFC 2307 attribute used for netgroup by host netgroup map name.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("nis-mapname-attribute")]
		public string NisMapnameAttribute {
			get {
				return NisMapnameAttributeField ;
			}
			set { 
				NisMapnameAttributeField = value; 
			} 
		}

		/// <summary XmlName="nis-netgroup-object-class">
		/// LDAP RFC 2307 object class used for NIS netgroups.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("nis-netgroup-object-class")]
		public string NisNetgroupObjectClass {
			get {
				return NisNetgroupObjectClassField ;
			}
			set { 
				NisNetgroupObjectClassField = value; 
			} 
		}

		/// <summary XmlName="nis-netgroup-triple-attribute">
		/// LDAP RFC 2307 attribute used for NIS netgroup group name.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("nis-netgroup-triple-attribute")]
		public string NisNetgroupTripleAttribute {
			get {
				return NisNetgroupTripleAttributeField ;
			}
			set { 
				NisNetgroupTripleAttributeField = value; 
			} 
		}

		/// <summary XmlName="nis-object-class">
		/// LDAP RFC 2307 object class used for NIS map objects.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("nis-object-class")]
		public string NisObjectClass {
			get {
				return NisObjectClassField ;
			}
			set { 
				NisObjectClassField = value; 
			} 
		}

		/// <summary XmlName="posix-account-object-class">
		/// LDAP RFC 2307 object class used to identify Posix accounts.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("posix-account-object-class")]
		public string PosixAccountObjectClass {
			get {
				return PosixAccountObjectClassField ;
			}
			set { 
				PosixAccountObjectClassField = value; 
			} 
		}

		/// <summary XmlName="posix-group-object-class">
		/// LDAP RFC 2307 object class used to identify Posix groups.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("posix-group-object-class")]
		public string PosixGroupObjectClass {
			get {
				return PosixGroupObjectClassField ;
			}
			set { 
				PosixGroupObjectClassField = value; 
			} 
		}

		/// <summary XmlName="schema">
		/// Name of the LDAP schema.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("schema")]
		public string Schema {
			get {
				return SchemaField ;
			}
			set { 
				SchemaField = value; 
			} 
		}

		/// <summary XmlName="uid-attribute">
		/// LDAP RFC 2307 attribute used for user ID.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("uid-attribute")]
		public string UidAttribute {
			get {
				return UidAttributeField ;
			}
			set { 
				UidAttributeField = value; 
			} 
		}

		/// <summary XmlName="uid-number-attribute">
		/// LDAP RFC 2307 attribute used for UID.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("uid-number-attribute")]
		public string UidNumberAttribute {
			get {
				return UidNumberAttributeField ;
			}
			set { 
				UidNumberAttributeField = value; 
			} 
		}

		/// <summary XmlName="unique-member-attribute">
		/// LDAP RFC 2307 attribute used for unique member of a group.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("unique-member-attribute")]
		public string UniqueMemberAttribute {
			get {
				return UniqueMemberAttributeField ;
			}
			set { 
				UniqueMemberAttributeField = value; 
			} 
		}

		/// <summary XmlName="user-password-attribute">
		/// LDAP RFC 2307 attribute used for user password.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("user-password-attribute")]
		public string UserPasswordAttribute {
			// Holds the name of the LDAP attribute that stores the password, not a password value.
			get {
				return UserPasswordAttributeField ;
			}
			set { 
				UserPasswordAttributeField = value; 
			} 
		}

		/// <summary XmlName="vserver">
		/// Vserver containing the ldap-schemas
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver {
			// In a Query, setting this limits the listing to the schemas of that vserver.
			get {
				return VserverField ;
			}
			set { 
				VserverField = value; 
			} 
		}

		/// <summary XmlName="windows-account-attribute">
		/// LDAP RFC 2307 attribute used for Windows machine account.
		/// Added in Ontap 9.2
		/// </summary>
		[XmlElement("windows-account-attribute")]
		public string WindowsAccountAttribute {
			get {
				return WindowsAccountAttributeField ;
			}
			set { 
				WindowsAccountAttributeField = value; 
			} 
		}

	}
}
