/*
 * Reply to the IPv6 traceroute request. RawOutput holds the raw-output element as one unparsed
 * string and stays null if that element is missing.
 */
namespace GaldaLor.Filer.Cluster.Net {
	using global::System.Xml.Serialization;

	[XmlRoot("results")]
	public partial class NetTraceroute6Result : GaldaLor.ApiResult { 
	    private string RawOutputField;
	    [XmlElement(ElementName="raw-output", IsNullable=false)]
	    public string RawOutput {
	        get { return this.RawOutputField; }
	        set { this.RawOutputField = value; }
	    }
	}
}
