/*
 * Builds the vfiler-setup request: vfiler name, password, adminhost, dnsdomain and nisdomain, plus
 * lists of dns servers, nis servers and ip bindings. Each list is written as a wrapper element
 * holding one item element per entry, such as dnsservers holding dnsserver-info.
 */
namespace GaldaLor.Filer.Vfiler {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("vfiler-setup")]
	public partial class VfilerSetup : NaApi<VfilerSetupResult> {
		private Adminhost AdminhostField;
		private string DnsdomainField;
		/// <summary>
		/// A null array drops the whole wrapper element, while an empty array writes the wrapper
		/// with no items; the same holds for Ipbindings and Nisservers.
		/// </summary>
		private DnsserverInfo[] DnsserversField;
		private IpbindingInfo[] IpbindingsField;
		private string NisdomainField;
		private NisserverInfo[] NisserversField;
		private string PasswordField;
		private string VfilerField;
		[XmlElement("adminhost")]
		public Adminhost Adminhost {
			get { return AdminhostField; }
			set { AdminhostField = value; }
		}

		[XmlElement("dnsdomain")]
		public string Dnsdomain {
			get { return DnsdomainField; }
			set { DnsdomainField = value; }
		}

		[XmlArray("dnsservers")]
		[XmlArrayItem("dnsserver-info")]
		public DnsserverInfo[] Dnsservers {
			get { return DnsserversField; }
			set { DnsserversField = value; }
		}

		[XmlArray("ipbindings")]
		[XmlArrayItem("ipbinding-info")]
		public IpbindingInfo[] Ipbindings {
			get { return IpbindingsField; }
			set { IpbindingsField = value; }
		}

		[XmlElement("nisdomain")]
		public string Nisdomain {
			get { return NisdomainField; }
			set { NisdomainField = value; }
		}

		[XmlArray("nisservers")]
		[XmlArrayItem("nisserver-info")]
		public NisserverInfo[] Nisservers {
			get { return NisserversField; }
			set { NisserversField = value; }
		}

		[XmlElement("password")]
		public string Password {
			get { return PasswordField; }
			set { PasswordField = value; }
		}

		[XmlElement("vfiler")]
		public string Vfiler {
			get { return VfilerField; }
			set { VfilerField = value; }
		}
	}

	[XmlRoot("results")]
	public class VfilerSetupResult : ApiResult {
	}
}
