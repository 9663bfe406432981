/*
 * Serializable vfiler-info record combining name, uuid and ipspace strings, one nested admin-host
 * object, and four wrapped arrays of DnsInfo, NisInfo, VfnetInfo and VfstoreInfo items. Each array
 * is null when its wrapper element is missing and empty when the wrapper has no items.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("vfiler-info")]
	public partial class VfilerInfo : NaSerializable
	{
		/// <summary>
		/// A single object, not an array; the admin-host element maps to the Adminhost type.
		/// </summary>
		private GaldaLor.Filer.Vfiler.Adminhost AdminHostField;
		private GaldaLor.Filer.Vfiler.DnsInfo[] DnsInfoField;
		private string IpspaceField;
		private string NameField;
		private GaldaLor.Filer.Vfiler.NisInfo[] NisInfoField;
		private string UuidField;
		private GaldaLor.Filer.Vfiler.VfnetInfo[] VfnetsField;
		private GaldaLor.Filer.Vfiler.VfstoreInfo[] VfstoresField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("admin-host")]
		public GaldaLor.Filer.Vfiler.Adminhost AdminHost
		{
			get { return this.AdminHostField; }
			set { this.AdminHostField = value; }
		}
		
		/// <summary>
		/// Wrapper and item share the name dns-info, so the XML holds a dns-info element nested
		/// inside a dns-info element, one inner element per array entry.
		/// </summary>
		[global::System.Xml.Serialization.XmlArrayAttribute("dns-info")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("dns-info")]
		public GaldaLor.Filer.Vfiler.DnsInfo[] DnsInfo
		{
			get { return this.DnsInfoField; }
			set { this.DnsInfoField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("ipspace")]
		public string Ipspace
		{
			get { return this.IpspaceField; }
			set { this.IpspaceField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("name")]
		public string Name
		{
			get { return this.NameField; }
			set { this.NameField = value; }
		}
		
		/// <summary>
		/// Same doubled naming as DnsInfo: a nis-info wrapper containing nis-info items.
		/// </summary>
		[global::System.Xml.Serialization.XmlArrayAttribute("nis-info")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("nis-info")]
		public GaldaLor.Filer.Vfiler.NisInfo[] NisInfo
		{
			get { return this.NisInfoField; }
			set { this.NisInfoField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("uuid")]
		public string Uuid
		{
			get { return this.UuidField; }
			set { this.UuidField = value; }
		}
		
		/// <summary>
		/// Item elements are vfnet-info and vfstore-info, not vfnet or vfstore, inside the vfnets
		/// and vfstores wrappers.
		/// </summary>
		[global::System.Xml.Serialization.XmlArrayAttribute("vfnets")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("vfnet-info")]
		public GaldaLor.Filer.Vfiler.VfnetInfo[] Vfnets
		{
			get { return this.VfnetsField; }
			set { this.VfnetsField = value; }
		}
		
		[global::System.Xml.Serialization.XmlArrayAttribute("vfstores")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("vfstore-info")]
		public GaldaLor.Filer.Vfiler.VfstoreInfo[] Vfstores
		{
			get { return this.VfstoresField; }
			set { this.VfstoresField = value; }
		}
	}
}
