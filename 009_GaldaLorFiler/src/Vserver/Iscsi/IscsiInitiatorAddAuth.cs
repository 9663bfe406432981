using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Iscsi
{
	///<summary>
	/// This API adds the iscsi-initiator authentication in a target database which
	/// can be used for authenticating iSCSI host using static authentication method.
	/// An initiator has to be set with the authentication type, the user name and the
	/// password. Then it is ready to have iSCSI session. If RADIUS server is defined
	/// and if this command sets the RADIUS option, the actual authentication type is
	/// determined by the client-server negotiation, else client is authenticated using
	/// the authentication method specified in this command.
	///
	/// <br>
	///
    /// <p>Attributes: non-modifiable.
    ///
    /// <p>Possible Input Errors:
	///  <br>
	/// EINVAL - This indicates that the parameter is wrong or
	///          inconsistent. This is most likely due to the combination
	///          of input specifications, which conflict with one another.
	/// <br></p>
	///
	///<p>This API supports the following rules:
	///</p>
	///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::vserver
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
	///</summary>
	///
	///<jira>BURT915854</jira>
	///
	[XmlRoot("iscsi-initiator-add-auth")]
	public partial class IscsiInitiatorAddAuth : GaldaLor.NaApi<IscsiInitiatorAddAuthResult>
	{
		private string AuthTypeField;
		private string InitiatorField;
		private string OutboundPasswordField;
		private string OutboundUserNameField;
		private string PasswordField;
		private bool? RadiusField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RadiusSpecified;
		private string UserNameField;
		#region properties
		/// <summary>
		///
		/// <para>
		/// The type of the authentication used to authenticate the initiator.
		/// Possible values are:
		///
		/// <ul>
		/// <li> none - No authentication. The iSCSI target accepts iSCSI session
		///       from host with any authentication parameters including user name
		///       and password. If both the initiator and RADIUS are present in
		///       the target database for a host, radius has priority
		///       over none.
		///
		/// <li> deny - This method denies initiator to gain access to the target.
		///        Either you can use the command, iscsi-initiator-modify-auth-type,
		///        to change the authentication type to a different value or you can
		///        remove the whole entry for this initiator from the target database.
		///        If both the initiator and RADIUS are present in the target database
		///        for a host, initiator has
		///        priority over deny RADIUS.
		///
		/// <li> chap - The methos authenticates using CHAP. An initiator must specify
		///          the user name and password in this method, or it can specify
		///          a volume path in the "-user-name" parameter that contains the user
		///          name and password. Initiator can optionally
		///          specify a outbound user name and password. The outbound user
		///          name and password are given to targets while authenticating
		///          the target to allow a mutual authentication. If both the initiator
		///          and RADIUS are present in the target database for a host, radius
		///          has priority over chap.  Note that even if you
		///          use the "radius" parameter with "true" setting, you
		///          must specify the user name and password for chap.
		/// </ul>
		/// </para>
		/// Attributes: non-modifiable.
		///
		///
		///<p>Possible values:
		///<ul>
		///<li> "none" - specified admission of an unauthenticated initiator.,
		///<li> "deny" - denies the initiator access to the target,
		///<li> "chap" - specifies chap authentication only.
		///</ul>
		///
		///<p>
		///</p>
		/// </summary>
		[XmlElement("auth-type")]
		public string AuthType
		{
			// One of "none", "deny" or "chap". With "chap", UserName and Password are still needed
			// when Radius is true, even though a successful RADIUS check does not use them.
			get { return this.AuthTypeField; }
			set { this.AuthTypeField = value; }
		}
		/// <summary>
		/// <para>
		/// The initiator name.
		/// </para>
		/// Attributes: key required-input.
		///
		///
		///<p>Range: "[A-Za-z0-9][A-Za-z0-9-.:/_]{0,254}", ""
		///</p>
		/// </summary>
		[XmlElement("initiator")]
		public string Initiator
		{
			// Key of the entry, 1 to 255 characters: one leading letter or digit plus up to 254
			// more.
			get { return this.InitiatorField; }
			set { this.InitiatorField = value; }
		}
		/// <summary>
		/// <para>
		/// The outbound password for CHAP, if any. Outbound
		/// password must be shorter than the password.
		/// </para>
		/// Attributes: non-modifiable.
		///
		///
		///<p>Range: [0..140]
		///</p>
		/// </summary>
		[XmlElement("outbound-password")]
		public string OutboundPassword
		{
			// Must be strictly shorter than Password. With a 13-character password, at most 12
			// characters are allowed here.
			get { return this.OutboundPasswordField; }
			set { this.OutboundPasswordField = value; }
		}
		/// <summary>
		/// <para>
		/// The outbound-user-name for CHAP, if any.
		/// </para>
		/// Attributes: non-modifiable.
		///
		///
		///<p>Range: [0..256]
		///</p>
		/// </summary>
		[XmlElement("outbound-user-name")]
		public string OutboundUserName
		{
			get { return this.OutboundUserNameField; }
			set { this.OutboundUserNameField = value; }
		}
		/// <summary>
		/// <para>
		/// The password for CHAP, if any. The password
		/// (in plain text) must be longer than 12 characters
		/// but shorter than 17 characters.
		/// </para>
		/// Attributes: non-modifiable.
		///
		///
		///<p>Range: [0..16]
		///</p>
		/// </summary>
		[XmlElement("password")]
		public string Password
		{
			// Plain text of 13 to 16 characters ("longer than 12, shorter than 17"). The value is
			// written verbatim as element text in the request.
			get { return this.PasswordField; }
			set { this.PasswordField = value; }
		}
		/// <summary>
		/// <para>
		/// Indicate whether this initiator must be authenticated by
		/// RADIUS server. If RADIUS is true and the authentication
		/// type is "chap", you need to specify the user name
		/// and password for chap even though the authentication
		/// of the iSCSI session does not use them if RADIUS authentication
		/// succeeds.
		/// If RADIUS is false while there is a RADIUS server configured,
		/// local authentication is perfomed regardless of what authentication type
		/// is configured. This setting is ignored if RADIUS is unconfigured.
		/// </para>
		/// Attributes: non-modifiable.
		///
		///
		/// </summary>
		[XmlElement("radius")]
		public bool? Radius
		{
			get { return this.RadiusField; }
			// Any assignment, null included, raises RadiusSpecified. False forces local
			// authentication whenever a RADIUS server is configured; the value is ignored when
			// none is.
			set { this.RadiusField = value; this.RadiusSpecified = true;}
		}
		/// <summary>
		/// <para>
		/// The user name for CHAP, if any.
		/// </para>
		/// Attributes: non-modifiable.
		///
		///
		///<p>Range: [0..256]
		///</p>
		/// </summary>
		[XmlElement("user-name")]
		public string UserName
		{
			// 0 to 256 characters. It may instead hold a volume path that supplies both the user
			// name and the password.
			get { return this.UserNameField; }
			set { this.UserNameField = value; }
		}
		#endregion properties
	}

	/// <summary>
	/// Declares no elements, so a successful add leaves nothing to read.
	/// </summary>
	[XmlRoot("results")]
	public class IscsiInitiatorAddAuthResult: ApiResult
	{
		#region properties
		#endregion properties
	}
}
