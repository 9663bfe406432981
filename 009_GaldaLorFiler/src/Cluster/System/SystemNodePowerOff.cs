namespace GaldaLor.Filer.Cluster.System
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///At cluster scope, it may be used to power off the storage controller from the cluster. <br>
	///
	///Possible errors: 46600 - Cannot shutdown the node because the partner node %s is already in takeover mode and %s..
	///<p>Attributes: non-required, cached, write-once<p>Can be used as query: True<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("system-node-power-off")]
	public class SystemNodePowerOff : NaApi<SystemNodePowerOffResult>
	{
        
        /// <summary>
        /// The only request element. There is no confirmation or force field, so the node named
        /// here is the one acted on.
        /// </summary>
        private string NodeField;
		
		/// <summary>
		///Storage controller on which the power off operation is to be performed.
		///</summary>
		[XmlElement("node")]
		public string Node
		{
            get { return this.NodeField; }
            set { this.NodeField = value; }
		}

	}

	/// <summary>
	/// Declares no fields, so the reply reports nothing beyond what ApiResult carries.
	/// </summary>
	[XmlRoot("results")]
	public class SystemNodePowerOffResult : ApiResult {
	}
}
