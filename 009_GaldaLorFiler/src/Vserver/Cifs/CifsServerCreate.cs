using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Cifs
{
	///<summary>
	/// Creates a CIFS server for a Vserver. This API is deprecated. Use
	/// cifs-setup or cifs-create API instead.
	/// <br>
	///
    /// <p>Attributes: non-modifiable.
    ///
    /// <p>Possible Input Errors:
	///  <br>
	/// EALREADY_OPERATIONAL - CIFS server is already operational on the Vserver. 
	/// <br>
	/// EISNOT_SETUP - You have not set up the CIFS server using the CLI cifs setup
	/// on the Vserver. 
	/// <br>
	/// EVSERVER_CIFS_ALREADY_EXISTS - In a multivserver environment,
	/// after creating a CIFS server on one Vserver, you cannot create
	/// the CIFS server on another Vserver.
	/// You need to delete the CIFS server from the first Vserver and then
	/// use the cifs-server-create API on a different Vserver
	/// <br>
	/// EID_NOLOCK - cifs_config_lock on the Vserver cannot be obtained
	/// <br>
	/// EENETSMBLOCKBLOCKED - SMB config lock is held by another thread on the Vserver
	/// <br>
	/// EEXIST - cifs file open file is exists on the Vserver
	/// <br>
	/// EINVAL - cifs conf file open failed on the Vserver
	/// <br></p>
	///
	///This API works in the node context.
	///<p>This API supports the following rules:
	///</p>
	///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::system, ::vserver
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
	///</summary>
	///
	///<jira>BURT913661</jira>
	///
	[XmlRoot("cifs-server-create")]
	public partial class CifsServerCreate : GaldaLor.NaApi<CifsServerCreateResult>
	{
		private string AdminPasswordField;
		private string AdminUsernameField;
		private string AdministrativeStatusField;
		private string CifsServerField;
		private string CommentField;
		private string DefaultSiteField;
		private string DomainField;
		private bool? ForceAccountOverwriteField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceAccountOverwriteSpecified;
		private string[] NetbiosAliasesField;
		private string OrganizationalUnitField;
		#region properties
		/// <summary>
		/// <para>
		/// CIFS server administrative user password.
		/// </para>
		/// Attributes: required-input disabled-check.
		///
		///
		/// </summary>
		[XmlElement("admin-password")]
		public string AdminPassword
		{
			// Written verbatim as element text in the request. Required input.
			get { return this.AdminPasswordField; }
			set { this.AdminPasswordField = value; }
		}
		/// <summary>
		/// <para>
		/// CIFS server administrative user name.
		/// </para>
		/// Attributes: required-input disabled-check.
		///
		///
		/// </summary>
		[XmlElement("admin-username")]
		public string AdminUsername
		{
			// Required input, alongside AdminPassword and Domain.
			get { return this.AdminUsernameField; }
			set { this.AdminUsernameField = value; }
		}
		/// <summary>
		/// <para>
		/// CIFS server administrative status. If this is 'true', then the CIFS
		/// server is joined to the Windows domain. Otherwise, CIFS service is
		/// available but CIFS clients authentication are not enabled.
		/// </para>
		/// Attributes: optional-input disabled-check.
		///
		///
		///<p>Possible values:
		///<ul>
		///<li> "up" - CIFS server administrative status is up,
		///<li> "down" - (deprecated) - If 'down',
		///                           then CIFS shares are not served.
		/// </ul>
		///
		///<p>
		///</p>
		/// </summary>
		[XmlElement("administrative-status")]
		public string AdministrativeStatus
		{
			// "up" joins the CIFS server to the Windows domain. "down" is deprecated and stops
			// shares being served.
			get { return this.AdministrativeStatusField; }
			set { this.AdministrativeStatusField = value; }
		}
		/// <summary>
		/// <para>
		/// NetBIOS name alias of the CIFS server.  There can be one or
		/// more than one aliases(separated by commas).
		/// The maximum lenght of an alias is 15 characters.
		/// </para>
		/// Attributes: required-input disabled-check.
		///
		///
		///<p>Range: "[[:alpha:]]([[:alnum:]]|-[[:alnum:]]){0,14}"
		///</p>
		/// </summary>
		[XmlElement("cifs-server")]
		public string CifsServer
		{
			// A letter, then up to 14 groups of a letter or digit, each optionally preceded by one
			// hyphen. That rules out a leading digit, a trailing hyphen and a double hyphen.
			// Several aliases are comma-separated.
			get { return this.CifsServerField; }
			set { this.CifsServerField = value; }
		}
		/// <summary>
		/// <para>
		/// CIFS server description. This description is a comment that can
		/// be written to appear in Windows systems when MS Windows users
		/// browse to find a server.
		/// </para>
		/// Attributes: optional-input.
		///
		///
		///<p>Range: [..]
		///</p>
		/// </summary>
		[XmlElement("comment")]
		public string Comment
		{
			get { return this.CommentField; }
			set { this.CommentField = value; }
		}
		/// <summary>
		/// <para>
		/// Windows domain site where the CIFS server machine account is to
		/// be created in.
		/// </para>
		/// Attributes: optional-input.
		///
		///
		///<p>Range: [..]
		///</p>
		/// </summary>
		[XmlElement("default-site")]
		public string DefaultSite
		{
			// The Windows domain site where the machine account is created.
			get { return this.DefaultSiteField; }
			set { this.DefaultSiteField = value; }
		}
		/// <summary>
		/// <para>
		/// Windows domain name.
		/// </para>
		/// Attributes: required-input disabled-check.
		///
		///
		/// </summary>
		[XmlElement("domain")]
		public string Domain
		{
			// The Windows domain to join; required input.
			get { return this.DomainField; }
			set { this.DomainField = value; }
		}
		/// <summary>
		/// <para>
		/// A Windows domain machine account with a given name may exist even
		/// before the CIFS server is created.  If the machine account
		/// exists, you can either reuse the account for creating the CIFS
		/// server or you can overwrite the account and create the account
		/// and create a new account for this server.
		///
		/// If this option is not set and 'cifs-server' account exists, this
		/// API returns an error.  If this option is true, the machine account
		/// 'cifs-server' is overwritten and a new account is created for
		/// this CIFS server.
		/// </para>
		/// Attributes: optional-input disabled-check.
		///
		///
		/// </summary>
		[XmlElement("force-account-overwrite")]
		public bool? ForceAccountOverwrite
		{
			// If unset and an account named after CifsServer already exists, the call fails; true
			// overwrites it with a new account. Any assignment, null included, raises
			// ForceAccountOverwriteSpecified.
			get { return this.ForceAccountOverwriteField; }
			set { this.ForceAccountOverwriteField = value; this.ForceAccountOverwriteSpecified = true;}
		}
		/// <summary>
		/// <para>
		/// This parameter takes a comma-separated list of NetBIOS name aliases
		/// that the CIFS server can take whenever renaming is required.  This
		/// feature should be used to migrate filers with older releases into
		/// Data ONTAP 8.1 clustered servers and need to retain the CIFS server
		/// NetBIOS name.
		/// </para>
		/// Attributes: optional-input.
		///
		///
		///<p>Range: "[[:alpha:]]([[:alnum:]]|-[[:alnum:]]){0,14}"
		///</p>
		/// </summary>
		[XmlArrayItem("netbios-name")]
		[XmlArray("netbios-aliases")]
		public string[] NetbiosAliases
		{
			// One netbios-name element per entry, each matching the same pattern as CifsServer. It
			// lets a migrated server keep its older NetBIOS names.
			get { return this.NetbiosAliasesField; }
			set { this.NetbiosAliasesField = value; }
		}
		/// <summary>
		/// <para>
		/// Specifies the LDAP path to the organizational unit (OU) where the
		/// CIFS server machine account is created. The default OU is
		/// 'CN=Computers'.
		/// </para>
		/// Attributes: optional-input.
		///
		///
		/// </summary>
		[XmlElement("organizational-unit")]
		public string OrganizationalUnit
		{
			// A null value sends no element, and the account is then created in CN=Computers.
			get { return this.OrganizationalUnitField; }
			set { this.OrganizationalUnitField = value; }
		}
		#endregion properties
	}

	/// <summary>
	/// Declares no elements. The API is deprecated in favour of cifs-setup or cifs-create.
	/// </summary>
	[XmlRoot("results")]
	public class CifsServerCreateResult: ApiResult
	{
		#region properties
		#endregion properties
	}
}
