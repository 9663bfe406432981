/*
 * Data record for one gpo-gpresult-info entry: a flat mix of strings, string lists and optional
 * numbers and bools, each bound to its element name by an attribute. Every Nullable member is
 * paired with a public Specified field that XmlSerializer reads before writing it. Every such
 * setter raises that flag, so a record built in code writes exactly the optional values it was
 * given. Strings are omitted when null, and each list becomes a wrapper element whose items share
 * a fixed name. No member depends on another, and nothing is validated or converted.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Gpo
{
	using System = global::System;
	using System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.Gpo;
	
	
	[System.Xml.Serialization.XmlRootAttribute("gpo-gpresult-info")]
	public partial class GpoGpresultInfo : NaSerializable
	{
		private string AdvAuditCapStagingField;
		/// <summary>
		/// CapList and Extension both use the generic item name string, so their XML is a cap-list
		/// or extension wrapper around plain string elements.
		/// </summary>
		private string[] CapListField;
		private string DspathField;
		private string[] ExtensionField;
		private string FilesyspathField;
		/// <summary>
		/// Reading a record without gpo-index leaves GpoIndex null and GpoIndexSpecified false, so
		/// the value and the flag agree. Only assigning null or setting the flag directly can make
		/// them differ.
		/// </summary>
		private global::System.Nullable<long> GpoIndexField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GpoIndexSpecified;
		private string GpoNameField;
		private string GpoStatusField;
		private string GpoUuidField;
		private string LinkField;
		private string RegistryHashPublicationModeField;
		private string RegistryHashVersionField;
		/// <summary>
		/// The two registry refresh values are plain longs. No unit or range is enforced here, so
		/// whatever the record holds is passed through.
		/// </summary>
		private global::System.Nullable<long> RegistryRefreshIntervalField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RegistryRefreshIntervalSpecified;
		private global::System.Nullable<long> RegistryRefreshRandomOffsetField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RegistryRefreshRandomOffsetSpecified;
		private string SecurityAuditLogRetMethodField;
		private string SecurityAuditLogonEventsField;
		/// <summary>
		/// The audit max log size follows the same flag pattern: a value of 0 read from XML still
		/// arrives with its flag true, which is distinct from an absent element.
		/// </summary>
		private global::System.Nullable<long> SecurityAuditMaxLogSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityAuditMaxLogSizeSpecified;
		private string SecurityAuditObjectAccessField;
		/// <summary>
		/// List of paths under security-file-security, with one gpo-file-security-path child per
		/// item.
		/// </summary>
		private string[] SecurityFileSecurityField;
		/// <summary>
		/// Three Kerberos ages, each a Nullable long with its own flag; one can be present while
		/// the others are absent.
		/// </summary>
		private global::System.Nullable<long> SecurityKerberosClockSkewField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityKerberosClockSkewSpecified;
		private global::System.Nullable<long> SecurityKerberosRenewalAgeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityKerberosRenewalAgeSpecified;
		private global::System.Nullable<long> SecurityKerberosTicketAgeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityKerberosTicketAgeSpecified;
		/// <summary>
		/// These three privilege-rights lists and SecurityRestrictedGroups all use gpo-user-group
		/// as the item name, so only the wrapper element tells them apart in the XML.
		/// </summary>
		private string[] SecurityPrivilegeRightsChangeNotifyField;
		private string[] SecurityPrivilegeRightsSecurityField;
		private string[] SecurityPrivilegeRightsTakeOwnershipField;
		/// <summary>
		/// The four Nullable bools from here on each carry a flag; a false read from XML arrives
		/// with its flag true, unlike a missing element.
		/// </summary>
		private global::System.Nullable<bool> SecurityRegistrySigningRequiredField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRegistrySigningRequiredSpecified;
		/// <summary>
		/// A plain string with no flag: null omits it, and any other value is written as is.
		/// </summary>
		private string SecurityRestrictAnonCombinedRestrictionForAnonymousUserField;
		private global::System.Nullable<bool> SecurityRestrictAnonNoAccessField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRestrictAnonNoAccessSpecified;
		private global::System.Nullable<bool> SecurityRestrictAnonNoenumSamField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRestrictAnonNoenumSamSpecified;
		private global::System.Nullable<bool> SecurityRestrictAnonNoenumSamShareField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SecurityRestrictAnonNoenumSamShareSpecified;
		private string[] SecurityRestrictedGroupsField;
		/// <summary>
		/// Version is a Nullable long like the rest; its flag decides whether version is written at
		/// all.
		/// </summary>
		private global::System.Nullable<long> VersionField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VersionSpecified;
		/// <summary>
		/// A plain string with no flag: null omits vserver from the record's XML.
		/// </summary>
		private string VserverField;
		
		[System.Xml.Serialization.XmlElementAttribute("adv-audit-cap-staging")]
		public string AdvAuditCapStaging
		{
			get
			{
				return this.AdvAuditCapStagingField;
			}
			set
			{
				this.AdvAuditCapStagingField = value;
			}
		}
		
		/// <summary>
		/// A null array omits cap-list; an empty array writes an empty cap-list element.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("cap-list")]
		[System.Xml.Serialization.XmlArrayItemAttribute("string")]
		public string[] CapList
		{
			get
			{
				return this.CapListField;
			}
			set
			{
				this.CapListField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("dspath")]
		public string Dspath
		{
			get
			{
				return this.DspathField;
			}
			set
			{
				this.DspathField = value;
			}
		}
		
		/// <summary>
		/// Handled the same way as CapList, under extension.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("extension")]
		[System.Xml.Serialization.XmlArrayItemAttribute("string")]
		public string[] Extension
		{
			get
			{
				return this.ExtensionField;
			}
			set
			{
				this.ExtensionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("filesyspath")]
		public string Filesyspath
		{
			get
			{
				return this.FilesyspathField;
			}
			set
			{
				this.FilesyspathField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("gpo-index")]
		public System.Nullable<long> GpoIndex
		{
			get
			{
				return this.GpoIndexField;
			}
			set
			{
				this.GpoIndexField = value;
				// The setter raises the flag even when given null, so GpoIndex = null leaves a
				// flag of true with no value.
				this.GpoIndexSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("gpo-name")]
		public string GpoName
		{
			get
			{
				return this.GpoNameField;
			}
			set
			{
				this.GpoNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("gpo-status")]
		public string GpoStatus
		{
			get
			{
				return this.GpoStatusField;
			}
			set
			{
				this.GpoStatusField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("gpo-uuid")]
		public string GpoUuid
		{
			get
			{
				return this.GpoUuidField;
			}
			set
			{
				this.GpoUuidField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("link")]
		public string Link
		{
			get
			{
				return this.LinkField;
			}
			set
			{
				this.LinkField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("registry-hash-publication-mode")]
		public string RegistryHashPublicationMode
		{
			get
			{
				return this.RegistryHashPublicationModeField;
			}
			set
			{
				this.RegistryHashPublicationModeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("registry-hash-version")]
		public string RegistryHashVersion
		{
			get
			{
				return this.RegistryHashVersionField;
			}
			set
			{
				this.RegistryHashVersionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("registry-refresh-interval")]
		public System.Nullable<long> RegistryRefreshInterval
		{
			get
			{
				return this.RegistryRefreshIntervalField;
			}
			set
			{
				this.RegistryRefreshIntervalField = value;
				// Assigning RegistryRefreshInterval = 0 still raises the flag, so an explicit 0 is
				// sent rather than the element being left out.
				this.RegistryRefreshIntervalSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("registry-refresh-random-offset")]
		public System.Nullable<long> RegistryRefreshRandomOffset
		{
			get
			{
				return this.RegistryRefreshRandomOffsetField;
			}
			set
			{
				this.RegistryRefreshRandomOffsetField = value;
				// Each setter touches only its own flag; setting the offset does not mark the
				// interval, or the reverse.
				this.RegistryRefreshRandomOffsetSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-audit-log-ret-method")]
		public string SecurityAuditLogRetMethod
		{
			get
			{
				return this.SecurityAuditLogRetMethodField;
			}
			set
			{
				this.SecurityAuditLogRetMethodField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-audit-logon-events")]
		public string SecurityAuditLogonEvents
		{
			get
			{
				return this.SecurityAuditLogonEventsField;
			}
			set
			{
				this.SecurityAuditLogonEventsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-audit-max-log-size")]
		public System.Nullable<long> SecurityAuditMaxLogSize
		{
			get
			{
				return this.SecurityAuditMaxLogSizeField;
			}
			set
			{
				this.SecurityAuditMaxLogSizeField = value;
				// The flag is raised on every assignment and never lowered here; clear
				// SecurityAuditMaxLogSizeSpecified directly to drop the element.
				this.SecurityAuditMaxLogSizeSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-audit-object-access")]
		public string SecurityAuditObjectAccess
		{
			get
			{
				return this.SecurityAuditObjectAccessField;
			}
			set
			{
				this.SecurityAuditObjectAccessField = value;
			}
		}
		
		/// <summary>
		/// A null array omits security-file-security; an empty one writes the wrapper with no
		/// children.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("security-file-security")]
		[System.Xml.Serialization.XmlArrayItemAttribute("gpo-file-security-path")]
		public string[] SecurityFileSecurity
		{
			get
			{
				return this.SecurityFileSecurityField;
			}
			set
			{
				this.SecurityFileSecurityField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-kerberos-clock-skew")]
		public System.Nullable<long> SecurityKerberosClockSkew
		{
			get
			{
				return this.SecurityKerberosClockSkewField;
			}
			set
			{
				this.SecurityKerberosClockSkewField = value;
				// Stored as given, e.g. 5 is written as
				// <security-kerberos-clock-skew>5</security-kerberos-clock-skew>; no conversion
				// takes place.
				this.SecurityKerberosClockSkewSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-kerberos-renewal-age")]
		public System.Nullable<long> SecurityKerberosRenewalAge
		{
			get
			{
				return this.SecurityKerberosRenewalAgeField;
			}
			set
			{
				this.SecurityKerberosRenewalAgeField = value;
				// Same flag rule as the clock skew setter.
				this.SecurityKerberosRenewalAgeSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-kerberos-ticket-age")]
		public System.Nullable<long> SecurityKerberosTicketAge
		{
			get
			{
				return this.SecurityKerberosTicketAgeField;
			}
			set
			{
				this.SecurityKerberosTicketAgeField = value;
				// Same flag rule; the ticket age and renewal age are independent, and nothing
				// compares them.
				this.SecurityKerberosTicketAgeSpecified = true;
			}
		}
		
		/// <summary>
		/// A security-privilege-rights-change-notify wrapper with gpo-user-group items; null omits
		/// it.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("security-privilege-rights-change-notify")]
		[System.Xml.Serialization.XmlArrayItemAttribute("gpo-user-group")]
		public string[] SecurityPrivilegeRightsChangeNotify
		{
			get
			{
				return this.SecurityPrivilegeRightsChangeNotifyField;
			}
			set
			{
				this.SecurityPrivilegeRightsChangeNotifyField = value;
			}
		}
		
		/// <summary>
		/// Same list shape as the change-notify list, under security-privilege-rights-security.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("security-privilege-rights-security")]
		[System.Xml.Serialization.XmlArrayItemAttribute("gpo-user-group")]
		public string[] SecurityPrivilegeRightsSecurity
		{
			get
			{
				return this.SecurityPrivilegeRightsSecurityField;
			}
			set
			{
				this.SecurityPrivilegeRightsSecurityField = value;
			}
		}
		
		/// <summary>
		/// Same again, under security-privilege-rights-take-ownership; the three lists are
		/// independent and may differ in length.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("security-privilege-rights-take-ownership")]
		[System.Xml.Serialization.XmlArrayItemAttribute("gpo-user-group")]
		public string[] SecurityPrivilegeRightsTakeOwnership
		{
			get
			{
				return this.SecurityPrivilegeRightsTakeOwnershipField;
			}
			set
			{
				this.SecurityPrivilegeRightsTakeOwnershipField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-registry-signing-required")]
		public System.Nullable<bool> SecurityRegistrySigningRequired
		{
			get
			{
				return this.SecurityRegistrySigningRequiredField;
			}
			set
			{
				this.SecurityRegistrySigningRequiredField = value;
				// Assigning false raises the flag, so security-registry-signing-required is
				// written as false instead of being left out.
				this.SecurityRegistrySigningRequiredSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-restrict-anon-combined-restriction-for-anonymous-user")]
		public string SecurityRestrictAnonCombinedRestrictionForAnonymousUser
		{
			get
			{
				return this.SecurityRestrictAnonCombinedRestrictionForAnonymousUserField;
			}
			set
			{
				this.SecurityRestrictAnonCombinedRestrictionForAnonymousUserField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-restrict-anon-no-access")]
		public System.Nullable<bool> SecurityRestrictAnonNoAccess
		{
			get
			{
				return this.SecurityRestrictAnonNoAccessField;
			}
			set
			{
				this.SecurityRestrictAnonNoAccessField = value;
				// Same pattern for each restrict-anon bool: any assignment raises only its own
				// flag.
				this.SecurityRestrictAnonNoAccessSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-restrict-anon-noenum-sam")]
		public System.Nullable<bool> SecurityRestrictAnonNoenumSam
		{
			get
			{
				return this.SecurityRestrictAnonNoenumSamField;
			}
			set
			{
				this.SecurityRestrictAnonNoenumSamField = value;
				// Raises only SecurityRestrictAnonNoenumSamSpecified; the no-access and share
				// flags are unaffected.
				this.SecurityRestrictAnonNoenumSamSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("security-restrict-anon-noenum-sam-share")]
		public System.Nullable<bool> SecurityRestrictAnonNoenumSamShare
		{
			get
			{
				return this.SecurityRestrictAnonNoenumSamShareField;
			}
			set
			{
				this.SecurityRestrictAnonNoenumSamShareField = value;
				// Distinct from the noenum-sam flag above despite the similar name; each is
				// written on its own.
				this.SecurityRestrictAnonNoenumSamShareSpecified = true;
			}
		}
		
		/// <summary>
		/// Shares the gpo-user-group item name with the privilege-rights lists; null omits
		/// security-restricted-groups.
		/// </summary>
		[System.Xml.Serialization.XmlArrayAttribute("security-restricted-groups")]
		[System.Xml.Serialization.XmlArrayItemAttribute("gpo-user-group")]
		public string[] SecurityRestrictedGroups
		{
			get
			{
				return this.SecurityRestrictedGroupsField;
			}
			set
			{
				this.SecurityRestrictedGroupsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("version")]
		public System.Nullable<long> Version
		{
			get
			{
				return this.VersionField;
			}
			set
			{
				this.VersionField = value;
				// Version = 0 still raises the flag and is written as 0.
				this.VersionSpecified = true;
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
