namespace GaldaLor.Filer.Cluster.Iscsi
{
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// iSCSI connection list info.
	/// </summary>
	[XmlRoot("iscsi-connection-list-entry-info")]
	public class IscsiConnectionListEntryInfo : NaSerializable
	{
		///<summary>
		/// A 16-bit numeric identifier for the connection within a session. This is
		/// initialized by the initiator and is an extension to the ISID qualifier.
		///</summary>
		[XmlElement("connection-id")]
		public int? ConnectionId
		{ get; set; }

		///<summary>
		/// State of the iSCSI connection. The values are specified in RFC 3720.
		///
		/// Possible values:
		///
		/// 0: free
		///
		/// 1: transport wait
		///
		/// 2: xpt wait
		///
		/// 3: xpt up
		///
		/// 4: logged in
		///
		/// 5: in logout
		///
		/// 6: xpt suspended
		///
		/// 7: in cleanup
		///
		/// 100: error
		///</summary>
		[XmlElement("connection-state")]
		public string ConnectionState
		{ get; set; }

		///<summary>
		/// Enables you to display whether iSCSI connection has a session.
		///</summary>
		[XmlElement("has-session")]
		public bool? HasSession
		{ get; set; }

		///<summary>
		/// Node name of the target adapter over which SCSI service is allowed for this
		/// connection.
		///</summary>
		[XmlElement("interface-name")]
		public string InterfaceName
		{ get; set; }

		///<summary>
		/// Local IP address of the iSCSI connection.
		///</summary>
		[XmlElement("local-ip-address")]
		public string LocalIpAddress
		{ get; set; }

		///<summary>
		/// Local port of the iSCSI connection.
		///</summary>
		[XmlElement("local-ip-port")]
		public int? LocalIpPort
		{ get; set; }

		///<summary>
		/// Iscsi connection remote ip address.
		///</summary>
		[XmlElement("remote-ip-address")]
		public string RemoteIpAddress
		{ get; set; }

		///<summary>
		/// Iscsi connection remote ip port
		///</summary>
		[XmlElement("remote-ip-port")]
		public int? RemoteIpPort
		{ get; set; }

		///<summary>
		/// Iscsi connection session id
		///</summary>
		[XmlElement("session-id")]
		public int? SessionId
		{ get; set; }

		///<summary>
		/// Node name of the iSCSI interface group on which SCSI target service is allowed for
		/// this connection.
		///</summary>
		[XmlElement("tpgroup-name")]
		public string TpgroupName
		{ get; set; }

		///<summary>
		/// iSCSI TPGroup Tag
		///</summary>
		[XmlElement("tpgroup-tag")]
		public int? TpgroupTag
		{ get; set; }

		///<summary>
		/// Vserver name
		///</summary>
		[XmlElement("vserver")]
		public string Vserver
		{ get; set; }

    } // IscsiConnectionListEntryInfo
}
