using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Iscsi
{
	///<summary>
	/// Information about a target iSCSI security entry.
	///
	/// <p>Structure is:</p>
	/// <ul>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiSecurityEntryInfo.AuthChapPolicy">AuthChapPolicy</a>:
	/// - iSCSI Authentication Policy.
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiSecurityEntryInfo.AuthType">AuthType</a>:
	/// - iSCSI Authentication Type.
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiSecurityEntryInfo.Initiator">Initiator</a>:
	/// - iSCSI Initiator.
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiSecurityEntryInfo.OutboundUserName">OutboundUserName</a>:
	/// - Outbound User Name.
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiSecurityEntryInfo.UserName">UserName</a>:
	/// - User Name
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiSecurityEntryInfo.Vserver">Vserver</a>:
	/// - Vserver
    ///  </li><br>
    ///</ul>
	///
	///</summary>
	///
	///<jira>BURT916492</jira>
	///
	[XmlRoot("iscsi-security-entry-info")]
	public partial class IscsiSecurityEntryInfo : GaldaLor.NaSerializable
	{
		private string AuthChapPolicyField;
		private string AuthTypeField;
		private string InitiatorField;
		private string OutboundUserNameField;
		private string UserNameField;
		private string VserverField;
		#region properties
		/// <summary>
		/// <para>
		/// Authentication Chap Policy.
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("auth-chap-policy")]
		public string AuthChapPolicy
		{
			// Output-only record. Every member is a plain string compared as text, and any member
			// is null when its element is absent from the reply.
			get { return this.AuthChapPolicyField; }
			set { this.AuthChapPolicyField = value; }
		}
		/// <summary>
		/// <para>
		/// Authentication Type
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("auth-type")]
		public string AuthType
		{
			get { return this.AuthTypeField; }
			set { this.AuthTypeField = value; }
		}
		/// <summary>
		/// <para>
		/// The iSCSI initiator name or alias. If the alias exist and is
		/// not all numbers, this is the alias name. Otherwise it is the
		/// name of the iSCSI qualified name.
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("initiator")]
		public string Initiator
		{
			// Holds the alias when one exists and is not all digits, otherwise the qualified name,
			// so it cannot always be parsed as an iqn.
			get { return this.InitiatorField; }
			set { this.InitiatorField = value; }
		}
		/// <summary>
		/// <para>
		/// Outbound User Name
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("outbound-user-name")]
		public string OutboundUserName
		{
			// Only relevant to mutual CHAP, where the target is authenticated to the initiator. It
			// may be absent.
			get { return this.OutboundUserNameField; }
			set { this.OutboundUserNameField = value; }
		}
		/// <summary>
		/// <para>
		/// User Name
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("user-name")]
		public string UserName
		{
			get { return this.UserNameField; }
			set { this.UserNameField = value; }
		}
		/// <summary>
		/// <para>
		/// Vserver
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver
		{
			get { return this.VserverField; }
			set { this.VserverField = value; }
		}
		#endregion properties
	}
}
