namespace GaldaLor.Filer.Cluster.StorageInitiator
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///Returns information about all the available paths on the specified storage initiator. Namely: storage-initiator-path-info.<br>
	///
	///Possible error: 14250 - Invalid initiator name.
	///<p>Attributes: non-required, cached, read-only, privileged<p>Can be used as query: False<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("storage-initiator-path-list-info")]
	public class StorageInitiatorPathListInfo : NaApi<StorageInitiatorPathListInfoResult>
	{
        
        /// <summary>
        /// Despite the element name node, this names the storage initiator. Left null, paths for
        /// all initiators come back.
        /// </summary>
        private string NodeField;
		
		/// <summary>
		///Specifies storage initiator name for which the information needs to be retrieved. The default is all storage initiators.
		///</summary>
		[XmlElement("node")]
		public string Node
		{
            get { return this.NodeField; }
            set { this.NodeField = value; }
		}

	}

	[XmlRoot("results")]
	public class StorageInitiatorPathListInfoResult : ApiResult {
        
        private StorageInitiatorPathInfo[] PathInfoField;

		/// <summary>
		///List of the paths on the initiator specified.
		///</summary>
		[XmlArray("path-info")]
        [XmlArrayItem("storage-initiator-path-info")]
		public StorageInitiatorPathInfo[] PathInfo
		{
            // Null when the reply has no path-info element. An empty path-info wrapper gives an
            // empty array instead.
            get { return this.PathInfoField; }
            set { this.PathInfoField = value; }
		}
	}
}
