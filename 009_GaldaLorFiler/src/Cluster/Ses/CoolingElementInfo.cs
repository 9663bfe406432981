/*
 * Status record for one cooling element: an error flag, a not-installed flag, the element's number
 * and its rpm, as read from or written to XML.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ses {
	[XmlRoot("cooling-element-info")]
	public partial class CoolingElementInfo : NaSerializable {
		private bool? CoolingElementIsErrorField;
		/// <summary>
		/// Each Specified flag pairs with a nullable backing field. The deserializer assigns
		/// through the setter, so an element that is present in a reply also marks itself as
		/// specified.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CoolingElementIsErrorSpecified;
		private bool? CoolingElementIsNotInstalledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CoolingElementIsNotInstalledSpecified;
		private int? RpmField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpmSpecified;
		[XmlElement("cooling-element-is-error")]
		public bool? CoolingElementIsError {
			get { return CoolingElementIsErrorField; }
			set { CoolingElementIsErrorField = value; CoolingElementIsErrorSpecified = true; }
		}
		[XmlElement("cooling-element-is-not-installed")]
		public bool? CoolingElementIsNotInstalled {
			get { return CoolingElementIsNotInstalledField; }
			set { CoolingElementIsNotInstalledField = value; CoolingElementIsNotInstalledSpecified = true; }
		}
		/// <summary>
		/// Unlike Rpm, this has no Specified flag. After a read, null is the only sign that the
		/// element was absent.
		/// </summary>
		[XmlElement("cooling-element-number")]
		public int? CoolingElementNumber { get; set; }
		[XmlElement("rpm")]
		public int? Rpm {
			get { return RpmField; }
			set { RpmField = value; RpmSpecified = true; }
		}
	}
}
