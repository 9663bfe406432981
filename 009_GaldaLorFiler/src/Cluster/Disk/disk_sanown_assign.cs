/*
 * Defines the disk-sanown-assign request and its empty results reply for XmlSerializer. The
 * request gathers optional selectors and options: string names and identifiers, nullable flags and
 * nullable counts or ids. Every nullable member has a Specified companion that its setter raises.
 * So a request writes only the strings that are non-null and the value members assigned since
 * construction. The result class adds no members.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Disk {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("disk-sanown-assign")]
	public partial class DiskSanownAssign : GaldaLor.NaApi<DiskSanownAssignResult> {
		/// <summary>
		/// Nullable flag whose output is governed by AllSpecified.
		/// </summary>
		private bool? AllField;
		/// <summary>
		/// Set to true by the All setter even for null, and never cleared here.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllSpecified;
		private bool? AutoField;
		/// <summary>
		/// Raised by the Auto setter on any assignment.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoSpecified;
		private string ChecksumField;
		/// <summary>
		/// String element, left out while null.
		/// </summary>
		private string CopyOwnerFromField;
		private string DiskField;
		/// <summary>
		/// Nullable count whose output is governed by DiskCountSpecified.
		/// </summary>
		private long? DiskCountField;
		/// <summary>
		/// Raised by the DiskCount setter. For example, assigning DiskCount = 4 writes disk-count
		/// with 4.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskCountSpecified;
		/// <summary>
		/// String element; no set of allowed values is enforced in this class.
		/// </summary>
		private string DiskTypeField;
		private bool? ForceField;
		/// <summary>
		/// Companion for Force, raised by its setter whatever value is assigned.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private bool? IsDataPartitionField;
		/// <summary>
		/// Raised by the IsDataPartition setter. Nothing here stops it and IsRootPartitionSpecified
		/// from both being raised.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDataPartitionSpecified;
		private bool? IsRootPartitionField;
		/// <summary>
		/// Companion for IsRootPartition that follows the same rule.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRootPartitionSpecified;
		private string NodeNameField;
		/// <summary>
		/// Owner name as a string; nothing in this class keeps it in step with OwnerId.
		/// </summary>
		private string OwnerField;
		private long? OwnerIdField;
		/// <summary>
		/// Raised by the OwnerId setter on every assignment, null included.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OwnerIdSpecified;
		private long? PoolField;
		/// <summary>
		/// Gates pool output. The Pool setter raises it, and only a direct reset clears it.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PoolSpecified;

		[System.Xml.Serialization.XmlElementAttribute("all")]
		public bool? All {
			get {
				return this.AllField;
			}
			set {
				this.AllField = value;
				this.AllSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("auto")]
		public bool? Auto {
			get {
				return this.AutoField;
			}
			set {
				this.AutoField = value;
				this.AutoSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("checksum")]
		public string Checksum {
			get {
				return this.ChecksumField;
			}
			set {
				this.ChecksumField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("copy-owner-from")]
		public string CopyOwnerFrom {
			get {
				return this.CopyOwnerFromField;
			}
			set {
				this.CopyOwnerFromField = value;
			}
		}



		[System.Xml.Serialization.XmlElementAttribute("disk")]
		public string Disk {
			get {
				return this.DiskField;
			}
			set {
				this.DiskField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("disk-count")]
		public long? DiskCount {
			get {
				return this.DiskCountField;
			}
			set {
				this.DiskCountField = value;
				this.DiskCountSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("disk-type")]
		public string DiskType {
			get {
				return this.DiskTypeField;
			}
			set {
				this.DiskTypeField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("force")]
		public bool? Force {
			get {
				return this.ForceField;
			}
			set {
				this.ForceField = value;
				this.ForceSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("is-data-partition")]
		public bool? IsDataPartition {
			get {
				return this.IsDataPartitionField;
			}
			set {
				this.IsDataPartitionField = value;
				this.IsDataPartitionSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("is-root-partition")]
		public bool? IsRootPartition {
			get {
				return this.IsRootPartitionField;
			}
			set {
				this.IsRootPartitionField = value;
				this.IsRootPartitionSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("node-name")]
		public string NodeName {
			get {
				return this.NodeNameField;
			}
			set {
				this.NodeNameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("owner")]
		public string Owner {
			get {
				return this.OwnerField;
			}
			set {
				this.OwnerField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("owner-id")]
		public long? OwnerId {
			get {
				return this.OwnerIdField;
			}
			set {
				this.OwnerIdField = value;
				this.OwnerIdSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("pool")]
		public long? Pool {
			get {
				return this.PoolField;
			}
			set {
				this.PoolField = value;
				this.PoolSpecified = true;
			}
		}
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DiskSanownAssign() { }
		#endregion
	}

	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class DiskSanownAssignResult : GaldaLor.ApiResult
	{
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DiskSanownAssignResult() { }
		#endregion
	}
}
