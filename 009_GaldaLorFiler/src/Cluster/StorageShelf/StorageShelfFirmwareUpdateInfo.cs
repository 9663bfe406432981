namespace GaldaLor.Filer.Cluster.StorageShelf
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///A StorageShelfFirmwareUpdateInfo is a container used to hold information about the status of automatic disk firmware updates, as seen from a specified node in the cluster.
	///</summary>
	[XmlRoot("storage-shelf-firmware-update-info")]
	public partial class StorageShelfFirmwareUpdateInfo : NaSerializable
	{
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InProgressCountSpecified;
        
        private long? InProgressCountField;
        private string NodeField;
        private string UpdateStatusField;
        /// <summary>
		///The number of ongoing firmware updates on storage shelves this node covers, or were recently completed. The count is reported only on a successful execution (the element "update-status" is "in-progress" or "complete").
		///</summary>
		[XmlElement("in-progress-count")]
		public long? InProgressCount
		{
            get { return this.InProgressCountField; }
            // Reported only when UpdateStatus is in-progress or complete. In other states it may
            // be absent and then stays null.
            set { this.InProgressCountField = value; this.InProgressCountSpecified = true;}
		}
		
		/// <summary>
		///Name of the node for which the shelf firmware status is requested.
		///</summary>
		[XmlElement("node")]
		public string Node
		{
            get { return this.NodeField; }
            set { this.NodeField = value; }
		}
		
		/// <summary>
		///The automatic disk firmware update status for this storage shelf. The value 'in-progress' is returned when the node is working to update one or more disks to new firmware versions. The status 'complete' is returned after the update has finished, or did not happen because disks already have the highest firmware version available. The status 'failed' is returned if the update found problems that cannot be recovered, such as a shelf with disks from multiple families, or the node is not responding. The status 'unknown' is returned if the node is currently not certain of the shelf state.
		///</summary>
		[XmlElement("update-status")]
		public string UpdateStatus
		{
            // Free text rather than an enum. The statuses are in-progress, complete, failed and
            // unknown.
            get { return this.UpdateStatusField; }
            set { this.UpdateStatusField = value; }
		}
	}

}
