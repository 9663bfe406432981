/*
 * Request and reply types for three storage-array calls. storage-array-port-modify and
 * storage-array-modify return empty result classes, while storage-array-list-info returns an array
 * of StorageArrayProfile entries. Each request takes its root element name from the call and is
 * tied to its result class through the NaApi type argument. Nullable numbers and booleans have an
 * XmlIgnore'd Specified flag that the setter raises, and strings are omitted when null.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageArray
{
	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("storage-array-port-modify")]
	public partial class StorageArrayPortModify : GaldaLor.NaApi<GaldaLor.Filer.Cluster.StorageArray.StorageArrayPortModifyResult> {		
		/// <summary>
		/// ArrayName, Wwnn and Wwpn are plain strings whose format is not checked here, and null
		/// leaves each one out of the request.
		/// </summary>
		private string ArrayNameField;
		private global::System.Nullable< global::System.Int64 > MaxQueueDepthField;
		/// <summary>
		/// The MaxQueueDepth setter sets this to true, even when null is assigned. XmlSerializer
		/// writes max-queue-depth only while this flag is true.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxQueueDepthSpecified;
		private string UtilizationPolicyField;
		private string WwnnField;
		private string WwpnField;
		/// <summary>
		/// storage-array-port-modify / array-name
		/// </summary>
		[XmlElement("array-name")]
		public string ArrayName
		{
			get { return this.ArrayNameField;  }
			set { this.ArrayNameField = value; }
		}

		/// <summary>
		/// storage-array-port-modify / max-queue-depth
		/// </summary>
		[XmlElement("max-queue-depth")]
		public global::System.Nullable< global::System.Int64 > MaxQueueDepth
		{
			get { return this.MaxQueueDepthField;  }
			// Example: MaxQueueDepth = 32 stores 32 and raises the flag, so the request gains
			// max-queue-depth with 32. A request that is never given a value omits the element.
			set { this.MaxQueueDepthField = value; this.MaxQueueDepthSpecified = true; }
		}

		/// <summary>
		/// storage-array-port-modify / utilization-policy
		/// </summary>
		[XmlElement("utilization-policy")]
		public string UtilizationPolicy
		{
			get { return this.UtilizationPolicyField;  }
			set { this.UtilizationPolicyField = value; }
		}

		/// <summary>
		/// storage-array-port-modify / wwnn
		/// </summary>
		[XmlElement("wwnn")]
		public string Wwnn
		{
			get { return this.WwnnField;  }
			set { this.WwnnField = value; }
		}

		/// <summary>
		/// storage-array-port-modify / wwpn
		/// </summary>
		[XmlElement("wwpn")]
		public string Wwpn
		{
			get { return this.WwpnField;  }
			set { this.WwpnField = value; }
		}
	}

	/// <summary>
	/// Result element for a call to method storage-array-port-modify
	/// </summary>
	[XmlRoot("results")]
	public class StorageArrayPortModifyResult : GaldaLor.ApiResult {	}

	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("storage-array-modify")]
	public partial class StorageArrayModify : GaldaLor.NaApi<GaldaLor.Filer.Cluster.StorageArray.StorageArrayModifyResult> {		
		/// <summary>
		/// Of the eight members, IsUpgradePending, LunQueueDepth and MaxQueueDepth carry Specified
		/// flags. ArrayName, Model, Options, Prefix and Vendor are strings omitted when null.
		/// </summary>
		private string ArrayNameField;
		private global::System.Nullable< global::System.Boolean > IsUpgradePendingField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUpgradePendingSpecified;
		private global::System.Nullable< global::System.Int64 > LunQueueDepthField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunQueueDepthSpecified;
		private global::System.Nullable< global::System.Int64 > MaxQueueDepthField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxQueueDepthSpecified;
		private string ModelField;
		private string OptionsField;
		private string PrefixField;
		private string VendorField;
		/// <summary>
		/// storage-array-modify / array-name
		/// </summary>
		[XmlElement("array-name")]
		public string ArrayName
		{
			get { return this.ArrayNameField;  }
			set { this.ArrayNameField = value; }
		}

		/// <summary>
		/// storage-array-modify / is-upgrade-pending
		/// </summary>
		[XmlElement("is-upgrade-pending")]
		public global::System.Nullable< global::System.Boolean > IsUpgradePending
		{
			get { return this.IsUpgradePendingField;  }
			// Once assigned, a false value is still written, because the flag, not the value,
			// decides whether the element appears.
			set { this.IsUpgradePendingField = value; this.IsUpgradePendingSpecified = true; }
		}

		/// <summary>
		/// storage-array-modify / lun-queue-depth
		/// </summary>
		[XmlElement("lun-queue-depth")]
		public global::System.Nullable< global::System.Int64 > LunQueueDepth
		{
			get { return this.LunQueueDepthField;  }
			// LunQueueDepth and MaxQueueDepth are independent; setting one does not change the
			// other's flag.
			set { this.LunQueueDepthField = value; this.LunQueueDepthSpecified = true; }
		}

		/// <summary>
		/// storage-array-modify / max-queue-depth
		/// </summary>
		[XmlElement("max-queue-depth")]
		public global::System.Nullable< global::System.Int64 > MaxQueueDepth
		{
			get { return this.MaxQueueDepthField;  }
			set { this.MaxQueueDepthField = value; this.MaxQueueDepthSpecified = true; }
		}

		/// <summary>
		/// storage-array-modify / model
		/// </summary>
		[XmlElement("model")]
		public string Model
		{
			get { return this.ModelField;  }
			set { this.ModelField = value; }
		}

		/// <summary>
		/// storage-array-modify / options
		/// </summary>
		[XmlElement("options")]
		public string Options
		{
			get { return this.OptionsField;  }
			set { this.OptionsField = value; }
		}

		/// <summary>
		/// storage-array-modify / prefix
		/// </summary>
		[XmlElement("prefix")]
		public string Prefix
		{
			get { return this.PrefixField;  }
			set { this.PrefixField = value; }
		}

		/// <summary>
		/// storage-array-modify / vendor
		/// </summary>
		[XmlElement("vendor")]
		public string Vendor
		{
			get { return this.VendorField;  }
			set { this.VendorField = value; }
		}
	}

	/// <summary>
	/// Result element for a call to method storage-array-modify
	/// </summary>
	[XmlRoot("results")]
	public class StorageArrayModifyResult : GaldaLor.ApiResult {	}

	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("storage-array-list-info")]
	public partial class StorageArrayListInfo : GaldaLor.NaApi<GaldaLor.Filer.Cluster.StorageArray.StorageArrayListInfoResult> {		
		/// <summary>
		/// ArrayName is the only input; when it is null the request is sent with no array-name
		/// element.
		/// </summary>
		private string ArrayNameField;
		/// <summary>
		/// storage-array-list-info / array-name
		/// </summary>
		[XmlElement("array-name")]
		public string ArrayName
		{
			get { return this.ArrayNameField;  }
			set { this.ArrayNameField = value; }
		}
	}

	/// <summary>
	/// Result element for a call to method storage-array-list-info
	/// </summary>
	[XmlRoot("results")]
	public partial class StorageArrayListInfoResult : GaldaLor.ApiResult {
		/// <summary>
		/// Filled from array-profiles, with one StorageArrayProfile per storage-array-profile
		/// child. It stays null when the wrapper element is absent.
		/// </summary>
		private GaldaLor.Filer.Cluster.StorageArray.StorageArrayProfile[] ArrayProfilesField;
		/// <summary>
		/// results / array-profiles
		/// </summary>
		[XmlArray("array-profiles")]
		[XmlArrayItem("storage-array-profile")]
		public GaldaLor.Filer.Cluster.StorageArray.StorageArrayProfile[] ArrayProfiles
		{
			// This can return null, so callers need to check it before iterating.
			get { return this.ArrayProfilesField;  }
			set { this.ArrayProfilesField = value;}
		}

	}


}
