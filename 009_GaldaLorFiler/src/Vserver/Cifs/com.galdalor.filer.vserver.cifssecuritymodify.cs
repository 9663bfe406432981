/*
 * Request type for cifs-security-modify, grouping admin credentials with security options: four
 * on/off switches, four Kerberos numbers, an LM compatibility level string and a StartTLS switch.
 * Each bool and long option is a Nullable paired with a public Specified field that its setter
 * raises. A caller therefore sends only the options it assigns, and the rest stay out of the XML.
 * The credential strings and LmCompatibilityLevel carry no flag and are omitted only when null.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Cifs
{
	using System = global::System;
	using System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.Cifs;
	
	
	[System.Xml.Serialization.XmlRootAttribute("cifs-security-modify")]
	public partial class CifsSecurityModify : NaApi<CifsSecurityModifyResult>
	{
		private string AdminPasswordField;
		private string AdminUsernameField;
		private global::System.Nullable<bool> IsAesEncryptionEnabledField;
		/// <summary>
		/// XmlSerializer checks each XxxSpecified field before writing the matching element.
		/// XmlIgnore keeps the flags out of the XML, and all of them start false, so a freshly
		/// built request carries no options.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAesEncryptionEnabledSpecified;
		private global::System.Nullable<bool> IsPasswordComplexityRequiredField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPasswordComplexityRequiredSpecified;
		private global::System.Nullable<bool> IsSigningRequiredField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSigningRequiredSpecified;
		private global::System.Nullable<bool> IsSmbEncryptionRequiredField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSmbEncryptionRequiredSpecified;
		/// <summary>
		/// The four Kerberos values are plain longs with no range check or unit conversion here.
		/// Whatever is assigned is written unchanged, e.g. 300 becomes
		/// &lt;kerberos-clock-skew&gt;300&lt;/kerberos-clock-skew&gt;.
		/// </summary>
		private global::System.Nullable<long> KerberosClockSkewField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosClockSkewSpecified;
		private global::System.Nullable<long> KerberosKdcTimeoutField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosKdcTimeoutSpecified;
		private global::System.Nullable<long> KerberosRenewAgeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosRenewAgeSpecified;
		private global::System.Nullable<long> KerberosTicketAgeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KerberosTicketAgeSpecified;
		/// <summary>
		/// A free-form string with no flag: null omits lm-compatibility-level, while any other
		/// value, an empty string included, is written.
		/// </summary>
		private string LmCompatibilityLevelField;
		private global::System.Nullable<bool> UseStartTlsForAdLdapField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseStartTlsForAdLdapSpecified;
		
		/// <summary>
		/// Request whose reply class adds nothing to GaldaLor.ApiResult. The password is written into
		/// the request XML as element text, escaped for XML but otherwise exactly as given.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("admin-password")]
		public string AdminPassword
		{
			get
			{
				return this.AdminPasswordField;
			}
			set
			{
				this.AdminPasswordField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("admin-username")]
		public string AdminUsername
		{
			get
			{
				return this.AdminUsernameField;
			}
			set
			{
				this.AdminUsernameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("is-aes-encryption-enabled")]
		public System.Nullable<bool> IsAesEncryptionEnabled
		{
			get
			{
				return this.IsAesEncryptionEnabledField;
			}
			set
			{
				this.IsAesEncryptionEnabledField = value;
				// The setter raises the flag even for null and never lowers it. To stop sending
				// is-aes-encryption-enabled after assigning it, set
				// IsAesEncryptionEnabledSpecified to false.
				this.IsAesEncryptionEnabledSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("is-password-complexity-required")]
		public System.Nullable<bool> IsPasswordComplexityRequired
		{
			get
			{
				return this.IsPasswordComplexityRequiredField;
			}
			set
			{
				this.IsPasswordComplexityRequiredField = value;
				// Same pattern: assigning false sends an explicit false, which differs from
				// leaving is-password-complexity-required out.
				this.IsPasswordComplexityRequiredSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("is-signing-required")]
		public System.Nullable<bool> IsSigningRequired
		{
			get
			{
				return this.IsSigningRequiredField;
			}
			set
			{
				this.IsSigningRequiredField = value;
				// Assigning IsSigningRequired raises only IsSigningRequiredSpecified; the options
				// are independent, and none implies another.
				this.IsSigningRequiredSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("is-smb-encryption-required")]
		public System.Nullable<bool> IsSmbEncryptionRequired
		{
			get
			{
				return this.IsSmbEncryptionRequiredField;
			}
			set
			{
				this.IsSmbEncryptionRequiredField = value;
				this.IsSmbEncryptionRequiredSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("kerberos-clock-skew")]
		public System.Nullable<long> KerberosClockSkew
		{
			get
			{
				return this.KerberosClockSkewField;
			}
			set
			{
				this.KerberosClockSkewField = value;
				// Setting KerberosClockSkew = 0 still raises the flag, so the request carries
				// <kerberos-clock-skew>0</kerberos-clock-skew> rather than omitting it.
				this.KerberosClockSkewSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("kerberos-kdc-timeout")]
		public System.Nullable<long> KerberosKdcTimeout
		{
			get
			{
				return this.KerberosKdcTimeoutField;
			}
			set
			{
				this.KerberosKdcTimeoutField = value;
				this.KerberosKdcTimeoutSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("kerberos-renew-age")]
		public System.Nullable<long> KerberosRenewAge
		{
			get
			{
				return this.KerberosRenewAgeField;
			}
			set
			{
				this.KerberosRenewAgeField = value;
				this.KerberosRenewAgeSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("kerberos-ticket-age")]
		public System.Nullable<long> KerberosTicketAge
		{
			get
			{
				return this.KerberosTicketAgeField;
			}
			set
			{
				this.KerberosTicketAgeField = value;
				// Each Kerberos setter raises only its own flag; setting KerberosTicketAge does
				// not mark KerberosRenewAge or the others.
				this.KerberosTicketAgeSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("lm-compatibility-level")]
		public string LmCompatibilityLevel
		{
			get
			{
				return this.LmCompatibilityLevelField;
			}
			set
			{
				this.LmCompatibilityLevelField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("use-start-tls-for-ad-ldap")]
		public System.Nullable<bool> UseStartTlsForAdLdap
		{
			get
			{
				return this.UseStartTlsForAdLdapField;
			}
			set
			{
				this.UseStartTlsForAdLdapField = value;
				// Like the other options, use-start-tls-for-ad-ldap is written once assigned,
				// whether or not any other option was set.
				this.UseStartTlsForAdLdapSpecified = true;
			}
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class CifsSecurityModifyResult : GaldaLor.ApiResult
	{
	}
}
#pragma warning restore 1591
