/*
 * Holds a vserver's SSH cipher and key-exchange lists. Each array nests its items inside a wrapper
 * element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Security {
	[XmlRoot("security-ssh-info")]
	public class SecuritySshInfo : NaSerializable {
		[XmlArray("ciphers"), XmlArrayItem("ciphers")]
		public string[] Ciphers { get; set; }
		/// <summary>
		/// The wrapper and item names differ here: kex-algorithms items sit inside
		/// key-exchange-algorithms.
		/// </summary>
		[XmlArray("key-exchange-algorithms"), XmlArrayItem("kex-algorithms")]
		public string[] KeyExchangeAlgorithms { get; set; }
		[XmlElement("vserver-name")]
		public string VserverName { get; set; }
	}
}
