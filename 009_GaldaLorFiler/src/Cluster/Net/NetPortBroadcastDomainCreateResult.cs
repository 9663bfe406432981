/*
 * Reply to the broadcast-domain create request, read from results; its only field is the
 * port-update-status-combined text, which stays null when that element is absent.
 */
namespace GaldaLor.Filer.Cluster.Net {
	using global::System.Xml.Serialization;

	[XmlRoot("results")]
	public partial class NetPortBroadcastDomainCreateResult : GaldaLor.ApiResult { 
	    private string PortUpdateStatusCombinedField;
	    [XmlElement(ElementName="port-update-status-combined", IsNullable=false)]
	    public string PortUpdateStatusCombined {
	        get { return this.PortUpdateStatusCombinedField; }
	        set { this.PortUpdateStatusCombinedField = value; }
	    }
	}
}
