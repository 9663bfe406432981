/*
 * A plain data record for XmlSerializer: its six string properties here each map to a like-named
 * child element of storage-switch-sfp-info. There is no logic and there are no Specified flags, so
 * a null string leaves its element out when written, and an absent element leaves the property
 * null when read.
 */
namespace GaldaLor.Filer.Cluster.StorageSwitch
{
	using global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
	using System = global::System;

	#region StorageSwitchSfpInfo 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="")]
	[System.Xml.Serialization.XmlRootAttribute("storage-switch-sfp-info", Namespace="", IsNullable=false)]
	public partial class StorageSwitchSfpInfo : NaSerializable {
		/// <summary>
		/// Element names come from each XmlElement attribute, not from the property names, so
		/// renaming a property keeps the XML unchanged, while editing an attribute string changes
		/// what is read and written.
		/// </summary>
		private String PartNumberField;
		private String PortNameField;
		private String SerialNumberField;
		private String TransmitterTypeField;
		private String TypeField;
		private String VendorField;
		#region part-number 
		[System.Xml.Serialization.XmlElementAttribute("part-number")]
		public String PartNumber { 
			get { return this.PartNumberField; } 
			set { this.PartNumberField = value; }
		}
		#endregion
		#region port-name 
		[System.Xml.Serialization.XmlElementAttribute("port-name")]
		public String PortName { 
			get { return this.PortNameField; } 
			set { this.PortNameField = value; }
		}
		#endregion
		#region serial-number 
		[System.Xml.Serialization.XmlElementAttribute("serial-number")]
		public String SerialNumber { 
			get { return this.SerialNumberField; } 
			set { this.SerialNumberField = value; }
		}
		#endregion
		#region transmitter-type 
		[System.Xml.Serialization.XmlElementAttribute("transmitter-type")]
		public String TransmitterType { 
			get { return this.TransmitterTypeField; } 
			set { this.TransmitterTypeField = value; }
		}
		#endregion
		#region type 
		/// <summary>
		/// The wire element is simply named type; XmlSerializer matches on this attribute string,
		/// not on the C# property name.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("type")]
		public String Type { 
			get { return this.TypeField; } 
			set { this.TypeField = value; }
		}
		#endregion
		#region vendor 
		[System.Xml.Serialization.XmlElementAttribute("vendor")]
		public String Vendor { 
			get { return this.VendorField; } 
			set { this.VendorField = value; }
		}
		#endregion
	}
	#endregion
}
