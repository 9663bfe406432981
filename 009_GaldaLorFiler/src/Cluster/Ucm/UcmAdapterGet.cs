namespace GaldaLor.Filer.Cluster.Ucm
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///Returns information about a specific UC-Miniport adapter existed on a node.<br>
	///
	///Possible errors: 14901 - Invalid node name %s, 14902 - The adapter does not exist on the node %s.
	///<p>Attributes: non-required, cached, read-only, privileged<p>Can be used as query: False<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("ucm-adapter-get")]
	public class UcmAdapterGet : NaApi<UcmAdapterGetResult>
	{
        
        /// <summary>
        /// Adapter and node names go together. Error 14902 reports an adapter that does not exist
        /// on the named node.
        /// </summary>
        private string AdapterNameField;
        private UcAdapterInfo DesiredAttributesField;
        private string NodeNameField;
		
		/// <summary>
		///The name of the UC-Miniport adapter on the specified node.
		///</summary>
		[XmlElement("adapter-name")]
		public string AdapterName
		{
            get { return this.AdapterNameField; }
            set { this.AdapterNameField = value; }
		}
		
		/// <summary>
		///The input element that specifies the desired attributes.
		///</summary>
		[XmlElement("desired-attributes")]
		public UcAdapterInfo DesiredAttributes
		{
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
		}
		
		/// <summary>
		///The name of the node which the specified UC-Miniport adapter is on.
		///</summary>
		[XmlElement("node-name")]
		public string NodeName
		{
            get { return this.NodeNameField; }
            set { this.NodeNameField = value; }
		}

	}

	/// <summary>
	/// Shares the results root with every reply type here.
	/// </summary>
	[XmlRoot("results")]
	public class UcmAdapterGetResult : ApiResult {
        
        /// <summary>
        /// Null when the reply has no attributes element, which per the doc is the case whenever
        /// the call fails.
        /// </summary>
        private UcAdapterInfo AttributesField;

		/// <summary>
		///Detailed about the UC-Miniport adapter. This element will be returned only if the call succeeded.
		///</summary>
		[XmlElement("attributes")]
		public UcAdapterInfo Attributes
		{
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
		}
	}
}
