using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageAdapter
{
	/// <summary>
	/// Expander phy state.
	/// </summary>
	[XmlRoot("expander-phy-state-info")]
	public partial class ExpanderPhyStateInfo : NaSerializable
	{
		private Nullable<int> ExpanderPhyField;
		private string ExpanderPhyAttachedDeviceTypeField;
		private string ExpanderPhyStateField;
		private string ExpanderPhyWwnField;
		/// <summary>
		/// Expander phy number (0-127).
		/// </summary>
		[XmlElement(@"expander-phy")]
		public Nullable<int> ExpanderPhy
		{
			// The range 0 to 127 allows 128 phys per expander; null means the element was absent.
			get { return this.ExpanderPhyField; }
			set { this.ExpanderPhyField = value; }
		}

		/// <summary>
		/// Attached device type for the expander phy.
		/// </summary>
		[XmlElement(@"expander-phy-attached-device-type")]
		public string ExpanderPhyAttachedDeviceType
		{
			// Plain string; the possible device types are not constrained here.
			get { return this.ExpanderPhyAttachedDeviceTypeField; }
			set { this.ExpanderPhyAttachedDeviceTypeField = value; }
		}

		/// <summary>
		/// Expander phy state for device (enabled,disable,reset).
		/// </summary>
		[XmlElement(@"expander-phy-state")]
		public string ExpanderPhyState
		{
			get { return this.ExpanderPhyStateField; }
			set { this.ExpanderPhyStateField = value; }
		}

		/// <summary>
		/// Expander world wide name.
		/// </summary>
		[XmlElement(@"expander-phy-wwn")]
		public string ExpanderPhyWwn
		{
			get { return this.ExpanderPhyWwnField; }
			set { this.ExpanderPhyWwnField = value; }
		}
	}
}
