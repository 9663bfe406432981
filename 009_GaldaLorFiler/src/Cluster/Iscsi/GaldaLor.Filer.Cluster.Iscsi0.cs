namespace GaldaLor.Filer.Cluster.Iscsi
{
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// iSCSI error counters.
	/// </summary>
	[XmlRoot("iscsi-error-stats-info")]
	public class IscsiErrorStatsInfo : NaSerializable
	{
		///<summary>
		/// Specifies the number of PDUs received with Data Digest (CRC) errors.
		///</summary>
		[XmlElement("data-digest")]
		public long? DataDigest
		{ get; set; }

		///<summary>
		/// Specifies the number of failed login requests.
		///</summary>
		[XmlElement("failed-logins")]
		public long? FailedLogins
		{ get; set; }

		///<summary>
		/// Specifies the number of failed logout requests.
		///</summary>
		[XmlElement("failed-logouts")]
		public long? FailedLogouts
		{ get; set; }

		///<summary>
		/// Specifies the number of failed task management requests.
		///</summary>
		[XmlElement("failed-task-mgt")]
		public long? FailedTaskMgt
		{ get; set; }

		///<summary>
		/// Specifies the number of failed text requests.
		///</summary>
		[XmlElement("failed-text-cmd")]
		public long? FailedTextCmd
		{ get; set; }

		///<summary>
		/// Specifies the number of PDUs received with Header Digest (CRC) errors.
		///</summary>
		[XmlElement("hdr-digest")]
		public long? HdrDigest
		{ get; set; }

		///<summary>
		/// Specifies the number of PDUs received with header errors.
		///</summary>
		[XmlElement("invalid-header")]
		public long? InvalidHeader
		{ get; set; }

		///<summary>
		/// Specifies the number of Commands received outside the range specified by
		/// ExpCmdSN and MaxCmdSN.
		///</summary>
		[XmlElement("outside-cmd-sn-window")]
		public long? OutsideCmdSnWindow
		{ get; set; }

		///<summary>
		/// Specifies the number of protocol errors.
		///</summary>
		[XmlElement("protocol")]
		public long? Protocol
		{ get; set; }

		///<summary>
		/// Specifies the total number of errors reported.
		///</summary>
		[XmlElement("total")]
		public long? Total
		{ get; set; }

    } // IscsiErrorStatsInfo
}
