namespace GaldaLor.Filer.Cluster.System
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///This API removes an image package from the software repository.<br>
	///
	///Possible errors: 18561 - Image update package is not valid, 18563 - Package %s not found, 18564 - Default packages cannot be deleted, 18565 - Package %s is being used by a software update, hence cannot be deleted at this time, 18566 - A software update is currently running on one or more nodes in the cluster.  At any one instant this command can be run only on at most two nodes and only from different high availability groups., 18573 - Package %s contains firmware. Software packages that contain firmware can only be deleted from the boot menu after the first reboot of the cluster., 18576 - Software Image Management is not supported on single-node or switchless cluster systems, 18577 - A software update is currently running on one or more nodes in the cluster.
	///<p>Attributes: non-required, cached, write-once<p>Can be used as query: True<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("system-image-package-delete")]
	public class SystemImagePackageDelete : NaApi<SystemImagePackageDeleteResult>
	{
        
        /// <summary>
        /// Optional. When null the element is omitted. When set, the package is removed only from
        /// that node's local repository.
        /// </summary>
        private string NodeField;
        /// <summary>
        /// Required: the one element the delete cannot do without.
        /// </summary>
        private string PackageField;
		
		/// <summary>
		///This is an optional parameter. If it is specified the package will be deleted from the local repository of the node. In this case the force argument will not be protected for deleting images of the partner node.
		///</summary>
		[XmlElement("node")]
		public string Node
		{
            get { return this.NodeField; }
            set { this.NodeField = value; }
		}
		
		/// <summary>
		///This is minimum required input.The package that needs to be deleted from the software repository.
		///</summary>
		[XmlElement("package")]
		public string Package
		{
            get { return this.PackageField; }
            set { this.PackageField = value; }
		}

	}

	/// <summary>
	/// Declares no fields, so the reply reports nothing beyond what ApiResult carries.
	/// </summary>
	[XmlRoot("results")]
	public class SystemImagePackageDeleteResult : ApiResult {
	}
}
