/*
 * Maps the nis-domain-show-bound record for XmlSerializer as a nis-domain string, a vserver string
 * and a list of bound server addresses.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Nameservice
{

	[XmlRoot("nis-domain-show-bound")]
	public partial class NisDomainShowBound : NaSerializable {
		/// <summary>
		/// Written as a bound-servers wrapper with one ip-address element per string. A null array
		/// leaves the wrapper out.
		/// </summary>
		private string[] BoundServersField;
		private string NisDomainField;
		private string VserverField;

		[XmlArrayItem("ip-address")]
		[XmlArray("bound-servers")]
		public string[] BoundServers {
			get {
				return this.BoundServersField;
			}
			set {
				this.BoundServersField = value;
			}
		}
		
		[XmlElement("nis-domain")]
		public string NisDomain {
			get {
				return this.NisDomainField;
			}
			set {
				this.NisDomainField = value;
			}
		}
		
		[XmlElement("vserver")]
		public string Vserver {
			get {
				return this.VserverField;
			}
			set {
				this.VserverField = value;
			}
		}
		
		public NisDomainShowBound() {
		}
	}
}
}
