using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
	///<summary>
	/// Info about passthrough read connection for a node.
	///
	/// <p>Structure is:</p>
	/// <ul>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Fpolicy.html#FpolicyPassthroughReadConnectionInfo.ConnectedSince">ConnectedSince</a>:
	/// - Connected since (dmd_timestamp)
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Fpolicy.html#FpolicyPassthroughReadConnectionInfo.ControlSessionId">ControlSessionId</a>:
	/// - Session identifier
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Fpolicy.html#FpolicyPassthroughReadConnectionInfo.DisconnectReason">DisconnectReason</a>:
	/// - Reason for disconnect
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Fpolicy.html#FpolicyPassthroughReadConnectionInfo.DisconnectedSince">DisconnectedSince</a>:
	/// - Disconnected since (dmd_timestamp)
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Fpolicy.html#FpolicyPassthroughReadConnectionInfo.FpolicyServer">FpolicyServer</a>:
	/// - FPolicy server
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Fpolicy.html#FpolicyPassthroughReadConnectionInfo.Node">Node</a>:
	/// - Name of node
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Fpolicy.html#FpolicyPassthroughReadConnectionInfo.PolicyName">PolicyName</a>:
	/// - Policy name
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Fpolicy.html#FpolicyPassthroughReadConnectionInfo.ServerStatus">ServerStatus</a>:
	/// - Server status
    ///  </li><br>
    ///  <li>
    ///<a href="GaldaLor.Filer.Vserver.Fpolicy.html#FpolicyPassthroughReadConnectionInfo.Vserver">Vserver</a>:
	/// - Name of Vserver
    ///  </li><br>
    ///</ul>
	///
	///</summary>
	///
	///<jira>BURT892516</jira>
	///
	[XmlRoot("fpolicy-passthrough-read-connection-info")]
	public partial class FpolicyPassthroughReadConnectionInfo : GaldaLor.NaSerializable
	{
		private int ConnectedSinceField;
		private string ControlSessionIdField;
		private string DisconnectReasonField;
		private int DisconnectedSinceField;
		private string FpolicyServerField;
		private string NodeField;
		private string PolicyNameField;
		private string ServerStatusField;
		private string VserverField;
		#region properties
		/// <summary>
		/// <para>
		/// Connected since (dmd_timestamp)
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("connected-since")]
		public int ConnectedSince
		{
			// A plain int, not int?, so an absent element reads as 0 and cannot be told apart from
			// a zero dmd_timestamp.
			get { return this.ConnectedSinceField; }
			set { this.ConnectedSinceField = value; }
		}
		/// <summary>
		/// <para>
		/// Session identifier
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("control-session-id")]
		public string ControlSessionId
		{
			get { return this.ControlSessionIdField; }
			// An opaque session identifier; compare it whole instead of parsing it.
			set { this.ControlSessionIdField = value; }
		}
		/// <summary>
		/// <para>
		/// Reason for disconnect
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("disconnect-reason")]
		public string DisconnectReason
		{
			get { return this.DisconnectReasonField; }
			// Read together with ServerStatus and DisconnectedSince.
			set { this.DisconnectReasonField = value; }
		}
		/// <summary>
		/// <para>
		/// Disconnected since (dmd_timestamp)
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("disconnected-since")]
		public int DisconnectedSince
		{
			get { return this.DisconnectedSinceField; }
			// Also a plain int, so a missing element gives 0.
			set { this.DisconnectedSinceField = value; }
		}
		/// <summary>
		/// <para>
		/// FPolicy server
		/// </para>
		///
		///
		///<p>Range: [..]
		///</p>
		/// </summary>
		[XmlElement("fpolicy-server")]
		public string FpolicyServer
		{
			get { return this.FpolicyServerField; }
			set { this.FpolicyServerField = value; }
		}
		/// <summary>
		/// <para>
		/// Name of node
		/// </para>
		///
		///
		/// </summary>
		[XmlElement("node")]
		public string Node
		{
			get { return this.NodeField; }
			// The node this connection record belongs to.
			set { this.NodeField = value; }
		}
		/// <summary>
		/// <para>
		/// Policy name
		/// </para>
		///
		///
		///<p>Range: [..]
		///</p>
		/// </summary>
		[XmlElement("policy-name")]
		public string PolicyName
		{
			get { return this.PolicyNameField; }
			set { this.PolicyNameField = value; }
		}
		/// <summary>
		/// <para>
		/// Server status
		/// </para>
		///
		///
		///<p>Possible values:
		///<ul>
		///<li> "connected" - Passthrough read server connected,
		///<li> "disconnected" - Passthrough read server disconnected
		///</ul>
		///
		///<p>
		///</p>
		/// </summary>
		[XmlElement("server-status")]
		public string ServerStatus
		{
			get { return this.ServerStatusField; }
			// Either "connected" or "disconnected"; this decides which of the two timestamps
			// applies.
			set { this.ServerStatusField = value; }
		}
		/// <summary>
		/// <para>
		/// Name of Vserver
		/// </para>
		///
		///
		///<p>Range: [..]
		///</p>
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
