using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageSwitch
{
	/// <summary>
	/// The status of a vSAN on a storage switch
	/// </summary>
	[XmlRoot("storage-switch-vsan-info")]
	public partial class StorageSwitchVsanInfo : NaSerializable
	{
		private Nullable<long> IndexField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IndexSpecified;
		private Nullable<bool> IsIodSetField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIodSetSpecified;
		private string LoadBalancingTypeField;
		private string NameField;
		private string OperationalStatusField;
		/// <summary>
		/// vSAN index number
		/// </summary>
		[XmlElement(@"index")]
		public Nullable<long> Index
		{
			// Assigning, even null, sets IndexSpecified true; the setter never clears it.
			get { return this.IndexField; }
			set { this.IndexField = value; this.IndexSpecified = true; }
		}

		/// <summary>
		/// Whether this is an isolated disk pool (IOD) vSAN
		/// </summary>
		[XmlElement(@"is-iod-set")]
		public Nullable<bool> IsIodSet
		{
			// Same rule: any assignment sets IsIodSetSpecified true.
			get { return this.IsIodSetField; }
			set { this.IsIodSetField = value; this.IsIodSetSpecified = true; }
		}

		/// <summary>
		/// Load balancing type of this vSAN
		/// </summary>
		[XmlElement(@"load-balancing-type")]
		public string LoadBalancingType
		{
			// Plain string with no fixed set of values here, like OperationalStatus below.
			get { return this.LoadBalancingTypeField; }
			set { this.LoadBalancingTypeField = value; }
		}

		/// <summary>
		/// vSAN name
		/// </summary>
		[XmlElement(@"name")]
		public string Name
		{
			get { return this.NameField; }
			set { this.NameField = value; }
		}

		/// <summary>
		/// Operational status of this vSAN
		/// </summary>
		[XmlElement(@"operational-status")]
		public string OperationalStatus
		{
			get { return this.OperationalStatusField; }
			set { this.OperationalStatusField = value; }
		}
	}
}
