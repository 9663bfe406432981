namespace GaldaLor.Filer.Vserver.Cifs
{
    using global::System.Xml.Serialization;
    using global::System.Xml.Schema;
    /// <summary>
	///The cifs-branchcache-modify API modifies the CIFS BranchCache configurations for an Vserver.<br>
	///
	///Possible error: 24097 - Cannot switch from Hosted cache mode to BranchCache mode as there are modified hashes on the volumes.
	///<p>Attributes: non-required, cached, write<p>Can be used as query: True<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("cifs-branchcache-modify")]
	public partial class CifsBranchcacheModify : NaApi<CifsBranchcacheModifyResult>
	{
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FlushHashesSpecified;
        
        private bool? FlushHashesField;
        /// <summary>
        /// A plain decimal with no Specified flag, so hash-store-max-size is always sent, as 0 when
        /// never set. A number cannot carry the KB or MB suffixes, so give bytes: 1024KB is
        /// 1048576.
        /// </summary>
        private decimal HashStoreMaxSizeField;
        private string HashStorePathField;
        private string OperatingModeField;
        private string ServerKeyField;
        private string[] VersionsField;
		
		/// <summary>
		///The flush-hashes option flushes all the hashes stored in the BranchCache hash store belonging to an Vserver.
		///</summary>
		[XmlElement("flush-hashes")]
		public bool? FlushHashes
		{
            get { return this.FlushHashesField; }
            // The setter also sets FlushHashesSpecified, so flush-hashes is written only once
            // assigned, including when assigned null.
            set { this.FlushHashesField = value; this.FlushHashesSpecified = true;}
		}
		
		/// <summary>
		///The maximum size of data that will be stored in the BranchCache hash store for an Vserver. Size can be expressed in bytes, KB, MB, GB, TB, or PB by entering something like 1024B, 1024KB, 1024MB, 1024GB, 1024TB or 1024PB. If you do not specify a unit, size is taken as bytes.
		///</summary>
		[XmlElement("hash-store-max-size")]
		public decimal HashStoreMaxSize
		{
            get { return this.HashStoreMaxSizeField; }
            set { this.HashStoreMaxSizeField = value; }
		}
		
		/// <summary>
		///Absolute path to the BranchCache hash store. Specify the complete path including the junction path where the volume containing this directory is mounted, and the absolute path within the volume. The specified path must exist within the Vserver's namespace, and the node and the aggregate where the volume resides should be online.
		///</summary>
		[XmlElement("hash-store-path")]
		public string HashStorePath
		{
            get { return this.HashStorePathField; }
            set { this.HashStorePathField = value; }
		}
		
		/// <summary>
		///Supported operating-modes are disabled, per-share, all-shares, or hosted-cache mode. The per-share, all-shares, or hosted-cache modes enable BranchCache on the relevant data LIF based on how the policy is specified. Whereas in the disable mode, BranchCache will be disabled on the data LIF.
		///</summary>
		[XmlElement("operating-mode")]
		public string OperatingMode
		{
            // Free text, not checked against the mode names on this side.
            get { return this.OperatingModeField; }
            set { this.OperatingModeField = value; }
		}
		
		/// <summary>
		///This server key is required to authenticate client access to the hash store via the hosted cache protocol.
		///</summary>
		[XmlElement("server-key")]
		public string ServerKey
		{
            get { return this.ServerKeyField; }
            set { this.ServerKeyField = value; }
		}
		
		/// <summary>
		///This is the set of hashing protocols supported on an Vserver. If this element is not specified, default BranchCache hash version 1 and version 2 are set by default.
		///</summary>
		[XmlArray("versions")]
		[XmlArrayItem("cifs-bc-version-control")]
		public string[] Versions
		{
            get { return this.VersionsField; }
            // Left null, versions is omitted and the default of hash versions 1 and 2 applies.
            // Each entry becomes one cifs-bc-version-control element.
            set { this.VersionsField = value; }
		}

	}

	/// <summary>
	/// Declares no fields, so a modify returns nothing beyond what ApiResult carries.
	/// </summary>
	[XmlRoot("results")]
	public class CifsBranchcacheModifyResult : ApiResult {
	}
}
