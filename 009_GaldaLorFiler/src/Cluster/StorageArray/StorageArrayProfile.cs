using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageArray
{
	/// <summary>
	/// This element gives basic information about a storage array.
	/// </summary>
	[XmlRoot("storage-array-profile")]
	public partial class StorageArrayProfile : NaSerializable
	{
		private string AffinityField;
		private Nullable<decimal> ArrayIdField;
		private Filer.Cluster.StorageArray.StorageArrayErrorInfo[] ErrorsField;
		private string FirmwareField;
		private Nullable<bool> IsUpgradePendingField;
		private Nullable<int> LunQueueDepthField;
		private Nullable<int> MaxQueueDepthField;
		private string ModelField;
		private string NameField;
		private string NetworkAddressField;
		private string OptimizationPolicyField;
		private string OptionsField;
		private string PortFailoverTypeField;
		private string PrefixField;
		private string SerialNumberField;
		private string VendorField;
		/// <summary>
		/// This is an internal storage system flag.
		/// When set, it indicates that this array
		/// displays a preference for use with particular LUNs.
		/// </summary>
		[XmlElement(@"affinity")]
		public string Affinity
		{
			get { return this.AffinityField; }
			set { this.AffinityField = value; }
		}

		/// <summary>
		/// This is an internal storage system identifier.
		/// </summary>
		[XmlElement(@"array-id")]
		public Nullable<decimal> ArrayId
		{
			// Treat this as an opaque identifier; its numeric type does not make arithmetic on it
			// meaningful.
			get { return this.ArrayIdField; }
			set { this.ArrayIdField = value; }
		}

		/// <summary>
		/// Errors encountered on the storagearray.
		/// </summary>
		[XmlArray(@"errors"), XmlArrayItem(@"storage-array-error-info")]
		public Filer.Cluster.StorageArray.StorageArrayErrorInfo[] Errors
		{
			// Items are StorageArrayErrorInfo under an errors wrapper; a null array leaves out the
			// wrapper.
			get { return this.ErrorsField; }
			set { this.ErrorsField = value; }
		}

		/// <summary>
		/// Firmware on the storagearray.
		/// </summary>
		[XmlElement(@"firmware")]
		public string Firmware
		{
			get { return this.FirmwareField; }
			set { this.FirmwareField = value; }
		}

		/// <summary>
		/// True if an upgrade is pending on the storagearray.
		/// </summary>
		[XmlElement(@"is-upgrade-pending")]
		public Nullable<bool> IsUpgradePending
		{
			// Null means the element was absent, not that no upgrade is pending.
			get { return this.IsUpgradePendingField; }
			set { this.IsUpgradePendingField = value; }
		}

		/// <summary>
		/// The maximum number of commands per LUN that can be
		/// sent to this array through the target port at any
		/// one time.
		/// </summary>
		[XmlElement(@"lun-queue-depth")]
		public Nullable<int> LunQueueDepth
		{
			// Per-LUN counterpart of MaxQueueDepth: with a depth of 8, four busy LUNs can have up
			// to 32 commands outstanding, still capped by MaxQueueDepth.
			get { return this.LunQueueDepthField; }
			set { this.LunQueueDepthField = value; }
		}

		/// <summary>
		/// The maximum number of commands that can be
		/// sent to this array through the target port at any
		/// one time.
		/// </summary>
		[XmlElement(@"max-queue-depth")]
		public Nullable<int> MaxQueueDepth
		{
			get { return this.MaxQueueDepthField; }
			set { this.MaxQueueDepthField = value; }
		}

		/// <summary>
		/// This element gives the model for a given storageadapter array.
		/// </summary>
		[XmlElement(@"model")]
		public string Model
		{
			get { return this.ModelField; }
			set { this.ModelField = value; }
		}

		/// <summary>
		/// Name of a storageadapter array at this node.
		/// <br />
		/// Name can be a nickname of "O" for Off or the WWPN.
		/// 
		/// </summary>
		[XmlElement(@"name")]
		public string Name
		{
			// Either the nickname "O" for Off or a WWPN, so check for both forms before parsing it
			// as a WWPN.
			get { return this.NameField; }
			set { this.NameField = value; }
		}

		/// <summary>
		/// This is an internal storage system identifier for
		/// the network address to a storage system.
		/// </summary>
		[XmlElement(@"network-address")]
		public string NetworkAddress
		{
			get { return this.NetworkAddressField; }
			set { this.NetworkAddressField = value; }
		}

		/// <summary>
		/// This element gives the optimization policy for a given storageadapter array.
		/// </summary>
		[XmlElement(@"optimization-policy")]
		public string OptimizationPolicy
		{
			get { return this.OptimizationPolicyField; }
			set { this.OptimizationPolicyField = value; }
		}

		/// <summary>
		/// Flags resident only in memory. When set,
		/// they indicate that the storage array is being
		/// probed for attachment.
		/// </summary>
		[XmlElement(@"options")]
		public string Options
		{
			// Mirrors flags kept only in memory, so a value seen here may not persist.
			get { return this.OptionsField; }
			set { this.OptionsField = value; }
		}

		/// <summary>
		/// Port failover type of the storage array.
		/// </summary>
		[XmlElement(@"port-failover-type")]
		public string PortFailoverType
		{
			get { return this.PortFailoverTypeField; }
			set { this.PortFailoverTypeField = value; }
		}

		/// <summary>
		/// An arbitrary label the administrator creates for the array.
		/// </summary>
		[XmlElement(@"prefix")]
		public string Prefix
		{
			// An administrator-chosen label, so expect any text; it is not taken from Vendor or
			// Model.
			get { return this.PrefixField; }
			set { this.PrefixField = value; }
		}

		/// <summary>
		/// Serial Number of the array.
		/// </summary>
		[XmlElement(@"serial-number")]
		public string SerialNumber
		{
			get { return this.SerialNumberField; }
			set { this.SerialNumberField = value; }
		}

		/// <summary>
		/// The vendor of the storage array.
		/// </summary>
		[XmlElement(@"vendor")]
		public string Vendor
		{
			get { return this.VendorField; }
			set { this.VendorField = value; }
		}
	}
}
