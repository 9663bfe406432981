using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.ConfigBackup {
	[XmlRoot("config-backup-info-type")]
	public partial class ConfigBackupInfoType : NaSerializable {
		private Nullable<int> BackupCreationTimeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BackupCreationTimeSpecified;
		private string BackupNameField;
		private Nullable<decimal> BackupSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BackupSizeSpecified;
		private string BackupTypeField;
		private string ClusterNameField;
		private string ClusterUuidField;
		private Nullable<bool> IsAutoField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutoSpecified;
		private string NodeField;
		private string[] NodesInBackupField;
		private string ScheduleField;
		private string VersionField;
		/// <summary>
		///Time when the backup file was created.
		///</summary>
		[XmlElement("backup-creation-time")]
		public Nullable<int> BackupCreationTime {
			get { return this.BackupCreationTimeField; }
			// Each setter that sets a Specified flag does so even when the value assigned is null,
			// so clearing a value leaves its flag true.
			set { this.BackupCreationTimeField = value; BackupCreationTimeSpecified = true; }
		}

		/// <summary>
		///Name of the configuration backup file.
		///</summary>
		[XmlElement("backup-name")]
		public string BackupName {
			get { return this.BackupNameField; }
			set { this.BackupNameField = value; }
		}

		/// <summary>
		///Size of the configuration backup file in kilobytes.
		///</summary>
		[XmlElement("backup-size")]
		public Nullable<decimal> BackupSize {
			get { return this.BackupSizeField; }
			// The size is in kilobytes, not bytes; scale it before comparing with byte counts.
			set { this.BackupSizeField = value; BackupSizeSpecified = true; }
		}

		/// <summary>
		///Type of configuration backup file.
		///Possible values:
		///<ul>
		///<li>"node" - Backup file created using 'system configuration backup create' command.
		///</li>
		///<li>"cluster" - Backup file created using 'system configuration backup create -backup-type cluster' command.
		///</li>
		///<li>"unavailable" - Node is not accessible or is out of quorum.
		///</li>
		///<li>"timeout" - ZAPI Request to fetch the configuration backup file information timed out.
		///</li>
		///<li>"error" - Unable to create the configuration backup file information.
		///</li>
		///</ul>
		///</summary>
		[XmlElement("backup-type")]
		public string BackupType {
			// The values unavailable, timeout and error report a failed lookup rather than a kind
			// of backup file, so treat them as a fetch status.
			get { return this.BackupTypeField; }
			set { this.BackupTypeField = value; }
		}

		/// <summary>
		///Name of the cluster.
		///</summary>
		[XmlElement("cluster-name")]
		public string ClusterName {
			get { return this.ClusterNameField; }
			set { this.ClusterNameField = value; }
		}

		/// <summary>
		///The UUID of the cluster.
		///</summary>
		[XmlElement("cluster-uuid")]
		public string ClusterUuid {
			get { return this.ClusterUuidField; }
			set { this.ClusterUuidField = value; }
		}

		/// <summary>
		///True when the configuration backup file is taken by the
		///system; false when it is taken manually.
		///</summary>
		[XmlElement("is-auto")]
		public Nullable<bool> IsAuto {
			get { return this.IsAutoField; }
			set { this.IsAutoField = value; IsAutoSpecified = true; }
		}

		/// <summary>
		///The UUID of the node.
		///</summary>
		[XmlElement("node")]
		public string Node {
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}

		/// <summary>
		///Nodes that are a part of a cluster backup file.
		///</summary>
		[XmlArrayItem("string")]
		[XmlArray("nodes-in-backup")]
		public string[] NodesInBackup {
			// The list is wrapped in nodes-in-backup with one string element per node. A null
			// array omits the wrapper, and an empty array writes an empty wrapper.
			get { return this.NodesInBackupField; }
			set { this.NodesInBackupField = value; }
		}

		/// <summary>
		///The schedule that was used when the configuration file was created if the file was created automatically.
		///NOTE: If the file was created manually, this field does not indicate the schedule specified by the user.
		///</summary>
		[XmlElement("schedule")]
		public string Schedule {
			get { return this.ScheduleField; }
			set { this.ScheduleField = value; }
		}

		/// <summary>
		///Version of ONTAP on which the configuration backup file was created.
		///</summary>
		[XmlElement("version")]
		public string Version {
			get { return this.VersionField; }
			set { this.VersionField = value; }
		}

		/// <summary>
		/// This parameterless constructor lets XmlSerializer create the type during
		/// deserialization.
		/// </summary>
		public ConfigBackupInfoType() {
		}
	}

} // end namespace
