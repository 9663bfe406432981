namespace GaldaLor.Filer.Cluster.System
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///This API reports the progress of the updates that a "system image update" command runs on each node in the cluster.<br>
	///
	///Possible errors: 18561 - Image update package is not valid, 18562 - Unable to write a package to the software repository directory. Please contact technical support for assistance, 18563 - Package %s not found, 18566 - A software update is currently running on one or more nodes in the cluster.  At any one instant this command can be run only on at most two nodes and only from different high availability groups., 18567 - Could not get a valid URL for the specified package, 18576 - Software Image Management is not supported on single-node or switchless cluster systems, 18577 - A software update is currently running on one or more nodes in the cluster., 18579 - Software update is unavailable for node %s , 18581 - The local software repository has the maximum number of software images already. All software images from the download URL are already in the local software repository.
	///<p>Attributes: non-required, cached, read-only, privileged<p>Can be used as query: False<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("system-image-update-progress-get")]
	public class SystemImageUpdateProgressGet : NaApi<SystemImageUpdateProgressGetResult>
	{
        
        /// <summary>
        /// Optional. Left null, node is not sent and the progress report covers every node.
        /// </summary>
        private string NodeField;
		
		/// <summary>
		///This optional parameter if it is used will make the software update progress apply to only the node specified.
		///</summary>
		[XmlElement("node")]
		public string Node
		{
            get { return this.NodeField; }
            set { this.NodeField = value; }
		}

	}

	[XmlRoot("results")]
	public class SystemImageUpdateProgressGetResult : ApiResult {
        
        /// <summary>
        /// All five fields are plain strings with no enum. Status checks are therefore string
        /// comparisons, and a value the caller does not expect passes through unchanged.
        /// </summary>
        private string ExitMessageField;
        private string ExitStatusField;
        private string LastMessageField;
        private string PhaseField;
        private string RunStatusField;

		/// <summary>
		///This element indicates the description of exit status of update.
		///</summary>
		[XmlElement("exit-message")]
		public string ExitMessage
		{
            get { return this.ExitMessageField; }
            set { this.ExitMessageField = value; }
		}
		
		/// <summary>
		///The status of the image update on the node, regardless of whether it applies to a single node or to the entire cluster.
		///</summary>
		[XmlElement("exit-status")]
		public string ExitStatus
		{
            get { return this.ExitStatusField; }
            set { this.ExitStatusField = value; }
		}
		
		/// <summary>
		///The last log message indicating the last update state
		///</summary>
		[XmlElement("last-message")]
		public string LastMessage
		{
            get { return this.LastMessageField; }
            set { this.LastMessageField = value; }
		}
		
		/// <summary>
		///This indicates the status of the download stage of the software update.
		///</summary>
		[XmlElement("phase")]
		public string Phase
		{
            // Covers the download stage only. RunStatus carries the overall state of the update.
            get { return this.PhaseField; }
            set { this.PhaseField = value; }
		}
		
		/// <summary>
		///This indicates the overall status of the the software update operation.
		///</summary>
		[XmlElement("run-status")]
		public string RunStatus
		{
            get { return this.RunStatusField; }
            set { this.RunStatusField = value; }
		}
	}
}
