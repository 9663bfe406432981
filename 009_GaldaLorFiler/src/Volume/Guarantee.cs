/*
 * Holds a single type string read from or written to a guarantee element.
 */
namespace GaldaLor.Filer.Volume {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("guarantee")]
	public partial class Guarantee : NaSerializable {
		private string TypeField;
		[XmlElement("type")]
		public string Type {
			get { return TypeField; }
			set { TypeField = value; }
		}
	}
}
