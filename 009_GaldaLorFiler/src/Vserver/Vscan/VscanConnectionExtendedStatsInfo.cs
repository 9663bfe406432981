namespace GaldaLor.Filer.Vserver.Vscan
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	/// VscanConnectionExtendedStatsInfo
	///<para/>
	///Node extended-stats information
	///</summary>
	[XmlRoot("vscan-connection-extended-stats-info")]
	public partial class VscanConnectionExtendedStatsInfo : NaSerializable
	{
		private string[] ExtendedStatsField;
		private string NodeField;
		private string ServerField;
		private string ServerStatusField;
		private string ServerTypeField;
		private string VendorField;
		private string VersionField;
		private string VserverField;
		#region Public Properties
		/// <summary>
		///Contains extended stats
		///Attributes: 
		/// id The field type is the name of the statistic
		///</summary>
		[XmlArray("extended-stats")]
		[XmlArrayItem("string")]
		public string[] ExtendedStats
		{
			// Each <string> child of <extended-stats> becomes one entry, in document order. Only
			// the element text is kept.
			get { return this.ExtendedStatsField; }
			set { this.ExtendedStatsField = value; }
		}
		
		/// <summary>
		///The node for which this statistics were collected.
		///</summary>
		[XmlElement("node")]
		public string Node
		{
			// Identifies the node that collected these statistics. Entries from different nodes
			// for the same server are separate objects.
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}
		
		/// <summary>
		///Server name.
		///</summary>
		[XmlElement("server")]
		public string Server
		{
			get { return this.ServerField; }
			set { this.ServerField = value; }
		}
		
		/// <summary>
		///Status of server.
		///</summary>
		[XmlElement("server-status")]
		public string ServerStatus
		{
			// This is free text from the server; no set of values is enforced here.
			get { return this.ServerStatusField; }
			set { this.ServerStatusField = value; }
		}
		
		/// <summary>
		///The type of Server.
		///</summary>
		[XmlElement("server-type")]
		public string ServerType
		{
			get { return this.ServerTypeField; }
			set { this.ServerTypeField = value; }
		}
		
		/// <summary>
		///Vendor .
		///</summary>
		[XmlElement("vendor")]
		public string Vendor
		{
			get { return this.VendorField; }
			set { this.VendorField = value; }
		}
		
		/// <summary>
		///Version.
		///</summary>
		[XmlElement("version")]
		public string Version
		{
			get { return this.VersionField; }
			set { this.VersionField = value; }
		}
		
		/// <summary>
		///Vserver name.
		///</summary>
		[XmlElement("vserver")]
		public string Vserver
		{
			get { return this.VserverField; }
			set { this.VserverField = value; }
		}

		#endregion
	}
}
