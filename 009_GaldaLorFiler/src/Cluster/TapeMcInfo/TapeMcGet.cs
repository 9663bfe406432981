namespace GaldaLor.Filer.Cluster.TapeMcInfo
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///Gets the attributes of the requested medium changer device.<br>
	///
	///Possible error: 7816 - Medium changer "%s" on node "%s" not found
	///<p>Attributes: non-required, cached, read-only, privileged<p>Can be used as query: False<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("tape-mc-get")]
	public class TapeMcGet : NaApi<TapeMcGetResult>
	{
        
        private TapeMcInfo DesiredAttributesField;
        /// <summary>
        /// Identified by device id plus node name. Error 7816 reports a changer not found on that
        /// node.
        /// </summary>
        private string DeviceIdField;
        private string NodeNameField;
		
		/// <summary>
		///The input element that contains the desired attributes.
		///</summary>
		[XmlElement("desired-attributes")]
		public TapeMcInfo DesiredAttributes
		{
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
		}
		
		/// <summary>
		///The medium changer device identifier.
		///</summary>
		[XmlElement("device-id")]
		public string DeviceId
		{
            get { return this.DeviceIdField; }
            set { this.DeviceIdField = value; }
		}
		
		/// <summary>
		///The node name.
		///</summary>
		[XmlElement("node-name")]
		public string NodeName
		{
            get { return this.NodeNameField; }
            set { this.NodeNameField = value; }
		}

	}

	[XmlRoot("results")]
	public class TapeMcGetResult : ApiResult {
        
        /// <summary>
        /// Left null when the reply lacks attributes, which happens whenever the call did not
        /// succeed.
        /// </summary>
        private TapeMcInfo AttributesField;

		/// <summary>
		///The output element that contains the attributes of the medium changer. This element will be returned only if the call succeeded.
		///</summary>
		[XmlElement("attributes")]
		public TapeMcInfo Attributes
		{
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
		}
	}
}
