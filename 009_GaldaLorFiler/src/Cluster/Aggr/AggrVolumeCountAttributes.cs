/*
 * Carries a set of optional volume counts for an aggregate as the aggr-volume-count-attributes
 * element, each count held in a nullable int. Four of the five counts are paired with a public
 * flag that their setter raises, and the serializer writes those elements only while the flag is
 * true. FlexvolCount has no flag and is handled by its value alone.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Aggr {
	[XmlRoot("aggr-volume-count-attributes")]
	public partial class AggrVolumeCountAttributes : NaSerializable {
		/// <summary>
		/// No Specified flag goes with this count, so assigning it changes nothing but the stored
		/// value.
		/// </summary>
		private int? FlexvolCountField;
		private int? FlexvolCountCollectiveField;
		/// <summary>
		/// XmlIgnore keeps this flag out of the XML; it only tells the serializer whether to write
		/// flexvol-count-collective.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FlexvolCountCollectiveSpecified;
		private int? FlexvolCountNotOnlineField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FlexvolCountNotOnlineSpecified;
		private int? FlexvolCountQuiescedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FlexvolCountQuiescedSpecified;
		private int? FlexvolCountStripedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FlexvolCountStripedSpecified;

		[XmlElement("flexvol-count")]
		public int? FlexvolCount {
			get { return this.FlexvolCountField; } 
			set { this.FlexvolCountField = value; }
		}

		[XmlElement("flexvol-count-collective")]
		public int? FlexvolCountCollective {
			get { return this.FlexvolCountCollectiveField; } 
			set { 
				this.FlexvolCountCollectiveField = value; 
				this.FlexvolCountCollectiveSpecified = true;
			} 
		}

		[XmlElement("flexvol-count-not-online")]
		public int? FlexvolCountNotOnline {
			get { return this.FlexvolCountNotOnlineField; } 
			set { 
				this.FlexvolCountNotOnlineField = value; 
				this.FlexvolCountNotOnlineSpecified = true;
			} 
		}

		[XmlElement("flexvol-count-quiesced")]
		public int? FlexvolCountQuiesced {
			get { return this.FlexvolCountQuiescedField; } 
			set { 
				this.FlexvolCountQuiescedField = value; 
				this.FlexvolCountQuiescedSpecified = true;
			} 
		}

		[XmlElement("flexvol-count-striped")]
		public int? FlexvolCountStriped {
			get { return this.FlexvolCountStripedField; } 
			set { 
				this.FlexvolCountStripedField = value; 
				this.FlexvolCountStripedSpecified = true;
			} 
		}
	}

}
