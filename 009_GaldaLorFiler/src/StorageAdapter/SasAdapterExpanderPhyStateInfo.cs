/*
 * Ties one adapter-phy number to a list of expander phy states. Each state is serialized as an
 * expander-phy-state-info element inside expander-phy-states.
 */
namespace GaldaLor.Filer.StorageAdapter {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("sas-adapter-expander-phy-state-info")]
	public partial class SasAdapterExpanderPhyStateInfo : NaSerializable {
		/// <summary>
		/// Nullable, so a missing adapter-phy element reads back as null instead of 0.
		/// </summary>
		private Nullable<int> AdapterPhyField;
		private ExpanderPhyStateInfo[] ExpanderPhyStatesField;
		[XmlElement("adapter-phy")]
		public Nullable<int> AdapterPhy {
			get { return AdapterPhyField; }
			set { AdapterPhyField = value; }
		}

		[XmlArray("expander-phy-states")]
		[XmlArrayItem("expander-phy-state-info")]
		public ExpanderPhyStateInfo[] ExpanderPhyStates {
			get { return ExpanderPhyStatesField; }
			set { ExpanderPhyStatesField = value; }
		}
	}
}
