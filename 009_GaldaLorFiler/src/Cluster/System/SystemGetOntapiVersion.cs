namespace GaldaLor.Filer.Cluster.System
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///Returns Data ONTAP API (ONTAPI) version for the major and minor release values numbers of each node in a cluster. This API is deprecated in Data ONTAP 8 operating in cluster-Mode. Use ONTAPI system-get-version API.<br>
	///
	///No possible documented error found.
	///<p>Attributes: non-required, cached, read-only, privileged<p>Can be used as query: False<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("system-get-ontapi-version")]
	public class SystemGetOntapiVersion : NaApi<SystemGetOntapiVersionResult>
	{
	}

	[XmlRoot("results")]
	public class SystemGetOntapiVersionResult : ApiResult {
        
        /// <summary>
        /// Major and minor form one version. Compare them as a pair, not as a decimal: version 1.3
        /// is lower than 1.21 even though 1.3 is larger as a number.
        /// </summary>
        private long? MajorVersionField;
        private long? MinorVersionField;
        private NodeOntapiDetailInfo[] NodeOntapiDetailsField;

		/// <summary>
		///Major version of the ONTAPI revision.
		///</summary>
		[XmlElement("major-version")]
		public long? MajorVersion
		{
            get { return this.MajorVersionField; }
            set { this.MajorVersionField = value; }
		}
		
		/// <summary>
		///Minor version of the ONTAPI revision.
		///</summary>
		[XmlElement("minor-version")]
		public long? MinorVersion
		{
            get { return this.MinorVersionField; }
            set { this.MinorVersionField = value; }
		}
		
		/// <summary>
		///ONTAPI version details of each node in the cluster.
		///</summary>
		[XmlArray("node-ontapi-details")]
		[XmlArrayItem("node-ontapi-detail-info")]
		public NodeOntapiDetailInfo[] NodeOntapiDetails
		{
            // A reply without node-ontapi-details leaves this null rather than an empty array.
            get { return this.NodeOntapiDetailsField; }
            set { this.NodeOntapiDetailsField = value; }
		}
	}
}
