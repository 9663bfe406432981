using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Iscsi
{
	///<summary>
	/// List info about an iSCSI connection
	///
	/// <p>Structure is:</p>
	/// <ul>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.ConnectionId">ConnectionId</a>:
	/// - iSCSI Connection ID
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.ConnectionState">ConnectionState</a>:
	/// - iSCSI Connection State
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.HasSession">HasSession</a>:
	/// - iSCSI connection has session
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.InterfaceName">InterfaceName</a>:
	/// - iSCSI interface name
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.LocalIpAddress">LocalIpAddress</a>:
	/// - The iSCSI local ip address, which is actually an iscsi logif address
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.LocalIpPort">LocalIpPort</a>:
	/// - The iSCSI local IP port
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.RemoteIpAddress">RemoteIpAddress</a>:
	/// - The iSCSI peer or remote ip address
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.RemoteIpPort">RemoteIpPort</a>:
	/// - The iSCSI peer IP port
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.SessionId">SessionId</a>:
	/// - iSCSI Session ID
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.TpgroupName">TpgroupName</a>:
	/// - iSCSI Target name for the given Vserver
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.TpgroupTag">TpgroupTag</a>:
	/// - iSCSI Target Portal Group tag. Used to serve the given tpgroup over specific interfaces
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Iscsi.html#IscsiConnectionListEntryInfo.Vserver">Vserver</a>:
	/// - Vserver
    ///  </li><br>
    ///</ul>
	///
	///</summary>
	///
	[XmlRoot("iscsi-connection-list-entry-info")]
	public partial class IscsiConnectionListEntryInfo : GaldaLor.NaSerializable
	{
		private int? ConnectionIdField;
		private string ConnectionStateField;
		private bool? HasSessionField;
		private string InterfaceNameField;
		private string LocalIpAddressField;
		private int? LocalIpPortField;
		private string RemoteIpAddressField;
		private int? RemoteIpPortField;
		private int? SessionIdField;
		private string TpgroupNameField;
		private int? TpgroupTagField;
		private string VserverField;
		#region properties
		/// <summary>
		/// <para>
		/// The iSCSI connection ID, part of iSCSI qualified name which combines
		/// session id and connection ID
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("connection-id")]
		public int? ConnectionId
		{
			// Use together with SessionId when identifying a connection, since both form parts of
			// the same name.
			get { return this.ConnectionIdField; }
			set { this.ConnectionIdField = value; }
		}
		/// <summary>
		/// <para>
		/// The iSCSI connection state.
		///
		/// Possible values:
		///
		/// <ul>
		///  <li> 0x1 Free  Connection is free
		///  <li> 0x2 XPT_UP Login on this connection is now in Full Feature Phase.
		///            iSCSI PDUs can be exchanged in this phase
		///  <li> 0x4 IN_LOGIN Login is in progress for this connection
		///  <li> 0x8 LOGGED_IN Login has completed for this connection
		///  <li> 0x100000 LOGGING_OUT Logout has been requested for this connection
		///  <li> 0x200000 IN_CLEANUP Connection is in cleanup process, waiting for requests to
		///       complete
		///  <li> 0x400000 TARGET_FAILED Remote peer has failed
		///  <li> Otherwise unknown.
		/// </ul>
		/// </para>
		///
		///<p>Possible values:
		///<ul>
		///<li> "in_login" - iSCSI login is in progress for this connection,
		///<li> "logged_in" - iSCSI login has completed for this connection,
		///<li> "login_failed" - iSCSI target login protocol failure,
		///<li> "logging_out" - iSCSI logout is in progress for this connection,
		///<li> "cleanup_wait" - iSCSI connection is in cleanup process,
		///<li> "xpt_up" - An iSCSI PDU can be exchanged with the remote peer,
		///<li> "target_failed" - Remote peer has failed,
		///<li> "free" - iSCSI Connection is free,
		///<li> "error" - iSCSI Connection state cannot be determined,
		///<li> "in_logout" - iSCSI Logout in progress from host initiated
		///</ul>
		///
		///<p>
		///</p>
		/// </summary>
		[XmlElement("connection-state")]
		public string ConnectionState
		{
			// Arrives as a lowercase string such as "logged_in" or "xpt_up", so compare against
			// the names in the possible-values list.
			get { return this.ConnectionStateField; }
			set { this.ConnectionStateField = value; }
		}
		/// <summary>
		/// <para>
		/// An indication of whether an iSCSI session has been associated with
		/// the connection
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("has-session")]
		public bool? HasSession
		{
			// Null when the element is absent, which differs from false. A connection can exist
			// before a session is attached to it.
			get { return this.HasSessionField; }
			set { this.HasSessionField = value; }
		}
		/// <summary>
		/// <para>
		/// The network interface or logif on which the connection was
		/// connected from the local perspective. Will return as
		/// "undetermined" if not associated.
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("interface-name")]
		public string InterfaceName
		{
			// May read "undetermined" instead of an interface name when the connection is not
			// associated, so do not look it up blindly.
			get { return this.InterfaceNameField; }
			set { this.InterfaceNameField = value; }
		}
		/// <summary>
		/// <para>
		/// The local ip address, which is actually an iscsi logif
		/// address
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("local-ip-address")]
		public string LocalIpAddress
		{
			// The logical interface address the initiator reached, not a physical port address.
			get { return this.LocalIpAddressField; }
			set { this.LocalIpAddressField = value; }
		}
		/// <summary>
		/// <para>
		/// The local TCP port for iSCSI
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("local-ip-port")]
		public int? LocalIpPort
		{
			// TCP ports lie in 0..65535. Null means the element was absent.
			get { return this.LocalIpPortField; }
			set { this.LocalIpPortField = value; }
		}
		/// <summary>
		/// <para>
		/// The IP address of the peer or remote peer
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("remote-ip-address")]
		public string RemoteIpAddress
		{
			get { return this.RemoteIpAddressField; }
			// Peer side of the connection; pair it with RemoteIpPort to identify the initiator
			// endpoint.
			set { this.RemoteIpAddressField = value; }
		}
		/// <summary>
		/// <para>
		/// The TCP port of the peer or remote peer
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("remote-ip-port")]
		public int? RemoteIpPort
		{
			get { return this.RemoteIpPortField; }
			set { this.RemoteIpPortField = value; }
		}
		/// <summary>
		/// <para>
		/// The iSCSI session ID, part of iSCSI qualified name which
		/// combines session id and connection ID. Will return as
		/// "undetermined" if not associated.
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("session-id")]
		public int? SessionId
		{
			get { return this.SessionIdField; }
			set { this.SessionIdField = value; }
		}
		/// <summary>
		/// <para>
		/// The iSCSI target group name against which login is
		/// performed. Will return as empty if tpgroup cannot be
		/// determined, such as when there are no target ports.
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("tpgroup-name")]
		public string TpgroupName
		{
			// An empty string, not null, when no target group can be determined, for instance when
			// there are no target ports.
			get { return this.TpgroupNameField; }
			set { this.TpgroupNameField = value; }
		}
		/// <summary>
		/// <para>
		/// The iSCSI target group tag. This tag is used for
		/// serving a iSCSI target over specific network logif.
		/// Will return 65535 if tpgroup cannot be determined.
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("tpgroup-tag")]
		public int? TpgroupTag
		{
			// 65535 marks "tpgroup not determined" rather than a real tag; test for it before
			// using the value.
			get { return this.TpgroupTagField; }
			set { this.TpgroupTagField = value; }
		}
		/// <summary>
		/// <para>
		/// Vserver name against which iSCSI login is performed
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver
		{
			get { return this.VserverField; }
			// The Vserver the login was made against.
			set { this.VserverField = value; }
		}
		#endregion properties
	}
}
