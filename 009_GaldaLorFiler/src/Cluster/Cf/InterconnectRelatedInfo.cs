/*
 * Data holder that XmlSerializer maps to and from an interconnect-related-info element, with two
 * strings and a nullable flag.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cf {
	[XmlRoot("interconnect-related-info")]
	public partial class InterconnectRelatedInfo : NaSerializable {
		private string InterconnectLinksField;
		private string InterconnectTypeField;
		private Nullable<bool> IsInterconnectUpField;
		/// <summary>
		/// Under XmlSerializer's Specified convention, false keeps is-interconnect-up out of the
		/// written XML.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInterconnectUpSpecified;
		[XmlElement("interconnect-links")]
		public string InterconnectLinks {
			get { return this.InterconnectLinksField; }
			set { this.InterconnectLinksField = value; }
		}

		[XmlElement("interconnect-type")]
		public string InterconnectType {
			get { return this.InterconnectTypeField; }
			set { this.InterconnectTypeField = value; }
		}

		[XmlElement("is-interconnect-up")]
		public Nullable<bool> IsInterconnectUp {
			get { return this.IsInterconnectUpField; }
			// Any assignment, null included, flips the flag to true; clear it afterwards to omit
			// the element.
			set { this.IsInterconnectUpField = value; IsInterconnectUpSpecified = true; }
		}

		public InterconnectRelatedInfo() {
		}
	}

} // end namespace
